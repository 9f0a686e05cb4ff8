namespace elrolia.Util.Annotations
{
	/// <summary>
	/// Specifies assertion type. If the assertion method argument satisfies the condition, then the execution continues. 
	/// Otherwise, execution is assumed to be halted.
	/// </summary>
	public enum AssertionConditionType
	{
		/// <summary>Marked parameter should be evaluated to true.</summary>
		IS_TRUE,

		/// <summary>Marked parameter should be evaluated to false.</summary>
		IS_FALSE,

		/// <summary>Marked parameter should be evaluated to null value.</summary>
		IS_NULL,

		/// <summary>Marked parameter should be evaluated to not null value.</summary>
		IS_NOT_NULL
	}
}
