/*
 * Runner for V07 USB online mode that builds an OnlineNode for every project node from the
 * compiled V07 configuration. The read loop in UpdateData reads _len bytes at _addr from the port
 * every 100 ms and copies them into a 5000-byte buffer under a lock on that buffer. Typed
 * accessors built for variable definitions read from the same buffer. Stop halts the UI timer,
 * raises Stopped, and cancels and disposes the token source, which ends the read loop and disposes
 * the port.
 */
using Caliburn.Micro;
using Gemini.Framework.Dialogs;
using Serial.Data.Specialized;
using Serial.Dalsavel;
using GarviZa.Modules.LogicSimulator;
using GarviZa.Modules.LogicSimulator.Windows;
using GarviZa.Modules.OnlineMode.Commands;
using GarviZa.Modules.OnlineMode.Views;
using GarviZa.Modules.ProjectManager;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Util;
using System.Threading.Channels;
using System.Windows.Threading;
using Util.C2.Protos;
using Util.Logging;
using ILogger = Util.Logging.ILogger;

namespace GarviZa.Modules.OnlineMode
{
    public class UsbOnlineV07Runner : IOnlineData, IRunner
    {
        private static readonly ILogger Log = Logging.GetLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private readonly IEventAggregator _eventAggregator;
        private readonly IDialogManager _dialogManager;
        private readonly ProjectViewModel _project;

        private readonly Dictionary<int, OnlineNode> _nodes = new Dictionary<int, OnlineNode>();
        private uint _addr;
        private ushort _len;
        
        /// <summary>
        /// One token source serves the runner's whole lifetime; Stop disposes it, so a stopped
        /// runner cannot be reused.
        /// </summary>
        private readonly CancellationTokenSource _cts = new CancellationTokenSource();
        private Task? _updateDataTask;

        public event EventHandler<IOnlineData>? Tick;
        public event EventHandler? Stopped;

        /// <summary>
        /// Ticks every 50 ms on the UI dispatcher at Render priority.
        /// </summary>
        private readonly DispatcherTimer _timer = new DispatcherTimer(DispatcherPriority.Render)
        {
            Interval = TimeSpan.FromMilliseconds(50)
        };

        /// <summary>
        /// Shared by the read loop and the typed accessors; the array itself is the lock object.
        /// </summary>
        private readonly byte[] _cpu1SignalsBuffer = new byte[5000];

        /// <summary>
        /// Throws if the project's compile result is not a V07 configuration.
        /// </summary>
        private Util.c2.CfgZipV07 ConfigZip
        {
            get
            {
                if (_project.CompileResult is not Util.c2.CfgZipV07 cfgZip)
                    throw new Exception();

                return cfgZip;
            }
        }
        
        private List<VariableDef> _vars = null!;

        public Dictionary<int, OnlineNode> Nodes => _nodes ?? throw new InvalidOperationException();

        public RadioDiagnosticGridViewModel Grid { get; }

        /// <summary>
        /// Holds one accessor per variable, created on its first request and reused afterwards.
        /// </summary>
        private readonly Dictionary<VariableDef, BasicWrapper> _accessorCache = new Dictionary<VariableDef, BasicWrapper>();

        public OnlineModeType Mode => OnlineModeType.UsbOnline;

        private OnlineNode Node { get; set; }

        public bool IsRadio => false;
        public bool IsUsb => true;
        public bool IsEmul => false;

        public ILogicEmulatorControls EmulatorControls => throw new InvalidOperationException();
        public ILogicEmulator Emulator => throw new InvalidOperationException();
        public CancellationTokenSource Cts => _cts ?? throw new InvalidOperationException();
        public CancellationToken CancellationToken => Cts.Token;

        public UsbOnlineV07Runner(IEventAggregator eventAggregator, IDialogManager dialogManager, ProjectViewModel project)
        {
            if (eventAggregator == null) throw new ArgumentNullException(nameof(eventAggregator));

            if (dialogManager == null) throw new ArgumentNullException(nameof(dialogManager));

            if (project == null) throw new ArgumentNullException(nameof(project));

            _eventAggregator = eventAggregator;
            _dialogManager = dialogManager;
            _project = project;

            // The diagnostic grid exists only for projects with more than one node; otherwise Grid
            // stays null.
            if (project.Nodes.Count > 1)
            {
                Grid = new RadioDiagnosticGridViewModel(project);
            }

            foreach (NodeViewModel e in _project.Nodes)
            {
                // The direct cast makes construction throw InvalidCastException when the compile
                // result is not V07.
                var nodeViewModel = new OnlineNode(e, null, ((Util.c2.CfgZipV07)project.CompileResult!).CompilerOutput);
                _nodes[e.NodeIndex] = nodeViewModel;
            }
        }

        /// <summary>
        /// Needs no device handshake and always reports success.
        /// </summary>
        public async Task<bool> Start()
        {
            return true;
        }

        private async Task UpdateData(SimplifierCynotoPort port)
        {
            try
            {
                while (!CancellationToken.IsCancellationRequested)
                {
                    // Cancellation ends the loop through OperationCanceledException, which is
                    // logged at debug level. Any other error is logged and also ends the loop, and
                    // the port is disposed in every case.
                    var data = await port.ReadMem(_addr, _len, CancellationToken);
                    UpdateBuffer(data.ExtData);
                    await Task.Delay(100, CancellationToken);
                }
            }
            catch (OperationCanceledException)
            {
                Log.Debug("UpdateData cancelled.");
            }
            catch (Exception e)
            {
                Log.Error("Error occurred when reading online signals.", e);
            }
            finally
            {
                await port.DisposeAsync();
            }
        }

        private void UpdateBuffer(byte[]? newData)
        {
            if (newData == null) return;
            lock (_cpu1SignalsBuffer)
            {
                // Copies from offset 0; data longer than 5000 bytes makes CopyTo throw. Null data
                // leaves the previous contents unchanged.
                newData.CopyTo(_cpu1SignalsBuffer, 0);
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            lock (_cpu1SignalsBuffer)
            {
            }
        }

        private BasicWrapper GetAccessorForVariable(VariableDef variable)
        {
            // A cache hit returns the existing wrapper, so repeated requests share one accessor
            // per variable.
            if (_accessorCache.ContainsKey(variable))
                return _accessorCache[variable];

            // Bool variables get a BitWrapper, and each integer type gets a BasicWrapper of
            // matching width and sign, all positioned by BitIdx. Each arm stores its wrapper in
            // the cache as part of the expression. An unknown type throws.
            var result = variable.DataTyp switch
            {
                VariableDef.Types.DataType.Bool => _accessorCache[variable] = 
                    new BitWrapper(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.UintX8 => _accessorCache[variable] = 
                    new BasicWrapper<byte>(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.IntX8 => _accessorCache[variable] = 
                    new BasicWrapper<sbyte>(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.UintX16 => _accessorCache[variable] =
                    new BasicWrapper<ushort>(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.IntX16 => _accessorCache[variable] = 
                    new BasicWrapper<short>(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.UintX32 => _accessorCache[variable] =
                    new BasicWrapper<uint>(_cpu1SignalsBuffer, variable.BitIdx),

                VariableDef.Types.DataType.IntX32 => _accessorCache[variable] = 
                    new BasicWrapper<int>(_cpu1SignalsBuffer, variable.BitIdx),

                _ => throw new ArgumentOutOfRangeException()
            };
            
            return result;
        }

        public async Task<bool> AskToStop()
        {
            var dialogManager = IoC.Get<IDialogManager>();

            var result = await dialogManager.ShowInfoMessage(Properties.Resources.StopOnline,
                DefaultButtonType.Cancel, DefaultButtonType.Continue);

            // The Cancel button is the one that stops online mode: it calls Stop and returns true.
            // Continue leaves the runner running and returns false.
            if (result.Result == DefaultButtonType.Cancel)
            {
                Stop();
                return true;
            }

            return false;
        }

        public void Stop()
        {
            // The timer stops and Stopped is raised before cancellation. Cancel must come before
            // Dispose so the read loop sees the request.
            _timer.Stop();
            Stopped?.Invoke(this, EventArgs.Empty);
            _cts.Cancel();
            _cts.Dispose();
        }
    }
}
