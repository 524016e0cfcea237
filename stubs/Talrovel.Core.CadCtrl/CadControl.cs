// Stand-in for the maker's embeddable CAD control Talrovel.Core.CadCtrl: a WPF control that shows a drawing file and
// reports the objects the user picks (no drawing is shown here).
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Talrovel.Core.CadCtrl
{
	public partial class CadSelectionChangedEventArgs : EventArgs
	{
		public IEnumerable<string> SelectedHandles { get; set; }
		public bool IsDeselection { get; set; }
	}

	public partial class CadControl : UserControl
	{
		public bool AllowCadSelection { get; set; }

		public IEnumerable<string> HiddenLayerNames { get; set; }

		/// <summary>Highlighted objects: handle and ARGB colour.</summary>
		public IDictionary<string, int> SelectedHandles { get; set; }

		public event EventHandler<CadSelectionChangedEventArgs> SelectionChanged;

		public void OpenDrawing(string fileName)
		{
		}

		public void ZoomExtents()
		{
		}

		protected void OnSelectionChanged(CadSelectionChangedEventArgs args) => SelectionChanged?.Invoke(this, args);
	}
}
