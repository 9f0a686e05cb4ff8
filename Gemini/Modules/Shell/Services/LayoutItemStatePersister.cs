/*
 * Saves and restores the shell view's docking layout to and from an XML file using AvalonDock's
 * XmlLayoutSerializer. A save writes the whole layout; if it throws, the exception is logged and
 * false is returned. A load returns false when the file does not exist. During a load, each
 * restored item's ContentId is parsed as a Guid and matched against the ToolId attributes of tool
 * types found in the application's assemblies, and any matching tool is shown through the shell
 * passed to the constructor. The list of tool types is built on the first lookup and then reused.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using AvalonDock.Layout;
using AvalonDock.Layout.Serialization;
using Caliburn.Micro;
using Gemini.Framework.Tools;
using Microsoft.Extensions.Logging;
using ELROLIA.Common;

namespace Gemini.Modules.Shell.Services
{
	public class LayoutItemStatePersister : ILayoutItemStatePersister
	{
		#region Fields

		private static readonly ILogger Log = ELROLIA.Common.Framework.Logging
			.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private readonly IShell _shell;
		/// <summary>
		/// Holds every exported type assignable to ITool, filled lazily by TryGetToolTypeFromId; it
		/// stays null until a layout load first needs it.
		/// </summary>
		private List<Type>? _toolTypes;

		#endregion

		#region Constructors

		public LayoutItemStatePersister(IShell shell)
		{
			_shell = shell ?? throw new ArgumentNullException(nameof(shell), "[NullGuard] shell is null.");
		}

		#endregion

		#region ILayoutItemStatePersister Members

		public bool TrySaveState(IShell shell, IShellView shellView, string fileName)
		{
			if (shell == null)
			{
				throw new ArgumentNullException(nameof(shell), "[NullGuard] shell is null.");
			}

			if (shellView == null)
			{
				throw new ArgumentNullException(nameof(shellView), "[NullGuard] shellView is null.");
			}

			if (fileName == null)
			{
				throw new ArgumentNullException(nameof(fileName), "[NullGuard] fileName is null.");
			}

			var serializer = new XmlLayoutSerializer(shellView.DockingManager);

			try
			{
				// File.Create overwrites any existing file, so each save replaces the earlier
				// layout in full.
				using (var stream = File.Create(fileName))
				{
					serializer.Serialize(stream);
					return true;
				}
			}
			catch (Exception ex)
			{
				Log.LogError(ex, "");
				return false;
			}
		}

		private bool TryGetToolTypeFromId(Guid id, [NotNullWhen(true)] out Type? type)
		{
			_toolTypes ??= AssemblySource.Instance
				.SelectMany(asm => asm.ExportedTypes)
				.Where(t => typeof(ITool).IsAssignableFrom(t))
				.ToList();

			// The first tool type whose ToolId Guid equals the id is returned; types without that
			// attribute are skipped.
			type = _toolTypes.FirstOrDefault(t =>
			{
				ToolIdAttribute? attribute = t.GetCustomAttribute<ToolIdAttribute>();
				return attribute is not null && attribute.Guid == id;
			});

			return type is not null;
		}

		public bool TryLoadState(IShell shell, IShellView shellView, string fileName)
		{
			if (shell == null)
			{
				throw new ArgumentNullException(nameof(shell), "[NullGuard] shell is null.");
			}

			if (shellView == null)
			{
				throw new ArgumentNullException(nameof(shellView), "[NullGuard] shellView is null.");
			}

			if (fileName == null)
			{
				throw new ArgumentNullException(nameof(fileName), "[NullGuard] fileName is null.");
			}

			if (!File.Exists(fileName))
			{
				return false;
			}

			var serializer = new XmlLayoutSerializer(shellView.DockingManager);
			serializer.LayoutSerializationCallback += (sender, args) =>
			{
				if (TryGetToolTypeFromId(Guid.Parse(args.Model.ContentId), out Type? toolType))
				{
					_shell.ShowTool(toolType);
				}
			};

			serializer.Deserialize(fileName);
			return true;
		}

		#endregion
	}
}
