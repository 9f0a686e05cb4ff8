using System;
using System.Windows.Input;
using Caliburn.Micro;
using Gemini.Framework.Commands;
using Gemini.Framework.Layout;
using Gemini.Modules.Shell;
using Gemini.Modules.Shell.Commands;

namespace Gemini.Framework.Tools
{
	/// <summary>
	/// Base class for tools.
	/// </summary>
	public abstract class Tool : LayoutItemBase, ITool
	{
		private ICommand? _closeCommand;
		private bool isVisible;

		/// <summary>
		/// Gets the preferred location for this tool.
		/// </summary>
		public abstract PaneLocation PreferredLocation { get; }
		/// <summary>
		/// Created lazily once. CanHide always returns false, so this command never reports that it
		/// can execute.
		/// </summary>
		public override ICommand CloseCommand => _closeCommand ??= new RelayCommand(()=>Hide(), CanHide);
		/// <summary>
		/// Both preferred sizes default to 200 unless a subclass overrides them.
		/// </summary>
		public virtual double PreferredWidth => 200.0;
		public virtual double PreferredHeight => 200.0;

		public bool IsVisible
		{
			get => isVisible;
			set
			{
				// Notifies only on an actual change, so assigning the same value raises nothing.
				if (isVisible != value)
				{
					isVisible = value;
					NotifyOfPropertyChange(() => IsVisible);
				}
			}
		}

		public bool CanHide()
		{
			return false;
		}
		
		/// <summary>
		/// Hiding only clears IsVisible. Showing goes through the shell instead of setting the flag
		/// here.
		/// </summary>
		public void Hide()
		{
			IsVisible = false;
		}
			
		public void Show()
		{
			var shell = IoC.Get<IShell>();
			shell.ShowTool(this);
		}
	}

	/// <summary>
	/// Attribute used by tools to specify that they
	/// are a factory. All factory classes must
	/// have this attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ToolIdAttribute : Attribute
	{
		/// <summary>
		/// Gets the guid of the document for this
		/// factory.
		/// </summary>
		public Guid Guid { get; }

		/// <summary>
		/// Initializes a new instance of
		/// <see cref="ToolIdAttribute"/> class.
		/// </summary>
		/// <param name="guid">The guid for the
		/// document.</param>
		/// <exception cref="ArgumentNullException">
		/// If <paramref name="guid"/> is null.
		/// </exception>
		public ToolIdAttribute(string guid)
		{
			if (guid == null) throw new ArgumentNullException(nameof(guid));
			Guid = Guid.Parse(guid);
		}
	}
}
