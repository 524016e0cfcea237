/*
 * Loads and saves a gewerk's network inputs and calculation results through a DWG document's
 * archive. Import, export, load and save services come from the gewerk-specific Unity container of
 * that document. Loading runs with CAD merkmale updates disabled and passes the loaded network and
 * results to the capture and calculation controllers. Saving runs every registered export filter
 * and writes results only when the target archive is not the autosave archive.
 */
using System.Linq;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Studio.CadApi.DwgDocumentProvider;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Persistence.Persistence;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Microsoft.Practices.Unity;

namespace Talrovel.Studio.Hydraulic.Common
{
    public class PersistenceController
    {
        public void LadeUndAktiviereGewerkEingabenUndErgebnisse(IDwgDocument dwgDocument, INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController, ICadEntityDataMerkmaleController merkmaleUpdateService, IGewerk gewerk)
        {
            // The using block turns CAD merkmale updates back on when it is disposed, including on
            // the early return.
            using (merkmaleUpdateService.CreateCadMerkmaleUpdateDisabledBlock())
            {
                var ergebnisModell = LadeEingabenUndErgebnisse(dwgDocument, erfassungsController.Netzwerk, gewerk);
                // A null result or a missing network leaves both controllers unchanged.
                if (ergebnisModell?.NetzwerkModell == null)
                    return;
                // The network is updated before the result model is set, so the results are
                // attached to the freshly loaded network.
                erfassungsController.UpdateNetzwerk(ergebnisModell.NetzwerkModell);
                berechnungsController.SetErgebnisModell(ergebnisModell.TeilstreckenModell, ergebnisModell.AuslegungsErgebnis);
            }
        }

        private ErgebnisModell LadeEingabenUndErgebnisse(IDwgDocument dwgDocument, Talrovel.Core.PipeNetwork.Model.IMutablePipeNetwork aktivesNetzwerk, IGewerk gewerk)
        {
            // The flag is copied into a local because LadeOptionen takes it by ref. It is written
            // back to the document only after loading has finished.
            var mustConfirmMigrationOfOldVersion = dwgDocument.MustConfirmMigrationOfOldVersion;

            var gewerkContainer = dwgDocument.GetGewerkContainer(gewerk);
            // Options are loaded before the result service is resolved and used.
            gewerkContainer.Resolve<IPipeNetworkImportFilter>().LadeOptionen(dwgDocument.Archive, dwgDocument.UnityContainer, ref mustConfirmMigrationOfOldVersion, gewerk);
            var ergebnisLadenService = gewerkContainer.Resolve<ErgebnisLadenService>();
            // This switches the global service locator to the gewerk container and does not
            // restore it. Later ServiceLocator.Resolve calls, such as the license lookup, then
            // resolve from this container.
            ServiceLocator.SetUnityContainer(gewerkContainer);
            var resultat = ergebnisLadenService.LadeErgebnisModell(dwgDocument.Archive, gewerk);
            dwgDocument.MustConfirmMigrationOfOldVersion = mustConfirmMigrationOfOldVersion;
            return resultat;
        }

        public void SpeichereNetzwerk(DwgDocument dwgDocument, PinkArchiv archiv, INetzwerkErfassungsController erfassungsController, IBerechnungsControllerExtensions berechnungsController, IGewerk gewerk, IHydraulicOptionen optionen)
        {
            var gewerkContainer = dwgDocument.GetGewerkContainer(gewerk);
            // Every registered export filter writes its part of the network into the same archive.
            foreach (var exportFilter in gewerkContainer.ResolveAll<IPipeNetworkExportFilter>().ToArray())
            {
                exportFilter.SpeichereNetzwerk(archiv, erfassungsController.Netzwerk, dwgDocument.UnityContainer, gewerk, optionen);
            }
            // This is a reference comparison, so a save into the autosave archive writes only the
            // network and skips the results.
            if (archiv != dwgDocument.AutoSaveArchive)
            {
                gewerkContainer.Resolve<ErgebnisSpeichernService>().SpeichereErgebnis(archiv, gewerk, erfassungsController, berechnungsController);
            }
        }
    }
}
