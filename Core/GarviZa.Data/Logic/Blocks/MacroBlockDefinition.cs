/*
 * Pairs an optional name with a graph that starts empty and rejects null on assignment.
 */
namespace GarviZa.Data.Logic.Blocks;

public class MacroBlockDefinition
{
   public string? Name
   {
      get; 
      set;
   }

   public LogicGraph Graph
   {
      get=>_graph??throw new InvalidOperationException();
      set => _graph = value ?? throw new ArgumentNullException(nameof(value));
   }

   private LogicGraph _graph = new();
}
