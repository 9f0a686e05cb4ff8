/*
 * Convert, Copy, Open or Cancel choice; Convert is the default button, Cancel cancels.
 */
using Gemini.Framework.Dialogs;

namespace GarviZa;

public enum ConvertMode
{
    [DialogDefault]
    Convert,
    Copy,
    Open,
    [DialogCancel]
    Cancel
}
