// Stand-in for the CAD part Talrovel.Studio.CadApi (accentuation, as the simulation perspectives (039) call it):
// handles highlighted with a colour and thickness, removed one by one or in sets, redraw requested or not.
using System.Collections.Generic;
using System.Windows.Media;

namespace Talrovel.Studio.CadApi.Services
{
	public partial interface ICadAccentuationService
	{
		void Accentuate(string handle, Color color, SelectionThickness thickness);
		void Accentuate(IEnumerable<string> handles, Color color, SelectionThickness thickness = SelectionThickness.Default, bool requestRedraw = false);
		void RemoveAccentuation(string handle);
		void RemoveAccentuations(IEnumerable<string> handles, bool requestRedraw = false);
		void ClearAccentuations(bool requestRedraw = false, bool waitForRedraw = false);
	}

	public static partial class SelectionColors
	{
		public static Color FließwegColor => Colors.Blue;
	}

	public partial class CadAccentuationService
	{
		public void Accentuate(string handle, Color color, SelectionThickness thickness) => Accentuate(handle, color);

		public void Accentuate(IEnumerable<string> handles, Color color, SelectionThickness thickness = SelectionThickness.Default, bool requestRedraw = false) => Accentuate(handles, color);

		public void RemoveAccentuation(string handle) => Accentuations.Remove(handle);

		public void RemoveAccentuations(IEnumerable<string> handles, bool requestRedraw = false)
		{
			foreach (var handle in handles) Accentuations.Remove(handle);
		}

		public void ClearAccentuations(bool requestRedraw = false, bool waitForRedraw = false) => Accentuations.Clear();
	}
}
