using GarviZa.Data.Properties;

namespace GarviZa.Data.Validation
{
    /// <summary>
    /// In debugger or trial version of SM when a logic page is not verified it causes an error when
    /// you start execution so warn about it.
    /// </summary>
    public class PagesNotVerified : INodeValidationRule
    {
        /// <summary>
        /// Analyzes a node and reports any logic pages that have not been verified.
        /// </summary>
        /// <param name="node">node to analyze</param>
        /// <returns>Collection of errors</returns>
        public IEnumerable<ErrorItem> Analyze(Node node)
        {
            // Each unverified page yields its own Info item naming the page and the node, so one
            // node can report several. Pages whose hash is still zero are skipped, and an empty
            // page list yields nothing.
            foreach (var item in node.LogicContainer.Pages)
            {
                // If the hash value has been cleared due to XP changes then the page was not
                // verified. The Hash of zero is only true after XPs creation.
                if (!item.IsHashVerified && item.Hash != 0)
                    yield return new(this, ValidationErrorSeverity.Info, string.Format(Resources.Validation_PageNotVerified, "\"" + item.Name + "\"",
                        $"N{node.NodeNumber:d2} \"{node.NodeName}\""), item);
            }
        }
    }
}
