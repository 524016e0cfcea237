/*
 * Holds the type, height, depth and length choices of the current series as four tick lists and
 * shows them in a property grid through a custom type descriptor. Fill asks the product choice's
 * data set for the series' value lists, keeps them in the raw ArrayLists, and rebuilds each tick
 * list through Build so that values still present keep their tick. The grid does not see the
 * public properties directly: GetProperties hands it four Hzk_Typen_MasseDescriptor objects, which
 * read and write those properties by reflection and supply the editor. If no product choice with a
 * series row is assigned before Fill, every list comes out empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Talrovel.VDI_Blatt6.PropertyGrid;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// The object behind the type control: the types, heights, depths and lengths of the series
	/// chosen in the product control, each a list to tick. bhs/bts/bls/types hold the sorted values
	/// in the order of the lists' entries.
	/// </summary>
	public class Hzk_Typen_Masse : ICustomTypeDescriptor
	{
		/// <summary>
		/// Fill reads both the data set and the series row from here; it is never null-checked
		/// anywhere but in Fill.
		/// </summary>
		internal IF_ProductChoise prodchoise;

		/// <summary>
		/// Each Fill replaces these lists rather than clearing them, so a reference taken earlier
		/// still holds the old values.
		/// </summary>
		internal ArrayList bhs = new ArrayList();
		internal ArrayList bts = new ArrayList();
		internal ArrayList bls = new ArrayList();
		internal ArrayList types = new ArrayList();

		/// <summary>
		/// Fill replaces these four lists on every call; the setter is also what
		/// Hzk_Typen_MasseDescriptor.SetValue calls by reflection.
		/// </summary>
		public ElementAuswahlList Bauhöhen { get; set; } = new ElementAuswahlList();
		public ElementAuswahlList Bautiefen { get; set; } = new ElementAuswahlList();
		public ElementAuswahlList Baulängen { get; set; } = new ElementAuswahlList();
		public ElementAuswahlList Typen { get; set; } = new ElementAuswahlList();

		/// <summary>
		/// Reads the value lists of the current series; ticks of values that are still there stay.
		/// </summary>
		internal void Fill()
		{
			// The reset happens before the guard so that, without a series row, all four tick
			// lists are rebuilt empty.
			bhs = new ArrayList();
			bts = new ArrayList();
			bls = new ArrayList();
			types = new ArrayList();
			if (prodchoise != null && prodchoise.hzk_productchoise != null && prodchoise.hzk_productchoise.rv110 != null)
			{
				VDI_DS ds = prodchoise.vdi_ds;
				System.Data.DataRowView rv110 = prodchoise.hzk_productchoise.rv110;
				types = ds.GetVDI_Types(rv110, 0, 0, 0);
				bhs = ds.GetVDI_BHs(rv110, "", 0, 0);
				bts = ds.GetVDI_BTs(rv110, "", 0, 0);
				bls = ds.GetVDI_BLs(rv110, "", 0, 0);
			}
			// The current list is passed as the old one, so ticks survive a change of series for
			// every value both series share.
			Typen = Build(types, Typen, Properties.Localization.Typ);
			Bauhöhen = Build(bhs, Bauhöhen, Properties.Localization.Bauhöhe);
			Bautiefen = Build(bts, Bautiefen, Properties.Localization.Bautiefe);
			Baulängen = Build(bls, Baulängen, Properties.Localization.Baulänge);
		}

		private static ElementAuswahlList Build(ArrayList values, ElementAuswahlList old, string bezeichnung)
		{
			ElementAuswahlList list = new ElementAuswahlList();
			list.Bezeichnung = bezeichnung;
			foreach (object value in values)
			{
				string bez = value.ToString();
				bool chked = false;
				// A null old list just leaves every entry unticked.
				if (old != null)
					foreach (ElementAuswahl e in old)
						if (e.Bez == bez)
							chked = e.Chked;
				list.Add(new ElementAuswahl(bez, chked));
			}
			return list;
		}

		#region ICustomTypeDescriptor

		private PropertyDescriptorCollection pdc;

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			// Built once per instance, so the display texts are read with the culture in effect at
			// the first call.
			if (pdc == null)
				pdc = new PropertyDescriptorCollection(new PropertyDescriptor[] {
					new Hzk_Typen_MasseDescriptor("Typen", Properties.Localization.Typ, Properties.Localization.Desc_HzkTyp),
					new Hzk_Typen_MasseDescriptor("Bauhöhen", Properties.Localization.Bauhöhe, Properties.Localization.Desc_BH),
					new Hzk_Typen_MasseDescriptor("Bautiefen", Properties.Localization.Bautiefe, Properties.Localization.Desc_BT),
					new Hzk_Typen_MasseDescriptor("Baulängen", Properties.Localization.Baulänge, Properties.Localization.Desc_BL) });
			return pdc;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored; the grid always gets the same four descriptors.
			return ((ICustomTypeDescriptor)this).GetProperties();
		}

		public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
		public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
		public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
		public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
		public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
		public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
		public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
		public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
		public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
		public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

		#endregion
	}

	/// <summary>
	/// One list of Hzk_Typen_Masse in the property grid, edited in the tick list dialog.
	/// </summary>
	internal class Hzk_Typen_MasseDescriptor : PropertyDescriptor
	{
		private readonly string property;
		private readonly string displayName;
		private readonly string description;
		private readonly TypeConverter converter = new TypeConverter();

		public Hzk_Typen_MasseDescriptor(string property, string displayName, string description)
			: base(displayName, new Attribute[0])
		{
			this.property = property;
			this.displayName = displayName;
			this.description = description;
		}

		public override string DisplayName { get { return displayName; } }
		public override string Description { get { return description; } }
		public override string Category { get { return Properties.Localization.Cat_Heizkörperauswahl; } }
		public override Type ComponentType { get { return typeof(Hzk_Typen_Masse); } }
		public override bool IsReadOnly { get { return false; } }
		public override Type PropertyType { get { return typeof(ElementAuswahlList); } }
		public override TypeConverter Converter { get { return converter; } }
		public override bool CanResetValue(object component) { return false; }
		public override void ResetValue(object component) { }
		public override bool ShouldSerializeValue(object component) { return false; }

		public override object GetValue(object component)
		{
			// The name given to the constructor must match a public property exactly, or
			// GetProperty returns null and this call throws.
			return typeof(Hzk_Typen_Masse).GetProperty(property).GetValue(component, null);
		}

		public override void SetValue(object component, object value)
		{
			typeof(Hzk_Typen_Masse).GetProperty(property).SetValue(component, value, null);
		}

		public override object GetEditor(Type editorBaseType)
		{
			// Only the tick list editor is supplied here, and a new one on each request.
			if (editorBaseType == typeof(PropertyEditorContainerControl))
				return new PropertyEditorContainerControl();
			return base.GetEditor(editorBaseType);
		}
	}
}
