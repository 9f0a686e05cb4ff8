/*
 * Describes a named, sortable toolbar and the item definitions it holds.
 */
using System.Collections.Generic;

namespace Gemini.Framework.ToolBars;

public interface IToolBarDefinition
{
    int SortOrder { get; }
    string Name { get; }

    IEnumerable<ToolBarItemDefinition> Items { get; }
}
