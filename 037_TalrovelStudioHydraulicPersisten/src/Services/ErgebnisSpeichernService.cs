/*
 * Writes a trade's calculation result into the archive as one serialized ErgebnisModell, and can
 * delete that result file again. The saved model bundles the last captured network, the last
 * calculated section model, the last design result and a filtered copy of the current messages.
 * ErgebnisLadenService reads it back under the same base name and map name.
 */
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.Hydraulic.Shared.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    public class ErgebnisSpeichernService
    {
        /// <summary>
        /// Prefixed with the trade's string form, giving the base name used for saving and, with
        /// ".xml" appended, for deletion.
        /// </summary>
        private const string ErgebnisDateiNameOhneExtension = "Ergebnis";

        private readonly IPinkExportUtils _pinkExportUtils;
        private readonly IMessageCollection _messageCollection;

        public ErgebnisSpeichernService(IPinkExportUtils pinkExportUtils, IMessageCollection messageCollection)
        {
            _pinkExportUtils = pinkExportUtils;
            _messageCollection = messageCollection;
        }

        /// <summary>
        /// Removes the result file of the given trade; a missing file is ignored.
        /// </summary>
        public void LöscheErgebnisDateien(PinkArchiv archive, IGewerk gewerk)
        {
            var path = archive.ProvidePath(gewerk + ErgebnisDateiNameOhneExtension
                                                                    + ".xml");
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public void SpeichereErgebnis(PinkArchiv archive, IGewerk gewerk, INetzwerkErfassungsController netzwerkErfassungsController, IBerechnungsControllerExtensions berechnungsController)
        {
            // Messages added while saving, including the error below, go into a logging block
            // named after this class.
            using (_messageCollection.CreateLoggingBlock(GetType().Name, false))
            {
                try
                {
                    var netzwerk = netzwerkErfassungsController.TryGetZuletztErfasstesNetzwerk();

                    var teilstreckenModell = berechnungsController.TryGetZuletztBerechnetesTeilstreckenModell(true);
                    if (teilstreckenModell == null && netzwerk != null)
                    {
                        // Wenn wir kein teilstreckenModell haben und ein Netzwerk, dann ist das Ergebnis veraltet
                        // (Netzwerk gibt es bei PE und WT im ErgebnisModell nur für Röhrentabelle)
                        netzwerk = null;
                    }

                    // Any of the three model parts may be null when nothing has been captured or
                    // calculated; the messages are snapshotted at this moment.
                    var ergebnisModell = new ErgebnisModell
                    {
                        NetzwerkModell = netzwerk,
                        TeilstreckenModell = teilstreckenModell,
                        AuslegungsErgebnis = berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis(),
                        Messages = GetMessagesToStore().ToArray(),
                    };

                    // The map name "ErgebnisModel" and the base name must stay in step with
                    // LadeErgebnisModell, which loads with the same pair.
                    _pinkExportUtils.SaveObjectToFile(ergebnisModell, gewerk + ErgebnisDateiNameOhneExtension,
                                                      archive, "ErgebnisModel");
                }
                catch (Exception ex)
                {

                    // Any failure is reported as an error message instead of being thrown; the
                    // exception text goes on a new line after the standard text.
                    var detailsText = "\n" + ex.Message;
                    _messageCollection.Add(DitaText.ErgebnisKonnteNichtGespeichertWerden(detailsText), MessageLevel.Error);
                }
            }
        }

        private IEnumerable<IMessage> GetMessagesToStore()
        {
            // Messages whose ID is in this set are left out of the saved result, so they are not
            // put back into the message collection when the result is loaded again.
            var messagesToExclude = new HashSet<string>
                                        {
                                            "ErgebnisKonnteNichtGeladenWerden",
                                            "FehlerBeimLadenDerNetzwerkdaten",
                                            "FehlerBeimLadenDerTeilstreckendaten",
                                            "FehlerBeimLadenVonBauteil",
                                            "MerkmaleDerTeilstreckeKonntenNichtGeladenWerdenMitId",
                                            "MerkmaleDerTeilstreckeKonntenNichtGeladenWerden",
                                            "FehlerBeimLadenDerDatenAusDatei",
                                            "ErfasstesMerkmalKonnteNichtGeladenWerden",
                                            "OptionenProduktNichtVerfuegbar",
                                            "BauteilProduktNichtVerfuegbar",
                                            "TeilstreckeProduktNichtVerfuegbar",
                                            "BauteilMerkmaleKonntenNichtMigriertWerden",
                                            "ZeichnungskonvertierungSymbolAktualisiert"
                                        };

            // This is a lazy filter over the live collection; it runs when the caller's ToArray
            // enumerates it.
            return _messageCollection.Messages.Where(m => !messagesToExclude.Contains(m.GetMessageId()));
        }
    }
}
