// Stand-in for the maker's Talrovel.VDI3805 (outside code): the display-name attribute of its enums.
using System;
using System.Linq;

namespace Talrovel.VDI3805.Tools
{
	[AttributeUsage(AttributeTargets.Field)]
	public partial class EnumDescriptionAttribute : Attribute
	{
		public EnumDescriptionAttribute(string name) { Name = name; }

		public string Name { get; }
	}

	public static partial class EnumExtensions
	{
		public static TAttribute TryGetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute =>
			value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(TAttribute), false).OfType<TAttribute>().FirstOrDefault();
	}
}
