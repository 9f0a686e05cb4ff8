/*
 * Logic block comparing up to 16 signals against matching comparison signals. The constructor
 * creates one output and 16 pairs of inputs, and NumSignals sets how many pairs are enabled.
 * GenerateSl3 lists the enabled i and c inputs in a single compareN call.
 */
using ELROLIA.Common.Firmware.Sl3;
using System;
using System.Linq;
using Util.Inspection.Attributes;
using Util.Serialization.Attributes;
using Util.Versioning;

namespace GarviZa.Data.Logic.Blocks
{
	[AnyMap("6efdc98e-5bcc-4f11-a599-6b2bae096e76", typeof(Protos.GarviZa.CompareN_DTO))]
	[VisibleAtReleaseLevel(PreReleaseType.Drop)]
	public class CompareN : LogicBlock
	{
		public const int MinInputs = 1;
		public const int MaxInputs = 16;

		private int _numSignals;
		[Util.Inspection.Attributes.InspectorListRangeEditor(MinInputs, MaxInputs)]
		public int NumSignals
		{
			get => _numSignals;
			set
			{
				if (_numSignals == value)
				{
					return;
				}
				_numSignals = value;
				OnNumSignalsChanged();
				OnPropertyChanged(nameof(NumSignals));
			}
		}

		void OnNumSignalsChanged()
		{
			// Assigning the clamped value re-enters the setter only when it differs. Setting 20
			// stores 20, then 16; the inner call sees 16 unchanged, and both levels enable 16
			// pairs and raise the change.
			NumSignals = Math.Clamp(NumSignals, MinInputs, MaxInputs);
			SetInputsEnabled(NumSignals);
		}


		/// <summary>
		/// Used to copy Proto to CompareN!
		/// </summary>
		public CompareN()
		{
			AddOutput("", 0, NoConnectionValidation.Warning);
			InitConnectors();
		}


		private void InitConnectors()
		{
			//add inputs
			//Numbering should be positive and we will shift all by 1, so that empty string is 0

			//Inputs
			for (int i = 0; i < MaxInputs; i++)
			{
				AddInput($"i_{i:d2}", i + 1, NoConnectionValidation.Error);
			}

			//Comparison parts
			for (int i = 0; i < MaxInputs; i++)
			{
				// Inputs get ids 1..16 and comparison inputs ids 17..32, so pair i uses ids i+1
				// and i+17.
				AddInput($"c_{i:d2}", i + MaxInputs + 1, NoConnectionValidation.Error);
			}

			NumSignals = 1;
		}

		private void SetInputsEnabled(in int numInputs)
		{
			for (int i = 0; i < MaxInputs; i++)
			{
				// With numInputs 3, pairs 0 to 2 are enabled and pairs 3 to 15 are disabled.
				bool isEnabled = i < numInputs;
				SetConnectorEnabled(GetInput(i + 1), isEnabled);
				SetConnectorEnabled(GetInput(i + MaxInputs + 1), isEnabled);
			}
		}


		public override void GenerateSl3(Sl3Doc doc, Sl3Node node)
		{
			if (doc == null)
			{
				throw new ArgumentNullException("doc", "[NullGuard] doc is null.");
			}
			if (node == null)
			{
				throw new ArgumentNullException("node", "[NullGuard] node is null.");
			}
			var iSignalNames = EnabledInputs.Where(con => con.Name.StartsWith("i_")).Select(con => "i" + "=" + con.SignalName).ToList();
			var cSignalNames = EnabledInputs.Where(con => con.Name.StartsWith("c_")).Select(con => "c" + "=" + con.SignalName).ToList();
			// For two enabled pairs this yields compareN(i=a, i=b,c=x, c=y), in EnabledInputs
			// order.
			node.Logic.Add($"var.{SignalName} = compareN({string.Join(", ", iSignalNames)}" + "," + $"{string.Join(", ", cSignalNames)})");
		}
	}

}
