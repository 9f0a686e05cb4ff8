using System.Windows.Media;
using GarviZa.Modules.LogicEditor.Views.Blocks;
using PropertyChangedBase = Caliburn.Micro.PropertyChangedBase;

namespace GarviZa.Modules.LogicEditor.Dialogs
{
    /// <summary>
    /// One memory block offered in the FindMemorySourceDialog list.
    /// </summary>
    public class MemorySourceListItemViewModel : PropertyChangedBase
    {
        public string MemoryName { get; set; }

        public MemorySourceViewModel Memory { get; set; }

        public Brush Background { get; set; }

        public int Color { get; set; }

        /// <summary>
        /// "Local" for a memory the reference's node owns, else the memory's global id.
        /// </summary>
        public string NodeFlair { get; set; }
    }
}
