using GarviZa.Modules.LogicSimulator;
using GarviZa.Modules.LogicSimulator.Windows;
using GarviZa.Modules.OnlineMode.Commands;
using GarviZa.Modules.ProjectManager;
using GarviZa.Properties;

using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace GarviZa.Modules.OnlineMode;

/// <summary>
/// Required precondition: The project must be compiled.
/// </summary>
public abstract class OnlineModeRunner : IOnlineData, IRunner, IDisposable
{
	public abstract OnlineModeType Mode {get;}
	protected abstract Task RunBackground(CancellationToken stopToken);

	private readonly ILogger _logger;

	private readonly IDialogManager _dialogManager;
	protected ProjectViewModel Project { get; }

	protected ELROLIA.Common.Protos.C3.C3TopLevelOutput LogicInfo { get; }
	protected ELROLIA.Common.Protos.PgDsg.DsgOutput DsgDef { get; }
	protected ELROLIA.Common.Protos.PgDsg.Compound LogicMemmapDef { get; }
	public event EventHandler<IOnlineData>? Tick;
	public event EventHandler? Stopped;
	public ILogicEmulator Emulator => throw new InvalidOperationException();
	public ILogicEmulatorControls EmulatorControls => throw new InvalidOperationException();
	public bool CalculateStackVariables { get; set; } = true;

	public Dictionary<int, OnlineNode> Nodes { get; } = [];

	private readonly DispatcherTimer _guiUpdateTimer;
	private readonly CancellationTokenSource _stopCts;

	public bool IsRunning => _stopped == false;
	private bool _stopped;

	protected OnlineModeRunner(IDialogManager dialogManager, ProjectViewModel project)
	{
		_logger = ELROLIA.Common.Framework.Logging.GetLogger<OnlineModeRunner>();
		_guiUpdateTimer = new DispatcherTimer(DispatcherPriority.Render) { Interval = TimeSpan.FromMilliseconds(50) };
		_stopCts = new CancellationTokenSource();
		_dialogManager = dialogManager;
		Project = project;
		var compileResult = project.CompileResult ?? throw new InvalidOperationException("Tried to go online not compiled??");
		LogicInfo = compileResult.GetManifest();
		var dsgDef = project.BinCollection?.DsgProto;
		// The configuration memory map is preferred and the logic memory map is the fallback. If
		// neither compound exists, or there is no DSG proto, the constructor throws as if the
		// project were not compiled.
		var logicMemmapDef = dsgDef?.Compounds.FirstOrDefault(c => c.Name == "ConfigMemMapCPU1") ?? dsgDef?.Compounds.FirstOrDefault(c => c.Name == "LogicMemMapCPU1");
		if (dsgDef == null || logicMemmapDef == null) throw new InvalidOperationException("Tried to go online not compiled??");
		LogicMemmapDef = logicMemmapDef;
		DsgDef = dsgDef;

		foreach(var node in project.Nodes)
		{
			// Single throws when the manifest has no entry, or more than one, for a node index, so
			// every project node needs exactly one compiled entry.
			var logicInfo = LogicInfo.Nodes.Single(n => n.NodeIdx == node.NodeIndex);
			Nodes[node.NodeIndex] = new OnlineNode(node, logicInfo);
		}
	}
	public virtual void Dispose()
	{
		_stopCts.Dispose();
	}

	private async Task RunPrivate(CancellationToken stopToken)
	{
		try {
			await RunBackground(stopToken);
		} catch (TaskCanceledException) {
		} catch (OperationCanceledException) {
		} catch (IOException e) {
			//This is different from OperationCanceledException because it can happen even if Stop() hasn't been called
			Execute.OnUIThreadAsync(() => _dialogManager.ShowErrorMessage(e.Message));
		} catch (TimeoutException e) {
			// A timeout shows only its message, while the catch-all below shows the whole
			// exception text and rethrows.
			Execute.OnUIThreadAsync(() => _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorAnErrorOccurred, e.Message)));
		} catch (Exception e) {
			Execute.OnUIThreadAsync(() => _dialogManager.ShowErrorMessage(string.Format(Resources.ErrorAnErrorOccurred, e))); //Catch all for debugging: Use localization resource directly because I don't want the "technical info" line appearing in the error.
			throw;
		} finally {
			// Stop runs on every exit, normal, cancelled or failed, so the editing tools come back
			// even when the background loop dies on its own. The loop runs off the UI thread, and
			// Stop restores the UI, so it is sent to the UI thread.
			Execute.BeginOnUIThread(Stop);
		}
	}

	public virtual async Task<bool> Start()
	{
		// When StartOverride declines, no timer or background task has been started yet.
		if (await StartOverride() == false) return false;

		_guiUpdateTimer.Tick += OnGuiUpdateTimerTick;
		_guiUpdateTimer.Start();

		// The loop is not awaited; its failures are reported and turned into a stop inside
		// RunPrivate.
		Task.Run(() => RunPrivate(_stopCts.Token));

		Project.StartOnlineMode(this);
		return true;
	}

	private void OnGuiUpdateTimerTick(object? sender, EventArgs e)
	{
		UpdateGui();
		RaiseTick();
	}
	protected virtual void RaiseTick()
	{
		Tick?.Invoke(this, this);
	}

	private void UpdateGui()
	{
		OnGuiUpdateTick();

		//This has to be last because it expects comms updates to be done.
		EvaluateStackVariables();
	}
	private void EvaluateStackVariables()
	{
		foreach(var node in Nodes.Values)
		{
			node.EvaluateStackVariables();
		}
	}

	protected virtual void OnGuiUpdateTick()
	{	}

	protected virtual Task<bool> StartOverride()
	{
		return Task.FromResult(true);
	}

	public async Task<bool> AskToStop()
	{
		// An already stopped session counts as stopped without asking the user.
		if (IsRunning == false) return true;

		var dialogManager = IoC.Get<IDialogManager>();
		var stopDialog = await dialogManager.ShowInfoMessage(Resources.StopOnline, DefaultButtonType.Yes, DefaultButtonType.No);
		if (stopDialog.Result == DefaultButtonType.Yes) {
			Stop();
			return true;
		} else {
			return false;
		}
	}
	public void Stop()
	{
		// Stop can be reached twice, once from AskToStop and again from the finally block in
		// RunPrivate, so this guard makes every call after the first do nothing.
		if (_stopped) return;
		_stopped = true;

		_guiUpdateTimer.Stop();

		Project.StopOnlineMode();
		IoC.Get<Toolbox.IToolbox>().Show();
		IoC.Get<InspectorTool.IInspectorTool>().Show();
		Stopped?.Invoke(this, EventArgs.Empty);

		// Cancellation comes after the UI is restored, and an exception from a cancellation
		// callback is only logged, so Stop does not throw to its caller.
		if (_stopCts.IsCancellationRequested) return;
		try {
			_stopCts.Cancel();
		} catch (Exception ex) {
			_logger.LogError(ex, "_stopCts.Cancel() threw an exception.");
		}
	}
}
