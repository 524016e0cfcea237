using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PinkPersistence.Archiv;
using Talrovel.Core.PinkPersistence.Utils;
using System;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    /// <summary>
    /// Loads the stored result model of a trade from an archive, replays its messages and restores
    /// the products of its components.
    /// </summary>
    public class ErgebnisLadenService
    {
        private readonly IPinkImportUtils _pinkImportUtils;
        private readonly ProduktWiederherstellungsService _produktWiederherstellungsService;
        private readonly IMessageCollection _messageCollection;

        public ErgebnisLadenService(IPinkImportUtils pinkImportUtils, ProduktWiederherstellungsService produktWiederherstellungsService, IMessageCollection messageCollection)
        {
            _pinkImportUtils = pinkImportUtils;
            _produktWiederherstellungsService = produktWiederherstellungsService;
            _messageCollection = messageCollection;
        }

        /// <summary>
        /// Returns null when the archive holds no result or when loading fails; a failure only adds
        /// a warning and never throws.
        /// </summary>
        public ErgebnisModell LadeErgebnisModell(PinkArchiv archive, IGewerk gewerk)
        {
            try
            {
                var optionsModelOption = _pinkImportUtils.LoadModel<ErgebnisModell>(gewerk + "Ergebnis", archive, "ErgebnisModel");
                if (optionsModelOption.IsSome)
                {
                    var ergebnisModell = optionsModelOption.Value;

                    // Replaying runs inside a logging block named after the trade, so the restored
                    // messages are grouped together.
                    using (_messageCollection.CreateLoggingBlock(gewerk + nameof(LadeErgebnisModell), true))
                    {
                        OnDeserialize(ergebnisModell);
                        return ergebnisModell;
                    }
                }
            }
            catch (Exception)
            {
                var details = string.Empty;
                _messageCollection.Add(DitaText.ErgebnisKonnteNichtGeladenWerden(details), MessageLevel.Warning);
            }

            return null;
        }

        /// <summary>
        /// Re-adds the stored messages to the current collection, then restores fixed products on
        /// the stored components.
        /// </summary>
        private void OnDeserialize(ErgebnisModell ergebnisModell)
        {
            foreach (var message in ergebnisModell.Messages)
            {
                // The block id is saved before Add and written back afterwards, so that Add cannot
                // leave a changed id on the stored message.
                string messageBlockId = null;

                var messageClass = message as Message;
                if (messageClass != null)
                {
                    // Hintergrund: Der LoggingBlock, in dem diese Nachrichten geladen werden, existiert
                    // im Moment des Ladens nicht. Wir müssen also die Nachrichten direkt im MessageCollection sammeln.
                    // Wenn der MessageBlockId erhalten würde (was die Logik hier im Moment impliziert), würden die Nachrichten
                    // im MessageCollection als Zeilen im Root hinzugefügt. Was dazu führt das die "schönen" Logging-Blöcke auf 2 Ebenen aufgeteilt
                    // und nicht mehr eindeutig zugeordnbar dargestellt werden.
                    // Historisch gesehen, würde diese Zuordnung gar nicht beachtet werden; der Code war also schon vorhanden,
                    // aber hatte keine "richtige" Wirkung.
                    messageBlockId = messageClass.MessageBlockId;
                }
                
                _messageCollection.Add(message);

                if (messageClass != null)
                {
                    messageClass.MessageBlockId = messageBlockId;
                }
            }

            // The design result takes precedence; the network model is only used when no design
            // result is present.
            IBauteilMitDatanormLink[] bauteilMitFixemProdukt = null;
            if (ergebnisModell.AuslegungsErgebnis != null)
            {
                bauteilMitFixemProdukt = ergebnisModell.AuslegungsErgebnis.Bauteile.OfType<IBauteilMitDatanormLink>().ToArray();
            }
            else if (ergebnisModell.NetzwerkModell != null)
            {
                // Cast throws if a component implements IBauteilMitFixemProdukt but not
                // IBauteilMitDatanormLink; the surrounding catch turns that into the load warning.
                bauteilMitFixemProdukt = ergebnisModell.NetzwerkModell.Bauteile.OfType<IBauteilMitFixemProdukt>().Cast<IBauteilMitDatanormLink>().ToArray();
            }

            if (bauteilMitFixemProdukt != null)
            {
                _produktWiederherstellungsService.SetzeProdukte(bauteilMitFixemProdukt);
            }
        }
    }
}
