// Stand-in for the maker's Talrovel.Common: the message texts of the labelling (006), given by key and arguments.
namespace Talrovel.Common.Exceptions
{
	public partial class DitaText
	{
		public static DitaText BauteilBeschriftungsAttributNichtBerechenbar(string propertyName) => new DitaText(nameof(BauteilBeschriftungsAttributNichtBerechenbar), propertyName);
		public static DitaText TeilstreckenBeschriftungsAttributNichtBerechenbar(string propertyName) => new DitaText(nameof(TeilstreckenBeschriftungsAttributNichtBerechenbar), propertyName);
		public static DitaText BeschriftungsAttributNichtBerechenbar(string propertyName) => new DitaText(nameof(BeschriftungsAttributNichtBerechenbar), propertyName);
		public static DitaText UnbekanntesBeschriftungsProperty(string propertyName, string viewModelTypName) => new DitaText(nameof(UnbekanntesBeschriftungsProperty), propertyName, viewModelTypName);
	}
}

namespace Talrovel.Common.Utilities
{
	using System;
	using System.ComponentModel;
	using System.Reflection;

	public static partial class EnumExtensions
	{
		/// <summary>The [Description] of an enum value, else its name.</summary>
		public static string GetDescription(this Enum value)
			=> value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
	}
}
