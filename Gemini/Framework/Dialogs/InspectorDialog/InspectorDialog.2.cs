/*
 * Shows an object in an InspectorViewModel inside a dialog: the constructor creates the inspector,
 * points it at the object and adds a single OK button.
 */
using Gemini.Framework.Inspector;
using NullGuard;

namespace Gemini.Framework.Dialogs.InspectorDialog;

public class InspectorDialog : DialogBase
{
	#region Fields

	[AllowNull]
	private readonly InspectorViewModel _inspector;

	#endregion


	#region Properties

	public InspectorViewModel Inspector => _inspector;

	#endregion


	public InspectorDialog([DisallowNull] object obj)
	{
		_inspector = new InspectorViewModel();
		Inspector.Inspect(obj);

		BottomButtons.Add(new OkButton());
	}
	/// <summary>
	/// Adds no behavior and hands every click to the base dialog handling.
	/// </summary>
	protected override Task<bool> ButtonClickedHandlerAsync(DialogButtonBase button)
	{
		return base.ButtonClickedHandlerAsync(button);
	}
}
