/*
 * Joins pipe network nodes of different media at each CONNECTOR symbol found on the layers the
 * wastewater Gewerk captures. It reads entities from the current CAD document's repository and
 * keeps RohrnetzBaseEntity objects whose SymbolId is "CONNECTOR". Each connector's first
 * connection point is converted into 3D model coordinates. Four media pairings are then tried at
 * that point.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;

namespace Talrovel.Studio.Abwasser.Services.Erfassung
{
    public class AbwasserVerbindungsErfassungsRegel : ServiceRule, IRohrnetzErfassungsRegel
    {
        private readonly ICadDocument _cadDocument;
        private readonly Func<IZeichnungsKoordinatenTransformation> _zeichnungsKoordinatenFactory;
        private readonly IProgressIndicator _progressIndicator;

        public AbwasserVerbindungsErfassungsRegel(ICadDocument cadDocument, 
                                                  Func<IZeichnungsKoordinatenTransformation> zeichnungsKoordinatenFactory,
                                                  IProgressIndicator progressIndicator)
            : base("Verbindungserfassung", "Verbindet unterschiedliche Layer miteinander.")
        {
            _cadDocument = cadDocument;
            _zeichnungsKoordinatenFactory = zeichnungsKoordinatenFactory;
            _progressIndicator = progressIndicator;
            Priority = 20;
        }

        public void Execute(IMutablePipeNetwork network, IGewerk gewerk, LogicalLayer activeLayer)
        {
            _progressIndicator.StartWork("Layerverbinder erfassen...", 0);

            var repository = _cadDocument.GetEntityRepository();
            // The factory is called once per Execute, so all connectors share one transformation.
            var koordinatenTransformation = _zeichnungsKoordinatenFactory();

            var connectors = repository.GetEntities(null, AbwasserGewerk.Gewerk.ZuErfassendeLayer.ToArray())
                                       .OfType<Core.EntityModel.Pipework.Entities.RohrnetzBaseEntity>()
                                       .Where(e => e.SymbolId == "CONNECTOR").ToArray();

            foreach (var connector in connectors)
            {

                // First() throws InvalidOperationException for a connector with no connections,
                // which aborts the whole loop.
                Point3D position = koordinatenTransformation
                    .To3dModel(connector.Connections.First()
                                        .VerbindungsPunkt)
                    .AsPoint3D();


                // Mischwasser and Regenwasser are each tried against Schmutzwasser and Einleitung.
                // No other combinations, such as Mischwasser with Regenwasser, are attempted here.
                network.TryConnectMediaNodesAtPosition(position, Medium.Mischwasser, Medium.Schmutzwasser);
                network.TryConnectMediaNodesAtPosition(position, Medium.Mischwasser, Medium.Einleitung);
                network.TryConnectMediaNodesAtPosition(position, Medium.Regenwasser, Medium.Schmutzwasser);
                network.TryConnectMediaNodesAtPosition(position, Medium.Regenwasser, Medium.Einleitung);
            }
        }
    }
}
