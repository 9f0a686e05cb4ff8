/*
 * Edits a Color value by offering the named solid brushes exposed by WPF's Brushes class. The
 * constructor builds that list by reflection and then preselects the first brush whose color
 * equals the current value. Choosing another item writes its color into Value, which goes through
 * SingleValueEditor to the editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Caliburn.Micro;
using Util.Inspection;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class ColorEditorViewModel : SingleValueEditor<Color>
	{
		private readonly List<BrushViewModel> _brushes;

		private BrushViewModel _selectedItem;

		public List<BrushViewModel> Brushes
		{
			get
			{
				List<BrushViewModel> result;
				if ((result = this._brushes) == null)
				{
					throw new InvalidOperationException("[NullGuard] Return value of property 'System.Collections.Generic.List`1<Gemini.Framework.Inspector.Inspectors.BrushViewModel> Gemini.Framework.Inspector.Inspectors.ColorEditorViewModel::Brushes()' is null.");
				}
				return result;
			}
		}

		public BrushViewModel SelectedItem
		{
			get
			{
				return this._selectedItem;
			}
			set
			{
				if (object.Equals(this._selectedItem, value))
				{
					return;
				}
				this._selectedItem = value;
				this.OnSelectedItemChanged();
				base.OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedItem)));
			}
		}

		private void OnSelectedItemChanged()
		{
			// A null selection, or a brush with no color, writes default(Color).
			base.Value = this.SelectedItem?.Brush?.Color ?? default(Color);
		}

		public ColorEditorViewModel(IEditable editable) : base(editable)
		{
			if (editable == null)
			{
				throw new ArgumentNullException("editable", "[NullGuard] editable is null.");
			}
			this._brushes = new List<BrushViewModel>();
			Type brushesType = typeof(System.Windows.Media.Brushes);
			// GetValue(null) works because these Brushes properties are static; only properties
			// typed SolidColorBrush are taken.
			this.Brushes.AddRange(from p in brushesType.GetProperties()
			where p.PropertyType == typeof(SolidColorBrush)
			select new BrushViewModel
			{
				Brush = (SolidColorBrush)p.GetValue(null),
				Name = p.Name
			});
			// When a brush matches, this setter runs OnSelectedItemChanged, which writes the same
			// color back and raises Changing and Changed. When nothing matches, null equals the
			// initial selection, so the setter returns early and nothing is written.
			this.SelectedItem = this.Brushes.FirstOrDefault(new Func<BrushViewModel, bool>(this.MatchesValue));
		}

		private bool MatchesValue(BrushViewModel b)
		{
			return b.Brush?.Color == base.Value;
		}
	}
}
