// Stand-in for the maker's WPF helpers Talrovel.Common.WPF: the display format a view-model property declares (its
// format strings and the value shown in label previews).
namespace Talrovel.Common.WPF.Attributes
{
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public partial class PropertyFormatAttribute : System.Attribute, Talrovel.Common.Domaintypes.Contracts.IFormatStringSelector
	{
		public string FormatStringOhneEinheit { get; set; }
		public string FormatStringMitEinheit { get; set; }
		public object PreviewValue { get; set; }
	}
}
