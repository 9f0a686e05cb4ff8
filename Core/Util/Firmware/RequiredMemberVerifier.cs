/*
 * Uses reflection to reject an object if any of its public properties marked with
 * RequiredMemberAttribute, which the compiler applies to required members, reads as null.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Util.Firmware;

public static class RequiredMemberVerifier
{
	public static void VerifyObjectRequiredFields(object obj)
	{
		if (obj == null)
		{
			throw new ArgumentNullException("obj", "[NullGuard] obj is null.");
		}
		PropertyInfo[] properties = obj.GetType().GetProperties();
		foreach (PropertyInfo propertyInfo in properties)
		{
			// Value-type properties such as int never read as null, so this check cannot fail for
			// them.
			if (propertyInfo.GetCustomAttribute<RequiredMemberAttribute>() != null && propertyInfo.GetValue(obj) == null)
			{
				throw new InvalidOperationException("Required property " + propertyInfo.Name + " was null.");
			}
		}
	}
}
