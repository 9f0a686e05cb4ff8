/*
 * Declares WindowLayout as a class with no members.
 */
using Caliburn.Micro;

namespace Gemini.Framework.Layout
{
    public class WindowLayout
    {
    }
}
