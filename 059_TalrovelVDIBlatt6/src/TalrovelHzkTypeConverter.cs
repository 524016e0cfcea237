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
		/// its dentypes holds.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			Hzk_700 hzk = (Hzk_700)context.Instance;

			StandardValuesCollection values = new StandardValuesCollection(hzk.dentypes);
			return values;
		}
		
		/// <summary>
		/// True limits the grid to the listed values and blocks free text.
		/// </summary>
		public override bool GetStandardValuesExclusive	(ITypeDescriptorContext context){return true;}
	}

}
