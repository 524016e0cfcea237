using System.Collections;
using System.ComponentModel;

namespace Talrovel.VDI_Blatt6
{
	/// <summary>
	/// One accessory offered for a radiator: its text, whether it is ticked and may be changed, and
	/// the record (type, Index_ and Index_ of the _01 record) it comes from.
	/// </summary>
	internal class Zubehör
	{
		public string Zubehörbezeichnung;
		public bool Checked;
		public bool Enabled;
		public DSTypeHzk DSType;
		public int DSIndex;
		public int DSIndex_01;

		public Zubehör(string zubehörbezeichnung, bool chked, bool enabled, DSTypeHzk dsType, int dsIndex, int dsIndex_01)
		{
			Zubehörbezeichnung = zubehörbezeichnung;
			Checked = chked;
			Enabled = enabled;
			DSType = dsType;
			DSIndex = dsIndex;
			DSIndex_01 = dsIndex_01;
		}
	}

	/// <summary>
	/// Drop-down of the values a list of the edited object offers; only these values can be chosen.
	/// </summary>
	public abstract class ListStringConverter : StringConverter
	{
		protected abstract ICollection GetList(object instance);

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(GetList(context.Instance) ?? new ArrayList());
		}
	}

	public class DruckstufenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Druckstufen; }
	}

	public class OberflächenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Oberflächen; }
	}

	public class OberflächenvariantenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Oberflächenvarianten; }
	}

	public class AnschlussartenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Anschlussarten; }
	}

	public class AnschlussvariantenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Anschlussvarianten; }
	}

	public class VerfügbarkeitenConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_Attributes)instance).Verfügbarkeiten; }
	}

	public class BaulängeConverter : ListStringConverter
	{
		protected override ICollection GetList(object instance) { return ((Hzk_700)instance).Baulängen; }
	}

	/// <summary>
	/// Yes/no of an accessory tick as the grid shows it.
	/// </summary>
	public class LocalizeableBooleanConverter : BooleanConverter
	{
	}
}
