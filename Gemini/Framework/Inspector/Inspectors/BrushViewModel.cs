/*
 * Pairs a solid brush with its name for a color list.
 */
using System.Windows;
using System.Windows.Media;

namespace Gemini.Framework.Inspector.Inspectors
{
	public class BrushViewModel
	{
		public SolidColorBrush Brush { get; set; }

		public string Name { get; set; }
	}
}
