/*
 * Declares an empty public class with no members.
 */
using JetBrains.Annotations;

namespace Gemini.Framework.Layout
{
    [UsedImplicitly]
    public class WindowLayout
    {
    }
}
