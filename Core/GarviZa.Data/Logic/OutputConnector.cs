/*
 * Output side of a logic block. It holds the signal name and its sub-parts, the signal type,
 * safeness, and a LogicSignal built from the owning block. Each setter returns early on an
 * unchanged value and otherwise raises a property change, so listeners never hear a repeat.
 * Safeness, DefaultSafeness and Signal have internal setters.
 */
using GarviZa.Data.Logic.Blocks;
using System;
using System.Collections.Generic;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;

namespace GarviZa.Data.Logic
{
	public class OutputConnector : Connector
	{
		private Safeness _safeness;
		public Safeness Safeness
		{
			get => _safeness;
			internal set
			{
				if (_safeness == value)
				{
					return;
				}
				_safeness = value;
				// IsSafe is derived from Safeness, so its change is raised as well, before
				// Safeness itself.
				OnPropertyChanged(nameof(IsSafe));
				OnPropertyChanged(nameof(Safeness));
			}
		}

		public bool IsSafe => Safeness == Safeness.Safe;

		private string _signalName;
		/// <summary>
		/// FUNC_*.IO_ERRORS.VAR_FAILURE.Val
		/// </summary>
		public virtual string SignalName
		{
			// Both constructors start the field as an empty string and the setter rejects null, so
			// this throw is not reached after construction.
			get => _signalName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Data.Logic.OutputConnector::SignalName()' is null.");
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value", "[NullGuard] Cannot set the value of property 'System.String GarviZa.Data.Logic.OutputConnector::SignalName()' to null.");
				}
				if (string.Equals(_signalName, value, StringComparison.Ordinal))
				{
					return;
				}
				_signalName = value;
				OnPropertyChanged(nameof(SignalName));
			}
		}

		//Falls SignalName und SubSingalName verwendet werden soll -> Signalpfad: SignalName + SubSignalName
		//Beispiele:	FUNC_*.VAR_*.VAR_FAILURE.Val -> VAR_FAILURE.Val
		//				EPLAN.presetLibrarySettings.moduleSettings.error[0].Val_str -> error[0].Val_str
		private string _myVarClass;
		/// <summary>
		/// Unlike SignalName, this property accepts null; both constructors start it as var.
		/// </summary>
		public string MyVarClass
		{
			get => _myVarClass;
			set
			{
				if (string.Equals(_myVarClass, value, StringComparison.Ordinal))
				{
					return;
				}
				_myVarClass = value;
				OnPropertyChanged(nameof(MyVarClass));
			}
		}


		private string _subSignalName;
		/// <summary>
		/// Wird verwendet um den Signalpfad nach EPLAN einzelsignalen aufzubrechen
		/// </summary>
		public string SubSignalName
		{
			get => _subSignalName;
			set
			{
				if (string.Equals(_subSignalName, value, StringComparison.Ordinal))
				{
					return;
				}
				_subSignalName = value;
				OnPropertyChanged(nameof(SubSignalName));
			}
		}

		private string _subSignalNameV06;
		/// <summary>
		/// Wird verwendet um den Signalpfad nach EPLAN einzelsignalen aufzubrechen
		/// Ersatz für Tiaport V06 (alt), da die Struktur teilweise leicht geändert wurde
		/// </summary>
		public string SubSignalNameV06
		{
			get => _subSignalNameV06;
			set
			{
				if (string.Equals(_subSignalNameV06, value, StringComparison.Ordinal))
				{
					return;
				}
				_subSignalNameV06 = value;
				OnPropertyChanged(nameof(SubSignalNameV06));
			}
		}


		private LogicSignalTypes _signalType;
		public LogicSignalTypes SignalType
		{
			get => _signalType;
			set
			{
				if (_signalType == value)
				{
					return;
				}
				_signalType = value;
				OnPropertyChanged(nameof(SignalType));
			}
		}


		private Safeness? _defaultSafeness;
		public Safeness? DefaultSafeness
		{
			get => _defaultSafeness;
			internal set
			{
				// Nullable.Equals treats two nulls as equal, so clearing a value that is already
				// empty raises nothing.
				if (Nullable.Equals(_defaultSafeness, value))
				{
					return;
				}
				_defaultSafeness = value;
				OnPropertyChanged(nameof(DefaultSafeness));
			}
		}


		private LogicSignal _signal;
		public LogicSignal Signal
		{
			get => _signal;
			internal set
			{
				// The default comparer compares the struct's fields, so a new signal with the same
				// block, name, type and safeness raises no change.
				if (EqualityComparer<LogicSignal>.Default.Equals(_signal, value))
				{
					return;
				}
				_signal = value;
				OnPropertyChanged(nameof(Signal));
			}
		}


		public OutputConnector(LogicBlock block, string name, int id) : base(block, name, id)
		{
			if (block == null)
			{
				throw new ArgumentNullException("block", "[NullGuard] block is null.");
			}
			if (name == null)
			{
				throw new ArgumentNullException("name", "[NullGuard] name is null.");
			}
			_signalName = "";
			_myVarClass = "var";
			_signalType = LogicSignalTypes.Bool;
			// Outputs built by either constructor start with Warning validation.
			NoConnectionValidation = NoConnectionValidation.Warning;
			// The signal name is var. followed by the block's SignalName, so a block with
			// SignalName b12 gives var.b12, typed Bool and marked Safe.
			Signal = new LogicSignal(Block, "var." + block.SignalName, LogicSignalTypes.Bool, Safeness.Safe);
		}

		public OutputConnector(LogicBlock block, string name, int id, LogicSignalTypes signalType) : base(block, name, id)
		{
			if (block == null)
			{
				throw new ArgumentNullException("block", "[NullGuard] block is null.");
			}
			if (name == null)
			{
				throw new ArgumentNullException("name", "[NullGuard] name is null.");
			}
			_signalName = "";
			_myVarClass = "var";
			// The field starts at Bool and the property then applies the requested type, raising a
			// change only when that type differs from Bool.
			_signalType = LogicSignalTypes.Bool;
			NoConnectionValidation = NoConnectionValidation.Warning;
			SignalType = signalType;
			// The signal takes the requested type instead of Bool but is still marked Safe.
			Signal = new LogicSignal(Block, "var." + block.SignalName, signalType, Safeness.Safe);
		}
	}
}
