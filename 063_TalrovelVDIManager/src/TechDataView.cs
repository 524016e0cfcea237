namespace Talrovel.VDIManager
{
	using System.Windows.Forms;
	using Talrovel.VDI_Blatt6;

	/// <summary>
	/// Shows the technical data of the selected product group, series or type: a property grid on
	/// a Hzk_700 of the selected data set.
	/// </summary>
	public class TechDataView : UserControl
	{
		private PropertyGrid propertyGrid;
		private Hzk_700 hzk_700;
		private VDI_DS vdi_ds;
		private Manufacturers manufacturers;

		public TechDataView()
		{
			propertyGrid = new PropertyGrid();
			propertyGrid.Dock = DockStyle.Fill;
			propertyGrid.ToolbarVisible = false;
			propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
			Controls.Add(propertyGrid);
		}

		/// <summary>
		/// A changed value (a type's other length) gives the type the length row, the choices and the
		/// technical data that go with it, as IF_AttributeChoise does; the grid then shows the new values.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			hzk_700.SetBaulänge();
			hzk_700.SetAuswahl();
			hzk_700.SetTechnischeDaten();
			propertyGrid.Refresh();
		}

		public Manufacturers Manufacturers
		{
			get { return manufacturers; }
			set { manufacturers = value; }
		}

		/// <summary>
		/// Setting a data set starts a new Hzk_700 on it with no product group selected.
		/// </summary>
		public VDI_DS VDI_Ds
		{
			get { return vdi_ds; }
			set
			{
				vdi_ds = value;
				hzk_700 = null;
				if (vdi_ds != null)
				{
					hzk_700 = new Hzk_700();
					hzk_700.Db = vdi_ds.Db;
					hzk_700.VDI_Ds = vdi_ds;
					hzk_700.Manufacturers = manufacturers;
					Hzk_Attributes attributes = new Hzk_Attributes();
					hzk_700.Hzk_Attributes = attributes;
					attributes.Hzk_700 = hzk_700;
				}
				propertyGrid.SelectedObject = hzk_700;
			}
		}

		public string GetTGA()
		{
			return hzk_700 == null ? "" : hzk_700.GetTGA();
		}

		/// <summary>
		/// Selects product group and series by their Index_ and the type by its Ind; -1 leaves a
		/// level unselected.
		/// </summary>
		public void Actualize(int index100, int index110, int ind700)
		{
			hzk_700.Index100 = index100;
			if (index110 >= 0)
				hzk_700.Index110 = index110;
			if (ind700 >= 0)
				hzk_700.Ind700 = ind700;
			// The grid is handed the object anew so it reads the changed property list.
			propertyGrid.SelectedObject = null;
			propertyGrid.SelectedObject = hzk_700;
		}
	}
}
