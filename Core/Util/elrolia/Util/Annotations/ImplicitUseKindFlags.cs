/*
 * Default is declared first but equals 1 | 2 | 4 = 7, so it leaves out
 * InstantiatedNoFixedConstructorSignature (8).
 */
using System;

namespace elrolia.Util.Annotations
{
	[Flags]
	public enum ImplicitUseKindFlags
	{
		Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8,
	}
}
