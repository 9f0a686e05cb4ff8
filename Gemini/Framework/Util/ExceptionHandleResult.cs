namespace Gemini.Framework.Util
{
	/// <summary>
	/// Class used as the result of exception handling.
	/// </summary>
	public class ExceptionHandleResult
	{
		/// <summary>
		/// Determines whether the exception was handled.
		/// </summary>
		public bool Handled { get; }

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="ExceptionHandleResult"/>
		/// class.
		/// </summary>
		/// <param name="handled">Determines whether the
		/// exception was handled.</param>
		public ExceptionHandleResult(bool handled)
		{
			// Handled holds only this argument and cannot change after construction.
			Handled = handled;
		}
	}
}
