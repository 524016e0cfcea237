using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Hydraulic.Converter.Services
{
    /// <summary>
    /// Der alte Converter hat die <see cref="ICadEntityMerkmaleProvider"/> verwendet. Diese schreibt die Daten direkt in die CadObjekte. Der neue Studio legt vorher
    /// alle Daten im Archiv ab und schreibt erstmal gar nichts ins Dokument (registriert aber Events und merkt, wann die Daten an das CadSystem weitergegeben
    /// werden müssen - durch einen Aufruf von UpdateDrawing()). Die Arbeitsweise sieht vor, dass beim speichern die Änderungen erst ins Dokument geschrieben werden
    /// und danach gespeichert. Das ist günstiger, als für jede einzelne Änderung ins Dokument zu schreiben.
    /// </summary>
    internal abstract class HydraulicConverter<TOptions> : IHydraulicConverter
    {
        private readonly NetworkImporter _networkImporter;
        private readonly IBerechnungsControllerExtensions _berechnungsControllerExtensions;
        private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
        private readonly ICadEntityDataMerkmaleController _cadEntityDataMerkmaleController;
        private readonly Func<ITeilstreckenModellErmittlungsService<TOptions>> _teilstreckenModellErmittlungsServiceFunc;
        private readonly TOptions _options;
        private readonly YDatenLoader _yDatenLoader;

        protected HydraulicConverter(
            NetworkImporter networkImporter,
            INetzwerkErfassungsController netzwerkErfassungsController,
            IBerechnungsControllerExtensions berechnungsControllerExtensions,
            ICadEntityDataMerkmaleController cadEntityDataMerkmaleController,
            Func<ITeilstreckenModellErmittlungsService<TOptions>> teilstreckenModellErmittlungsServiceFunc,
            TOptions options,
            YDatenLoader yDatenLoader)
        {
            _networkImporter = networkImporter;
            _netzwerkErfassungsController = netzwerkErfassungsController;
            _berechnungsControllerExtensions = berechnungsControllerExtensions;
            _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
            _teilstreckenModellErmittlungsServiceFunc = teilstreckenModellErmittlungsServiceFunc;
            _options = options;
            _yDatenLoader = yDatenLoader;
        }

        public virtual bool CanConvert(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            // Conversion is due only while the old trade XML file exists; Execute deletes it, so
            // each document is converted once.
            return File.Exists(dwgDocument.Archive.ProvidePath(gewerk + ".xml"));
        }

        public void Execute(IDwgDocument dwgDocument, IGewerk gewerk)
        {
            IDictionary<string, TeilstreckenMerkmale> alteMerkmale;

            // alteMerkmale can stay null, for example when the old file held no section
            // attributes.
            _networkImporter.LadeNetzwerk(dwgDocument.Archive, _netzwerkErfassungsController.Netzwerk, gewerk, out alteMerkmale);

            if (alteMerkmale != null)
            {
                _berechnungsControllerExtensions.SetEingabenModell(alteMerkmale);
            }

            var xmlDateiPfad = dwgDocument.Archive.ProvidePath(gewerk + ".xml");

            if (File.Exists(xmlDateiPfad))
            {
                // Deleting the old XML is what marks the document as converted for CanConvert.
                File.Delete(xmlDateiPfad);
            }

            SpeichereTeilstreckenDaten(dwgDocument.CadDocument, gewerk, alteMerkmale);
        }

        /// <summary>
        /// Löscht die Y-Daten in den bearbeiteten Bauteilen - Sonst werden eventuell Merkmale wiederhergestellt, die es in der neuen Version nicht mehr gibt.
        /// </summary>
        private static void LöscheYDaten(CadDocument cadDocument, IGewerk gewerk)
        {
            // Only piping entities on the layers this trade captures are cleared.
            var rohrnetzEntities = cadDocument.GetEntityRepository().GetEntities(null, gewerk.ZuErfassendeLayer.ToArray()).OfType<RohrnetzBaseEntity>().ToArray();

            foreach (var entity in rohrnetzEntities)
            {
                var cadObject = entity.GetCadObject();

                cadObject.YData.Clear();

                cadDocument.CadObjects.Update(cadObject);
            }
        }

        private void SpeichereTeilstreckenDaten(CadDocument cadDocument, IGewerk gewerk, IDictionary<string, TeilstreckenMerkmale> alteMerkmale)
        {
            IEnumerable<Teilstrecke> teilstreckenModell;

            // Alte Dokumente haben schon Teilstreckenmodelle gespeichert. Wenn diese nicht valide sind, dann berechnen wir die neu.
            // Das Hauptproblem ist in den alten Plugins, das es ein hardcoded "Trinkwasser"-Aktenzeichen gab. Darum ist schon für Heizung das Aktenzeichen falsch gespeichert.
            try
            {
                // A stored model that fails to load is rebuilt from the imported network and the
                // old attributes.
                teilstreckenModell = _berechnungsControllerExtensions.GetTeilstrecken();
            }
            catch (Exception)
            {
                teilstreckenModell = GetTeilstreckenModell(alteMerkmale);
            }

            // The Y-data must be read before LöscheYDaten clears it, or the old component
            // attributes would be lost.
            var cadEntityMerkmale = _yDatenLoader.LadeYDaten(cadDocument, gewerk);

            LöscheYDaten(cadDocument, gewerk);

            if (teilstreckenModell != null)
            {
                var userProperties = Core.Hydraulic.UserValuePropertyAttribute.GetUserValuePropertyInfos(typeof(TeilstreckenMerkmale)).ToArray();

                foreach (var teilstrecke in teilstreckenModell)
                {
                    TeilstreckenMerkmale alteTeilstreckenMerkmale = null;

                    foreach (var teilstreckenBauteil in teilstrecke.Einbauteile)
                    {
                        var einbauteil = teilstreckenBauteil.HauptBauteil;
                        // Only the first CAD handle of the main component is used to find the old
                        // Y-data.
                        var handle = einbauteil.GetCadHandles().FirstOrDefault();

                        if (handle != null && cadEntityMerkmale.ContainsKey(handle))
                        {
                            var mapping = cadEntityMerkmale[handle];

                            // Old attributes are taken only when exactly one set exists. Later
                            // components in the same section overwrite earlier ones, so the last
                            // match wins.
                            if (mapping.EinbauteilTeilstreckenMerkmale != null && mapping.EinbauteilTeilstreckenMerkmale.Count == 1)
                            {
                                alteTeilstreckenMerkmale = mapping.EinbauteilTeilstreckenMerkmale.Values.Single();
                            }

                            // Removing the handle stops one component's data from being applied to
                            // a second section.
                            cadEntityMerkmale.Remove(handle);
                        }
                    }

                    // Falls es Y-Daten am Bauteil gab, die Daten auf die neue Teilstrecke übertragen.
                    if (alteTeilstreckenMerkmale != null)
                    {
                        // The section ID and number are set on the old attributes before copying,
                        // so any user properties among them carry the new section's values.
                        alteTeilstreckenMerkmale.TeilstreckenId = teilstrecke.TeilstreckenId;
                        alteTeilstreckenMerkmale.TeilstreckenNummer = teilstrecke.Merkmale.TeilstreckenNummer;

                        // Im Rohrleitungsmerkmal steht jetzt alles neu drin, da es die Einbauteilmerkmale nicht mehr gibt. Alle Properties aus der Einbauteillösung kopieren:
                        foreach (var userProperty in userProperties)
                        {
                            // Every user-value property overwrites the new section's value,
                            // including values that are null in the old data.
                            userProperty.SetValue(teilstrecke.Merkmale, userProperty.GetValue(alteTeilstreckenMerkmale, null), null);
                        }
                    }

                    // Every section is saved to the CAD document, including sections that received
                    // no old data.
                    _cadEntityDataMerkmaleController.SpeichereTeilstreckenMerkmaleInCadDokument(teilstrecke);
                }
            }
        }
        
        private IEnumerable<Teilstrecke> GetTeilstreckenModell(IDictionary<string, TeilstreckenMerkmale> merkmale)
        {
            // A new service instance is created through the factory for each rebuild.
            return _teilstreckenModellErmittlungsServiceFunc().BerechneTeilstreckenModell(_netzwerkErfassungsController.Netzwerk, merkmale, _options).AlleTeilstrecken;
        }
    }
}
