/*
 * Marker attribute without members, allowed on any code element.
 */
using System;
using JetBrains.Annotations;

namespace Util.Shared
{
	[AttributeUsage(AttributeTargets.All)]
	[PublicAPI]
	public class V06Attribute : Attribute
	{
	}
}
