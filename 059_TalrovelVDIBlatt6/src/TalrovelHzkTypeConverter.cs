using System.ComponentModel;

namespace Talrovel.VDI_Blatt6
{
	public class TalrovelHzkTypeConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// context.Instance must be the Hzk_700 being edited; the drop-down lists whatever
		/// x.dentypes holds.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			object bla1 = context.Instance;
			Hzk_700 x = (Hzk_700)bla1;

			StandardValuesCollection values = new StandardValuesCollection(x.dentypes);
			return values;
		}
		
		/// <summary>
		/// True limits the grid to the listed values and blocks free text.
		/// </summary>
		public override bool GetStandardValuesExclusive	(ITypeDescriptorContext context){return true;}
	}

}
