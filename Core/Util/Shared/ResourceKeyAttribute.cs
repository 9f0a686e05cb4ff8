/*
 * Attribute for classes, properties and fields that holds two optional resource keys, one for a
 * display name and one for a tool tip, each null by default.
 */
using System;

namespace Util.Shared;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
public class ResourceKeyAttribute : Attribute
{
    public string? DisplayNameResourceKey { get; }
    public string? ToolTipResourceKey { get; }
    public ResourceKeyAttribute(string? displayName = null, string? toolTip = null)
    {
        DisplayNameResourceKey = displayName;
        ToolTipResourceKey = toolTip;
    }
}
