/*
 * Fills a tool bar with command items taken from the registered tool bar definitions. It does this
 * once, in the constructor, after checking its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Gemini.Framework.Commands;
using Gemini.Framework.ToolBars;
using Gemini.Modules.ToolBars.ViewModels;
using NullGuard;

namespace Gemini.Modules.ToolBars
{
	public class ToolBarBuilder : IToolBarBuilder
	{
		[AllowNull]private readonly ICommandService _commandService;
		public ICommandService CommandService => _commandService ?? throw new InvalidOperationException("[NullGuard] _commandService must not be null");

		[AllowNull] private readonly IEnumerable<IToolBarDefinition> _toolBarDefinitions;
		public IEnumerable<IToolBarDefinition> ToolBarDefinitions => _toolBarDefinitions ?? throw new InvalidOperationException("[NullGuard] _toolBarDefinitions must not be null");

		public ToolBarBuilder([AllowNull] ICommandService commandService, [AllowNull] IEnumerable<IToolBarDefinition> toolBarDefinitions, [AllowNull] IToolBar toolbar)
		{
			if (commandService == null)
				throw new ArgumentNullException(nameof(commandService));
			if (toolBarDefinitions == null)
				throw new ArgumentNullException(nameof(toolBarDefinitions));
			if (toolbar == null)
				throw new ArgumentNullException(nameof(toolbar));
			
			_commandService = commandService;
			_toolBarDefinitions = toolBarDefinitions;

			Build(toolbar);
		}

		/// <summary>
		/// Takes definitions in SortOrder and skips empty ones, inserting a separator before each
		/// later non-empty group. OrderBy is stable, so ties keep their enumeration order. Example:
		/// SortOrders 1 (empty), 2 (one item) and 3 (two items) give item, separator, item, item.
		/// </summary>
		private void Build([AllowNull] IToolBar result)
		{
			var first = true;
			foreach (var toolBarDef in ToolBarDefinitions.OrderBy(x => x.SortOrder))
			{
				if (!toolBarDef.Items.Any())
					continue;

				if (!first)
				{
					result.Items.Add(new ToolBarItemSeparatorViewModel());
				}

				// Each item wraps the command the service returns for that item's
				// CommandDefinitionType.
				result.Items.AddRange(toolBarDef.Items.Select(i => new CommandToolBarItemViewModel(CommandService.GetCommand(i.CommandDefinitionType))));
				first = false;
			}
		}
	}
}
