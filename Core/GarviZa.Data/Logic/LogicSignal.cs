/*
 * Immutable value naming a signal produced by a block, together with its type and safeness. The
 * name and source block are checked for null on construction; the type defaults to Bool and the
 * safeness to Safe.
 */
using System;

namespace GarviZa.Data.Logic
{
	/// <summary>
	/// FFB pathes between blocks
	/// </summary>
	public readonly struct LogicSignal
	{
		/// <summary>
		/// A default LogicSignal has null fields, so reading SourceBlock or SignalName on it throws
		/// InvalidOperationException.
		/// </summary>
		private readonly LogicBlock _logicBlock;
		public LogicBlock SourceBlock => _logicBlock ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.LogicBlock GarviZa.Data.Logic.LogicSignal::SourceBlock()' is null.");


		private readonly LogicSignalTypes _logicSignalType;
		public LogicSignalTypes LogicSignalType => _logicSignalType;



		private readonly Safeness _safeness;
		public Safeness Safeness => _safeness;



		private readonly string _signalName;
		public string SignalName => _signalName ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.String GarviZa.Data.Logic.LogicSignal::SignalName()' is null.");





		public LogicSignal(LogicBlock sourceBlock, string signalName, LogicSignalTypes logicSignalType = LogicSignalTypes.Bool, Safeness safeness = Safeness.Safe)
		{
			if (sourceBlock == null)
			{
				throw new ArgumentNullException("sourceBlock", "[NullGuard] sourceBlock is null.");
			}
			if (signalName == null)
			{
				throw new ArgumentNullException("signalName", "[NullGuard] signalName is null.");
			}
			_logicBlock = sourceBlock;
			_logicSignalType = logicSignalType;
			_safeness = safeness;
			_signalName = signalName;
		}

		public override string ToString()
		{
			// A LogicSignal formats as its signal name, for example inside interpolated strings.
			return SignalName ?? throw new InvalidOperationException("[NullGuard] Return value of method 'System.String GarviZa.Data.Logic.LogicSignal::ToString()' is null.");
		}
	}
}
