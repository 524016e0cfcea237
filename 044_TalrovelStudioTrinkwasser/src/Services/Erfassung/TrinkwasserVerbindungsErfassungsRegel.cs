/*
 * Capture rule that links the drinking-water network across media at connector symbols. On
 * execution it collects every RohrnetzBaseEntity on the trade's capture layers whose SymbolId is
 * "CONNECTOR". It maps each connector's first connection point into 3D model coordinates and asks
 * the network to connect nodes of four medium pairs at that spot.
 */
using System;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Services;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.Layermodel;
using Talrovel.Core.Hydraulic.Model.Erfassung;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Erfassung.Contracts;
using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;

namespace Talrovel.Studio.Trinkwasser.Services.Erfassung
{
	public class TrinkwasserVerbindungsErfassungsRegel : ServiceRule, IRohrnetzErfassungsRegel
	{
		private readonly ICadDocument _cadDocument;
		private readonly Func<IZeichnungsKoordinatenTransformation> _zeichnungsKoordinatenFactory;
		private readonly IProgressIndicator _progressIndicator;

		public TrinkwasserVerbindungsErfassungsRegel(ICadDocument cadDocument, Func<IZeichnungsKoordinatenTransformation> zeichnungsKoordinatenFactory,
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
			_progressIndicator.StartWork("Layerverbinder erfassen...");
			var entityRepository = _cadDocument.GetEntityRepository();
			var rohrnetzKoordinatenTransformation = _zeichnungsKoordinatenFactory();
			// The matches are materialised into an array before any connection is made, so the
			// query runs once regardless of later network changes.
			var alleVerbindungsKnoten = entityRepository.GetEntities(null, TrinkwasserGewerk.Gewerk.ZuErfassendeLayer.ToArray())
				.OfType<RohrnetzBaseEntity>().Where(e => e.SymbolId == "CONNECTOR").ToArray();
			foreach (var verbindungsKnoten in alleVerbindungsKnoten)
			{
				// Only the first connection point is used, so each connector needs at least one
				// connection. First() throws on an empty sequence.
				var verbindungspunkt =
					rohrnetzKoordinatenTransformation.To3dModel(verbindungsKnoten.Connections.First().VerbindungsPunkt).AsPoint3D();
				// Four pairings are tried at the same point. One connector can therefore join hot
				// water with circulation, cold water with non-potable water, and heating with both
				// hot water and circulation.
				network.TryConnectMediaNodesAtPosition(verbindungspunkt, Medium.Trinkwarmwasser, Medium.Zirkulation);
				network.TryConnectMediaNodesAtPosition(verbindungspunkt, Medium.Kaltwasser, Medium.Nichttrinkwasser);
				network.TryConnectMediaNodesAtPosition(verbindungspunkt, Medium.Trinkwarmwasser, Medium.Heizung);
				network.TryConnectMediaNodesAtPosition(verbindungspunkt, Medium.Heizung, Medium.Zirkulation);
			}
		}
	}
}
