/*
 * Zooms the CAD view to the main parts of the stored components. Execute turns their object ids
 * into a handle collection and zooms to it, together with the bounding box of the active entities,
 * then calls the base Execute.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using System.Linq;
using Talrovel.Core.CadApi;

namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	/// <summary>
	/// Has no exception mapping of its own and does not set DeletesMessage in its constructor.
	/// </summary>
	internal class ZoomBauteileQuickfix : BauteileQuickfix
	{
		private readonly ICadDocument _cadDocument;
		private readonly IActiveEntitiesBoundingBoxProvider _activeEntitiesBoundingBoxProvider;

		public ZoomBauteileQuickfix(ICadDocument cadDocument, IActiveEntitiesBoundingBoxProvider activeEntitiesBoundingBoxProvider) : base("Anzeigen", "Zeigt das Objekt", null)
		{
			_cadDocument = cadDocument;
			_activeEntitiesBoundingBoxProvider = activeEntitiesBoundingBoxProvider;
		}

		public override void Execute(object parameter)
		{
			// Only each component's main part is included, so a component adds one handle to the
			// collection.
			CadHandleCollection coll = _cadDocument.CreateHandleCollection(RohrnetzBauteile.Select(b => new CadHandle(b.HauptBauteil.ObjectId)));
			_cadDocument.ZoomHandles(coll, _activeEntitiesBoundingBoxProvider.GetBoundingBox());

			base.Execute(parameter);
		}
	}
}
