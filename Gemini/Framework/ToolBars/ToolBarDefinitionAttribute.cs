using System;

namespace Gemini.Framework.ToolBars;

/// <summary>
/// Marks a tool bar definition. Definitions are found by scanning the assemblies, so this is a marker only.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ToolBarDefinitionAttribute : Attribute
{
}
