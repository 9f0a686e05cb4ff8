using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Util.Shared
{
	/// <summary>
	/// Decorator to specify resource keys for WPF reflection.
	/// Don't forget to apply DisplayName and ToolTip decorator on method level when not using this decorator for reflection.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
	public class ResourceKeyAttribute : Attribute
	{
		/// <summary>
		/// Null means no resource key is given for the display name.
		/// </summary>
		[CanBeNull]
		public string DisplayNameResourceKey { get; }

		[CanBeNull]
		public string ToolTipResourceKey { get; }

		/// <param name="displayName">resource key for a specific property display name</param>
		/// <param name="toolTip">resource key for a specific property tool tip</param>
		public ResourceKeyAttribute(string? displayName = null, string? toolTip = null)
		{
			DisplayNameResourceKey = displayName;
			ToolTipResourceKey = toolTip;
		}
	}
}
