/*
 * Capture rule that gives the connections of each single-chamber distributor in a network one
 * common medium. Execute walks every EinKammernVerteiler in the target network and passes it to
 * the correction step. That step takes the first known medium among the connections that have a
 * node, falling back to Wasser. It assigns that medium to connections whose node medium is
 * Unbekannt and updates the node through the network. A connection with a different, known medium
 * stops the rule with InvalidBauteilException.
 */
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Verteiler;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Services;

namespace Talrovel.Studio.Heizung.Services;

public class EinkammerVerteilerErfassungsRegel : ServiceRule, IRohrnetzErfassungsRegel {
    public EinkammerVerteilerErfassungsRegel() : base("Einkammer-Verteiler-Erfassung", "Überprüft die Erfassung von Einkammern-Verteilern") {
        Priority = 20;
    }

    public void Execute(IMutablePipeNetwork targetNetwork, IGewerk gewerk, LogicalLayer activeLayer) {
        foreach (var einkammernVerteiler in targetNetwork.Bauteile.OfType<EinKammernVerteiler>()) {
            KorrigiereEinkammernVerteilerMediumAnschlüsse(einkammernVerteiler, targetNetwork);
        }
    }

    private void KorrigiereEinkammernVerteilerMediumAnschlüsse(EinKammernVerteiler einkammernVerteiler, IMutablePipeNetwork targetNetwork) {
        // Connections without a node are dropped here, so they are neither checked nor changed.
        var anschlüsse = einkammernVerteiler.Anschlüsse.Where(a => a.Node is not null).ToArray();

        if (!anschlüsse.Any()) {
            return;
        }

        // Example: node media Unbekannt, X, Unbekannt give X, and both other connections are set
        // to X; if every node is Unbekannt, Wasser is used.
        var medium = anschlüsse.FirstOrDefault(a => a.Node.Medium != Medium.Unbekannt)?.Node.Medium ?? Medium.Wasser;

        foreach (var anschluss in anschlüsse) {
            if (anschluss.Node.Medium != medium) {
                if (anschluss.Node.Medium != Medium.Unbekannt) { //Wenn ein Anschluss aber bekanntermaßen vom falschen Medium beschickt wird ist das eine Fehlererfassung
                    throw new InvalidBauteilException(einkammernVerteiler, DitaText.EinkammernVerteilerHatKeinEindeutigesMedium());
                }
                // The connection's own medium is set first and then passed on to the node through
                // the network's ChangeMediumOfNode.
                anschluss.Medium = medium;
                if (anschluss.Node is not null) {
                    targetNetwork.ChangeMediumOfNode(anschluss.Node, anschluss.Medium);
                }
            }
        }
    }
}
