/*
 * A tool pane, docked at the bottom, that holds Ssplog text for display and copying. RefreshSsplog
 * gets the current project from the IoC container and refreshes the error list first. It stops if
 * that refresh fails. Otherwise it generates the Ssplog document and serializes it to YAML into
 * Ssplog, which raises the change notification.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Gemini.Framework.Tools;
using NullGuard;
using GarviZa.Data;
using GarviZa.Modules.ErrorList;
using GarviZa.Modules.ProjectManager;
using Util;
using Util.c2;
using Util.Serialization.Yaml;

namespace GarviZa.Modules.SsplogVisualizer
{
	public class SsplogVisualizerViewModel : Tool
	{
		private readonly IErrorList _errorList;
		private string _ssplog;

		public override PaneLocation PreferredLocation => PaneLocation.Bottom;

		[AllowNull]
		public string Ssplog {
			get => _ssplog;
			set {
				if (string.Equals(_ssplog, value, StringComparison.Ordinal))
					return;
				_ssplog = value;
				OnPropertyChanged(nameof(Ssplog));
			}
		}

		public SsplogVisualizerViewModel(IErrorList errorList)
		{
			_errorList = errorList;
			DisplayName = "Ssplog";
		}

		public async Task RefreshSsplog()
		{
			Project? project = IoC.Get<IProjectManager>().Project;
			if (project == null) {
				// With no project loaded, the text is cleared; AllowNull lets the property take
				// null.
				Ssplog = null;
				return;
			}

			if ((await _errorList.RefreshErrorItems(true, true)).Failed)
				return;
			Ssplog2Yaml_Doc ssplog = project.GenerateSsplog();
			Ssplog = YamlHelpers.Serializer.Serialize(ssplog);

			// A relative path, so the file is written to the process's working directory and
			// replaced on each refresh.
			await File.WriteAllTextAsync("test.ssplog", Ssplog);
		}

		public void CopySsplog()
		{
			if (Ssplog != null)
				Clipboard.SetText(Ssplog);
		}
	}
}
