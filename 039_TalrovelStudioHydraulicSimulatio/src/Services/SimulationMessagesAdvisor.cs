/*
 * Turns Trinkwasser design data into advisory messages in an IMessageCollection supplied at
 * construction. Each public method walks its input once and adds at most one message per item. The
 * methods append to the collection and never remove anything from it. Each message wraps a domain
 * exception that carries the affected element and a DitaText, and MessageFactory builds the
 * message from it. Calls are independent of each other, so their order only sets the order of the
 * messages in the collection.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Exceptions;

namespace Talrovel.Studio.Hydraulic.Simulation.Services
{
    public class SimulationMessagesAdvisor
    {
        private readonly IMessageCollection _messageCollection;

        public SimulationMessagesAdvisor(IMessageCollection messageCollection)
        {
            _messageCollection = messageCollection;
        }

        /// <summary>
        /// Adds one message for each Druckstufe that has at least one spülrelevant consumer on its
        /// Fließwege. A Druckstufe without any adds nothing. The Druckstufe number is passed into
        /// the text.
        /// </summary>
        public void AddZuSimulierendeSpülAnlagenMessages(IEnumerable<IDruckstufe> druckstufen)
        {
            foreach (var druckstufe in druckstufen)
            {
                if (GetSpülrelevanteVerbraucher(druckstufe).Any())
                {
                    var exception = new SimuliereSpülRelevanteVerbraucherInDruckstufeException(druckstufe, druckstufe.StartBauteil, DitaText.Spueltechnik_SpuelrelevanteVerbraucherEingeplant_SimulationVerwenden(druckstufe.Nummer.ToString()));
                    var message = MessageFactory.CreateMessage(exception);
                    _messageCollection.Add(message);
                }
            }
        }

        /// <summary>
        /// Gathers IVerbraucher from every Teilstrecke of every Fließweg and keeps those marked
        /// IstSpülrelevant. Distinct makes a consumer reached through more than one Fließweg count
        /// once.
        /// </summary>
        private IVerbraucher[] GetSpülrelevanteVerbraucher(IDruckstufe druckstufe)
        {
            return druckstufe.Fließwege.SelectMany(fs => fs.Teilstrecken).SelectMany(ts => ts.Bauteile.OfType<IVerbraucher>()).Where(v => v.Merkmale.IstSpülrelevant).Distinct().ToArray();
        }

        /// <summary>
        /// Adds exactly one message per circulation system, tied to its WärmeErzeuger, so an empty
        /// input adds nothing.
        /// </summary>
        public void AddZuSimulierendeZirkulationsAnlagenMessages(IEnumerable<ITrinkwasserZirkulationsAnlage> zirkulationsAnlagen)
        {
            foreach (var zirkulationsAnlage in zirkulationsAnlagen)
            {
                IThermischeEnergieErzeugerMitZirkulation wärmeerzeuger = zirkulationsAnlage.WärmeErzeuger;

                // A system is split on its ZirkulationsKreise. If any of them contains an
                // AutomatischesRegulierVentil, it gets the thermal text at Information level.
                // Otherwise it gets the static text at Warning level.
                IMessage message = zirkulationsAnlage.ZirkulationsKreise.Any(fl => fl.Bauteile.OfType<AutomatischesRegulierVentil>().Any())
                  ? MessageFactory.CreateMessage(new TrinkwasserBauteileHygieneException(wärmeerzeuger, DitaText.TW_Simualtionspflicht_thermisch(wärmeerzeuger.BauteilId)), MessageLevel.Information)
                  : MessageFactory.CreateMessage(new TrinkwasserBauteileHygieneException(wärmeerzeuger, DitaText.TW_Simualtionspflicht_statisch(wärmeerzeuger.BauteilId)), MessageLevel.Warning);

                _messageCollection.Add(message);
            }
        }
    }
}
