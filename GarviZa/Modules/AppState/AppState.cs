/*
 * Keeps the application's persistent state as a protobuf message in a state.bin file under the app
 * data folder. The constructor calls Init, which loads the file or, if it is missing or not valid
 * protobuf, calls Reset to write a fresh state with a new GUID. Two copies are held: the state as
 * read from disk, and a clone that callers read and change through State. SaveState writes the
 * clone back, and the shutdown guard calls it so changes are written when the app closes.
 */
using System.IO;
using System.Reflection;
using Gemini;
using Google.Protobuf;
using Microsoft.Extensions.Logging;
using Protos.GarviZa;
using ELROLIA.Common;
using ELROLIA.Common.Framework;
using Util;

namespace GarviZa.Modules.AppState
{
	/// <summary>
	/// Persistant application state.
	/// </summary>
	/// <inheritdoc />
	public class AppState : IAppState, IGuardShutdown
	{
		private static readonly ILogger Log = Logging.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!);
		/// <summary>
		/// Copy as parsed from or last written to disk; kept separate from the working clone in
		/// _state.
		/// </summary>
		private AppState_DTO? _diskState;
		private AppState_DTO? _state;

		/// <summary>
		/// Path to on-disk file for persistent state
		/// </summary>
		public string AppStatePath { get => Path.Combine(Paths.AppDataFolder, @"state.bin") ?? throw new InvalidOperationException(nameof(Path.Combine)); }

		/// <summary>
		/// Loaded state, in memory
		/// </summary>
		public AppState_DTO State
		{
			// Only null before Init has assigned it; since the constructor runs Init, this throws
			// only when Init threw first.
			get => _state ?? throw new InvalidOperationException("Not initialized.") ?? throw new InvalidOperationException(nameof(_state));
		}

		public AppState()
		{
			Init();
		}

		public void Init()
		{
			// A missing file is treated like a first run and goes through Reset.
			if (File.Exists(AppStatePath))
			{
				try
				{
					using var fs = File.OpenRead(AppStatePath);
					_diskState = AppState_DTO.Parser.ParseFrom(fs);
					_state = _diskState.Clone();

					// ensure appGuid is set
					if (string.IsNullOrWhiteSpace(_diskState.AppGuid))
						_diskState.AppGuid = _state.AppGuid = Guid.NewGuid().ToString();
				}
				catch (InvalidProtocolBufferException ex)
				{
					Log.LogError("state.bin was invalid! Overwriting.", ex);
					// A corrupt file is replaced, not repaired, so any settings it held are lost.
					Reset();
				}
				catch (IOException ex)
				{
					Log.LogError("Failed to open state.bin.", ex);
					// Read failures other than bad content propagate out of the constructor.
					throw;
				}
			}
			else
			{
				Reset();
			}

		}
		public void Reset()
		{
			// File.Create truncates any existing file before the new state is written.
			using var fs = File.Create(AppStatePath);
			_diskState = new AppState_DTO { AppGuid = Guid.NewGuid().ToString() };
			_state = _diskState.Clone();
			_diskState.WriteTo(fs);
		}

		public Task<bool> CanShutdownAsync(CancellationToken ct = default)
		{
			SaveState();
			return Task.FromResult(true);
		}

		public void SaveState()
		{
			try
			{
				using var fs = File.Create(AppStatePath);
				// Only IOException is caught here; other exceptions reach the caller, such as the
				// shutdown guard.
				_state!.WriteTo(fs);
			}
			catch (IOException ex)
			{
				Log.LogError("Failed to save state to disk!", ex);
			}

		}

	}
}
