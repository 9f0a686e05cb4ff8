/*
 * Wraps a node view model as a document whose tab title is the node's name followed by "
 * Overview", recomputed on every property change the node raises.
 */
using Gemini.Framework.Documents;
using System;
using System.ComponentModel;

namespace GarviZa.Modules.ProjectManager.Documents
{
   public class NodeOverviewDocument : Document
   {
      private readonly NodeViewModel _node;

      public NodeViewModel Node => _node;
      
      public NodeOverviewDocument(NodeViewModel node)
      {
         _node = node ?? throw new ArgumentNullException(nameof(node));
         // Any property change triggers this, not just the name, and the handler is never
         // unsubscribed.
         Node.PropertyChanged += (sender, args) => UpdateDisplayName();
         UpdateDisplayName();
      }
   
      private void UpdateDisplayName()
      {
         DisplayName = Node.Name + " Overview";
      }
   }
}
