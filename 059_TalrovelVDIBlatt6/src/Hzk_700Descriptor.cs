/*
 * Describes one Hzk_700 property for a property grid. Display name, category, description, type,
 * flags and converter are fixed in the constructor. Reads, writes and resets go to the real
 * property named pdProperty through reflection. Every value access casts the component to Hzk_700
 * and throws InvalidCastException for any other type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Talrovel.VDI_Blatt6
{
	#region Descriptor
	class Hzk_700Descriptor : PropertyDescriptor
	{
		private string pdProperty = "";
		private string pdName = "";
		private string pdCategory;
		private string pdDescription;
		private Type pdType;
		private bool pdIsExpandable;
		private bool pdIsReadOny;
		private System.ComponentModel.TypeConverter pdTypeConverter;


		/// <summary>
		/// Base gets name, so Name equals the display name, while prop selects the reflected
		/// property. A null converter falls back to the default converter for t.
		/// </summary>
		public Hzk_700Descriptor(string prop, string name, string cat, string desc,
                  Type t, bool isEx, bool isRo, 
                  System.ComponentModel.TypeConverter typeConverter = null)
			: base(name, new Attribute[0])
		{
			pdProperty = prop;
			pdName = name;
			pdCategory = cat;
			pdDescription = desc;
			pdType = t;
			pdIsExpandable = isEx;
			pdIsReadOny = isRo;
			pdTypeConverter = typeConverter ?? TypeDescriptor.GetConverter(t);
		}

		public override string DisplayName
		{
			get
			{
				return pdName;
			}
		}

		public override Type ComponentType
		{
			get { return null; }
		}

		public override string Category { get { return pdCategory; } }
		public override bool IsReadOnly { get { return pdIsReadOny; } }
		public override Type PropertyType { get { return pdType; } }
		public override bool CanResetValue(object component) { return true; }
		public override string Description { get { return pdDescription; } }
		public override System.ComponentModel.TypeConverter Converter { get { return pdTypeConverter; } }


		/// <summary>
		/// Returns null for an unknown name, and the later GetValue or SetValue call then throws
		/// NullReferenceException.
		/// </summary>
		private System.Reflection.PropertyInfo GetProperty(string name)
		{
			return typeof(Hzk_700).GetProperty(name);
		}

		public override object GetValue(object component)
		{
			Hzk_700 ErsatzSumpfinhaltInKubikzentimetern = (Hzk_700)component;

			return GetProperty(pdProperty).GetValue(ErsatzSumpfinhaltInKubikzentimetern, null);
		}


		public override void SetValue(object component, object value)
		{
			Hzk_700 ErsatzSumpfinhaltInKubikzentimetern = (Hzk_700)component;

			GetProperty(pdProperty).SetValue(ErsatzSumpfinhaltInKubikzentimetern, value, null);
		}

		public override bool ShouldSerializeValue(object component){	return false;	}

		/// <summary>
		/// Assigns an empty string, which only a string-typed property accepts; other types make
		/// SetValue throw ArgumentException.
		/// </summary>
		public override void ResetValue(object component)
		{
			Hzk_700 ErsatzSumpfinhaltInKubikzentimetern = (Hzk_700)component;

			GetProperty(pdProperty).SetValue(ErsatzSumpfinhaltInKubikzentimetern, string.Empty, null);
		}
	}
	#endregion // descriptor
}
