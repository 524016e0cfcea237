/*
 * Calculation perspective for the drinking-water trade. It adds only a fixed Id and a constructor
 * that requires the TrinkwasserSelectionSingleton as its selection view model, then hands all
 * dependencies to BerechnenPerspective.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.Utilities;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Trinkwasser.ViewModels.Selection;

namespace Talrovel.Studio.Trinkwasser.Perspectives
{
	public class TrinkwasserBerechnenPerspective : BerechnenPerspective
	{
		/// <summary>
		/// Static, so the perspective's key can be read without creating an instance. It returns
		/// the same literal on every call.
		/// </summary>
		public static string Id
		{
			get { return "TrinkwasserBerechnenPerspective"; }
		}

		public TrinkwasserBerechnenPerspective(ICadAccentuationService cadAccentuationService, ICadDocument cadDocument, TrinkwasserSelectionSingleton gewerkSelectionViewModel,
				IApplicationFolders applicationFolders, IMessageBox messageBox)
			: base(cadAccentuationService, cadDocument, gewerkSelectionViewModel, applicationFolders, messageBox)
		{
		}
	}
}
