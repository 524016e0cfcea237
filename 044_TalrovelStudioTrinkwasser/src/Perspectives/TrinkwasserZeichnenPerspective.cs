/*
 * Drawing perspective for the drinking-water trade. Apart from a fixed static Id, it only forwards
 * its two dependencies to ZeichnenPerspective.
 */
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Perspectives
{
	public class TrinkwasserZeichnenPerspective : ZeichnenPerspective
	{
		public static string Id
		{
			get { return "TrinkwasserZeichnenPerspective"; }
		}

		public TrinkwasserZeichnenPerspective(IAktivesSelectionViewModel aktivesSelectionViewModel, ICadDocument cadDocument) : base(aktivesSelectionViewModel, cadDocument)
		{
		}
	}
}
