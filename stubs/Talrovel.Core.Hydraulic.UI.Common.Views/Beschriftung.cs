// Stand-in for the kernel's property-grid view models Talrovel.Core.Hydraulic.UI.Common: the property marks the
// labelling (006) reads: a calculation result, and not offered for labels.
namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes
{
	[System.AttributeUsage(System.AttributeTargets.Property)]
	public partial class IstErgebnisPropertyAttribute : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.Property)]
	public partial class NichtBeschriftbarAttribute : System.Attribute
	{
	}
}
