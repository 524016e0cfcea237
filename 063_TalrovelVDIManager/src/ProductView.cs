/*
 * Shows three lines in one fill-docked label: the manufacturer name of the SA010 row and the
 * product names of the SA100 and SA110 rows. A null row gives an empty line, so the other lines
 * keep their places.
 */
namespace Talrovel.VDIManager
{
	using System.Windows.Forms;
	using Talrovel.VDI_Blatt6;

	/// <summary>
	/// Shows manufacturer, product group and series of the selection.
	/// </summary>
	public class ProductView : UserControl
	{
		private Label label;

		public ProductView()
		{
			label = new Label();
			label.Dock = DockStyle.Fill;
			Controls.Add(label);
		}

		public void Actualize(DS_Main.SA010Row sa010, DS_Main.SA100Row sa100, DS_Main.SA110Row sa110)
		{
			label.Text = (sa010 != null ? sa010.Herstellername : "") + "\r\n"
				+ (sa100 != null ? sa100.Produktbezeichnung : "") + "\r\n"
				+ (sa110 != null ? sa110.Produktbezeichnung : "");
		}
	}
}
