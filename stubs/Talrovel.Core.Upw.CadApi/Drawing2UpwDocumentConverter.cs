// Stand-in for the maker's Talrovel.Core.Upw.CadApi (outside code): turns a drawing's pipe-network objects into a UPW document.
using System.Linq;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;

namespace Talrovel.Core.Upw.CadApi
{
	public static partial class Drawing2UpwDocumentConverter
	{
		/// <summary>One component per pipe-network object on the trade's layers, its connection points as drawn.</summary>
		public static UpwDocument ToUpwDocument(IDrawing drawing, GewerkId gewerk)
		{
			var layerIds = LogicalLayers.Instance.GetGewerkSpecificLayers(gewerk).Select(l => l.CadLayerID).ToArray();
			var components = drawing.GetEntityRepository().GetEntities(null, layerIds).OfType<RohrnetzBaseEntity>()
				.Select(e => new UpwComponent(e.Handle, e.SymbolId, UpwMedium.None,
					e.Connections.Select(c => new UpwConnection(c.ConnectionName, new UpwPosition(c.VerbindungsPunkt.X, c.VerbindungsPunkt.Y, c.VerbindungsPunkt.Z))).ToArray(),
					e.GetCadObject().EntityData.GetBinaryByteArray()))
				.ToList();
			return new UpwDocument(components);
		}
	}
}
