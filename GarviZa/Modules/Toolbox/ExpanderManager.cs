/*
 * Keeps one shared, static map from group name to expanded flag. Names compare case-sensitively
 * under the default string comparer, and nothing here locks the map.
 */
using NullGuard;

namespace GarviZa.Modules.Toolbox
{
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading;
    using global::System.Windows;
    
    public static class ExpanderManager
    {
        public static readonly Dictionary<string, bool> ExpandStates = new Dictionary<string, bool>();

        public static void SetExpandedState(string groupName, bool expanded)
        {
            if (groupName == null) throw new System.ArgumentNullException("groupName");
            ExpandStates[groupName] = expanded;
        }

        public static bool GetExpandedState([AllowNull] string groupName)
        {
            if ( groupName == null ) return false;
            if (ExpandStates.ContainsKey(groupName))
            {
                return ExpandStates[groupName];
            }
            // An unknown name is stored as collapsed, so even a read adds an entry.
            ExpandStates[groupName] = false;
            return false;
        }
    }
}
