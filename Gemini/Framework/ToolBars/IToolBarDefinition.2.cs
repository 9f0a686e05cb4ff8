/*
 * A named toolbar with a sort order and its item definitions.
 */
using System.Collections.Generic;
using elrolia.Util.Annotations;

namespace Gemini.Framework.ToolBars
{
    public interface IToolBarDefinition
    {
        int SortOrder { get; }
        [NotNull]
        string Name { get; }

        [NotNull]
        IEnumerable<ToolBarItemDefinition> Items { get; }
    }
}
