/*
 * Replaces each pipe network node where exactly four connections meet with a generated
 * AbwasserKreuzstück, then has every Kreuzstück in the network determine its branches. Execute
 * first calls GeneriereKreuzstücke and only afterwards BestimmeKreuzstückAbzweige, so branch
 * detection sees the rebuilt set. Generation removes stale generated Kreuzstücke, inserts new ones
 * at four-way nodes, and finally asks the network to delete unused nodes.
 */
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Services.Rohrnetz;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;

namespace Talrovel.Studio.Abwasser.Services.Erfassung
{
    public class AbwasserKreuzstückErfassungsRegel : ServiceRule, IRohrnetzErfassungsRegel
    {
        private readonly IProgressIndicator _progressIndicator;

        public AbwasserKreuzstückErfassungsRegel(IProgressIndicator progressIndicator)
            : base("Kreuzstücke erfassen", "Erfasst Kreuzstücke")
        {
            _progressIndicator = progressIndicator;
            Priority = 30;
        }

        public void Execute(IMutablePipeNetwork network, IGewerk gewerk, LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("Kreuzstücke erfassen...", 0);
            GeneriereKreuzstücke(network);
            BestimmeKreuzstückAbzweige(network);
        }

        internal void GeneriereKreuzstücke(IMutablePipeNetwork network)
        {
            // Stale generated Kreuzstücke are removed before new ones are created, so a Kreuzstück
            // whose connected-component count has changed is not kept alongside a new one.
            LöscheNichtMehrBenötigteKreuzstücke(network);
            ErzeugeFehlendeKreuzstücke(network);
            network.DeleteUnusedNodes();
        }

        private void BestimmeKreuzstückAbzweige(IPipeNetwork network)
        {
            var abzweigungen = network.Bauteile.OfType<AbwasserKreuzstück>();
            foreach (var abwasserKreuzstück in abzweigungen)
            {
                abwasserKreuzstück.BestimmeAbzweige();
            }
        }

        private void ErzeugeFehlendeKreuzstücke(IMutablePipeNetwork network)
        {
            // ToArray fixes the list of four-way nodes before the loop changes connections and
            // adds new nodes to the network.
            var kreuzstückUmgebenden = network.Nodes.Where(node => node.Anschlüsse.Count() == 4).ToArray();

            foreach (var knoten in kreuzstückUmgebenden)
            {
                // The connections are copied because Disconnect changes knoten.Anschlüsse while
                // the loop still needs all four.
                var nachbarAnschlüsse = knoten.Anschlüsse.ToArray();

                foreach (var anschluss in nachbarAnschlüsse)
                {
                    anschluss.Disconnect();
                }

                var neuesKreuzstück = new AbwasserKreuzstück
                {
                    ObjectId = "kzst-" + string.Join("-", nachbarAnschlüsse.Select(a=>a.Einbauteil.HauptBauteil.ObjectId)),
                    IstGeneriertesBauteil = true,
                };

                // The Kreuzstück gets four fresh nodes named after the old node, e.g. node "N7"
                // yields "N7_1" to "N7_4".
                network
                    .AddObject(neuesKreuzstück, new[]
                               {
                                   knoten.NodeId + "_1",
                                   knoten.NodeId + "_2",
                                   knoten.NodeId + "_3",
                                   knoten.NodeId + "_4"
                               });

                foreach (var anschluss in neuesKreuzstück.Anschlüsse)
                {
                    // Every new node takes the old node's position, so the Kreuzstück sits where
                    // the four pipes met.
                    anschluss.Node.Position = knoten.Position;
                    anschluss.Node.Medium = Medium.Abwasser;
                }

                var zweige = neuesKreuzstück.Einbauteile.ToArray();

                // i pairs the i-th former neighbour connection with the i-th Kreuzstück connection
                // and the i-th branch, so both must expose at least four entries in matching
                // order.
                int i = 0;
                foreach (var anschluss in nachbarAnschlüsse)
                {
                    anschluss.ConnectTo(neuesKreuzstück.Anschlüsse[i].Node);
                    // Each branch takes the medium of the pipe connected to it, overriding the
                    // Abwasser set on the node above.
                    zweige[i].Medium = anschluss.Medium;
                    i++;
                }
            }
        }

        private void LöscheNichtMehrBenötigteKreuzstücke(IMutablePipeNetwork network)
        {
            // Only generated Kreuzstücke are removed, and only those no longer attached to exactly
            // four components.
            var zuLöschendeKreuzstücke = network.Bauteile
                                                .OfType<AbwasserKreuzstück>()
                                                .Where(bauteil => bauteil.IstGeneriertesBauteil
                                                                  && bauteil.AngeschlosseneBauteile.Count()!=4)
                                                .ToArray();

            foreach (var kreuzstück in zuLöschendeKreuzstücke)
            {
                network.RemoveBauteil(kreuzstück);
            }
        }
    }
}
