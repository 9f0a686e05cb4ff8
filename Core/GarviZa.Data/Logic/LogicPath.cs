/*
 * Checked chain of logic connections ending at an output block, with its fault rate and reaction
 * time computed once at construction. The constructor copies the list, verifies each connection
 * continues the previous one, directly or through a memory reference back to its source, and then
 * stores Pfhd and ReactionTime. Blocks, From and To are derived from the list on each access.
 */
using GarviZa.Data.Logic.Blocks;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarviZa.Data.Logic
{
	public class LogicPath
	{
		/// <summary>
		/// A block that ends one connection and starts the next is listed once.
		/// </summary>
		public IEnumerable<LogicBlock> Blocks => Path.SelectMany(p => new[] { p.From.Block, p.To.Block }).Distinct() ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.IEnumerable`1<GarviZa.Data.Logic.LogicBlock> GarviZa.Data.Logic.LogicPath::Blocks()' is null.");

		public OutputConnector From => Path.First().From ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.OutputConnector GarviZa.Data.Logic.LogicPath::From()' is null.");

		public InputConnector To => Path.Last().To ?? throw new InvalidOperationException("[NullGuard] Return value of property 'GarviZa.Data.Logic.InputConnector GarviZa.Data.Logic.LogicPath::To()' is null.");

		public List<LogicConnection> Path => _path ?? throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<GarviZa.Data.Logic.LogicConnection> GarviZa.Data.Logic.LogicPath::Path()' is null.");

		public double Pfhd { get; }
		public double ReactionTime { get; }


		//Faults per hour
		public const double PfhdLogic = 0.000_000_002_39;
		public const double PfhdInput = 0.000_000_004_6;

		private readonly List<LogicConnection> _path;

		public LogicPath(List<LogicConnection> path) : base()
		{
			_path = new List<LogicConnection>();
			if (path == null)
			{
				throw new ArgumentNullException("path", "[NullGuard] path is null.");
			}
			if (!path.Any())
			{
				throw new ArgumentException("Must be at least one connection.");
			}
			// The elements are copied into this path's own list, so later changes to the caller's
			// list do not affect it.
			Path.AddRange(path);
			// An invalid chain throws here, before either value is computed.
			CheckIsPath();
			Pfhd = CalculatePfhd();
			ReactionTime = CalculateReactionTime();
		}

		public double CalculatePfhd()
		{
			int cntNodes = From.Block.Project.Nodes.Count;
			int cntMemorySteps = 0;
			foreach (MemoryReference mr in Path.Select(p => p.From.Block).OfType<MemoryReference>())
			{
				MemorySource ms = mr.FindSource();
				// Each memory reference whose source sits on another node adds the project's node
				// count.
				if (ms.Node != mr.Node)
				{
					cntMemorySteps += cntNodes;
				}
			}
			if (cntMemorySteps == 0)
			{
				cntMemorySteps = 1;
			}
			// With 3 nodes and one cross-node reference there are 3 steps: 3 × 0.00000000239 =
			// 0.00000000717, and adding the input's 0.0000000046 gives 0.00000001177 before the
			// output's own Pfhd.
			double routeFailures = cntMemorySteps * PfhdLogic;
			double toFailure = PfhdInput;
			// The last connection must end at an OutputBlock, otherwise this cast throws
			// InvalidCastException.
			OutputBlock ob = (OutputBlock)To.Block;
			double targetFailure = ob.Pfhd;
			if (ob.UserCalculateRelayPfhdByThemselves)
			{
				//Die Ausgaenge SOLL FAIL-PFHD setzen sich selber zusammen
				//und sind bereits anteilig im SOLL FAIL-PFHD enthalten
				targetFailure = 0;
			}
			return toFailure + routeFailures + targetFailure;
		}

		private double CalculateReactionTime()
		{
			// Each distinct block counts once, plus 2; blocks with reaction times 10, 5 and 5 give
			// 22.
			return Path
				.SelectMany(p => new[] { p.From.Block, p.To.Block })
				.Distinct()
				.Sum(p => p.ReactionTime) + 2;
		}


		private void CheckIsPath()
		{
			LogicConnection prevPath = Path.First();
			foreach (LogicConnection p in Path)
			{
				if (p == prevPath)
				{
					continue;
				}
				// A connection continues the chain when its source block has the previous
				// connection's target among its enabled inputs.
				if (p.From.Block.EnabledInputs.Any(x => x.Equals(prevPath.To)))
				{
					prevPath = p;
					continue;
				}
				//Backpath unter bestimmten Bedingungen zugelassen (Glb = MemoryReference)
				if (p.From.Block is MemoryReference memRef)
				{
					if (prevPath.To.Block is MemorySource memSrc)
					{
						if (memRef.FindSource() == memSrc)
						{
							prevPath = p;
							continue;
						}
					}
				}
				throw new ArgumentException("Not a path.");
			}
		}
	}
}
