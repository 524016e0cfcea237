/*
 * Builds the heating component property grid dependencies by turning injected services into the
 * delegates the base class expects. The option getters read the current values from the options
 * controller each time they are called instead of capturing them once. The document-name callback
 * scans every document of the active project and matches the CadDocumentGuid stored in each object
 * repository against the given id string. The flow-path function asks the calculation controller
 * for its most recent result.
 */
using System.Linq;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.PropertyGrid.Dependencies;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Properties;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Heizung.Views.PropertyGrids
{
	internal class ResolvableHeizungsBauteilEigenschaftenDependencies : HeizungsBauteilEigenschaftenDependencies
	{
		/// <summary>
		/// In the name lookup, SingleOrDefault throws if two documents carry the same guid. If no
		/// document matches, the null-conditional operator turns the missing document into a null
		/// file name.
		/// </summary>
		public ResolvableHeizungsBauteilEigenschaftenDependencies(
			IProjectProperty<IDocument> heizflächenProperty, IBerechnungsController berechnungsController, INetzwerkErfassungsController erfassungsController, Talrovel.Core.Hydraulic.Heizung.Optionen.IHeizungsAuslegungsOptionenController heizungsAuslegungsOptionenController)
			: base(
				heizflächenProperty: heizflächenProperty,
				heizsystemTemperaturenOptionen: () => heizungsAuslegungsOptionenController.HeizungsSystemTemperaturOptionen,
				hydraulischerAbgleichOptionen: () => heizungsAuslegungsOptionenController.HeizungsHydraulischerAbgleichOptionen,
				bauteileOptionen: () => heizungsAuslegungsOptionenController.HeizungsBauteileOptionen,
				trinkwasserErwärmungsOptions: () => heizungsAuslegungsOptionenController.TrinkwasserErwärmungsOptions,
				heizflächenDokumentNameCallback: (heizflächenDokumentId) =>
					StudioEngine.Projects.ActiveProject
						.GetAllDocumentsWhere(doc => true)
						.OfType<IDocument>()
						.SingleOrDefault(doc => doc.ObjectRepository != null && doc.ObjectRepository.GetObject<CadDocumentGuid>("", true).Guid.ToString() == heizflächenDokumentId)?.FileName,
				fließwegeFunktion: (endbauteil) =>
				{
					// Only a result that is an IHeizungsAuslegungsErgebnis supplies flow paths. A
					// null result or a result of another type falls through to null.
					if (berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis() is IHeizungsAuslegungsErgebnis heizungsAuslegungsErgebnis)
					{
						return heizungsAuslegungsErgebnis.GetFließwege(endbauteil);
					}

					return null;
				},
				selectHeatingSurfaceDocumentCallback: () => erfassungsController.AnfordernZeichnungsErfassung())
		{
		}
	}
}
