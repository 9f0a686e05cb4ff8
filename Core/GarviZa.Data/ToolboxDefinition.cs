/*
 * Describes a toolbox as libraries of categories of items, where each item gives a type, a display
 * name and a factory for new objects.
 */
using System.Collections.Generic;

namespace GarviZa.Data;

public class ToolboxLibraryDefinition
{
    public string DisplayName { get; set; }
    public IEnumerable<ToolboxCategoryDefinition> Categories { get; set; } = new List<ToolboxCategoryDefinition>();
}

public class ToolboxCategoryDefinition
{
    public string CategoryName { get; set; }
    public IEnumerable<ToolboxItemDefinition> Items { get; set; } = new List<ToolboxItemDefinition>();
}

public class ToolboxItemDefinition
{
    public virtual Type ObjectType { get; set; }
    public string DisplayName { get; set; }
    public Func<object> ObjectConstructor { get; set; }
}

public class ToolboxItemDefinition<T> : ToolboxItemDefinition where T : class
{
    public override Type ObjectType { get; set; } = typeof(T);

    /// <summary>
    /// The initializer, if given, builds each dropped object.
    /// </summary>
    public ToolboxItemDefinition(Func<T>? defaultInitializer = null)
    {
        // With no initializer ObjectConstructor stays null; a Func<T> converts to Func<object>
        // because T is a class.
        ObjectConstructor = defaultInitializer;
    }
}
