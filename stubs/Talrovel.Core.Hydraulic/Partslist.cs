// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (outside code): the options the trade
// parts-list plug-ins (024, 045) read when their generators are built: how fittings and sanitary objects are
// counted, and whether the waste-water report takes over-measured lengths.
namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	public partial class MaterialOptionen
	{
		public bool MassenermittlungSanitäreEinrichtungsgegenstände { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Optionen
{
	public partial class MaterialOptionen
	{
		public bool MassenermittlungVorwandelementeUndArmaturen { get; set; }
	}

	public partial class AbwasserBauteilEigenschaftenOptionen
	{
		public bool MaterialauszugMitÜbermessenenLängen { get; set; }
	}

	public partial interface IAbwasserAuslegungsOptionenController
	{
		AbwasserBauteilEigenschaftenOptionen BauteilEigenschaftenOptionen { get; }
	}

	public partial class AbwasserAuslegungsOptionenController
	{
		public AbwasserBauteilEigenschaftenOptionen BauteilEigenschaftenOptionen => _abwasseroptionen().LoadObject<AbwasserBauteilEigenschaftenOptionen>();
	}
}
