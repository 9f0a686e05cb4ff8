/*
 * Lets a Color be picked from the predefined WPF brushes. The constructor lists every
 * SolidColorBrush property of the Brushes class with its property name, and selecting an entry
 * writes that brush's color into the editable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;
using Caliburn.Micro;
using elrolia.Util.Annotations;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
    public class ColorEditorViewModel : SingleValueEditor<Color>
    {
        private readonly List<BrushViewModel> _brushes;
        private BrushViewModel _selectedItem;

        public List<BrushViewModel> Brushes
        {
            get { return _brushes; }
        }

        public BrushViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value)) return;
                _selectedItem = value;
                OnSelectedItemChanged();
                NotifyOfPropertyChange(() => SelectedItem);
            }
        }

        private void OnSelectedItemChanged()
        {
            // Clearing the selection writes default(Color), where all channels are 0. This writes
            // Editable directly rather than through Value, so Changing and Changed are not raised.
            Editable.Value = SelectedItem?.Brush?.Color ?? default(Color);
        }
        public ColorEditorViewModel([NotNull] IEditable editable) : base(editable)
        {
            if (editable == null) throw new ArgumentNullException(nameof(editable));
            _brushes = new List<BrushViewModel>();
            var type = typeof(Brushes);
            Brushes.AddRange(type.GetProperties().Where(p => p.PropertyType == typeof(SolidColorBrush)).Select(p =>
                new BrushViewModel()
                {
                    Brush = (SolidColorBrush)p.GetValue(null),
                    Name = p.Name,
                }));
            // Preselects the first brush whose color equals the current value. When none matches,
            // FirstOrDefault gives null, the setter sees no change and nothing is written. When
            // one matches, the setter writes that same color back to the editable during
            // construction.
            SelectedItem = Brushes.FirstOrDefault(b => b.Brush?.Color == Value);
        }
    }
}
