/*
 * Caches the bounding box of the pipe-network entities on the active trade's capture layers and
 * returns it from GetBoundingBox. Any object modified or erased in the document clears the cache.
 * A change of the controller's active trade also forces a new computation. The document
 * subscriptions are removed once the drawing closes, so the handlers stop clearing a cache for a
 * closed drawing.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services
{
  public class GewerkEntitiesBoundingBoxProvider : IActiveEntitiesBoundingBoxProvider
  {
    private readonly ICadDocument _cadDocument;
    private readonly IGewerkController _gewerkController;

    private BoundingBox _boundingBox;
    private Talrovel.Core.Hydraulic.Services.GewerkModel.IGewerk _gewerkVonBoundingBox;

    public GewerkEntitiesBoundingBoxProvider(ICadDocument cadDocument, IGewerkController gewerkController)
    {
      _cadDocument = cadDocument;
      _gewerkController = gewerkController;

      // Clearing is enough here; the next GetBoundingBox call computes the box again.
      EventHandler<CadApi.DrawingObjectEventArgs> cadDocumentChangeHandler = (o, args) => _boundingBox = null;
      _cadDocument.ObjectModified += cadDocumentChangeHandler;
      _cadDocument.ObjectErased += cadDocumentChangeHandler;
      // Declared as null first so the lambda can refer to itself and unsubscribe its own handler.
      EventHandler drawingClosedHandler = null;
      drawingClosedHandler = (sender, args) =>
      {
        _cadDocument.ObjectModified -= cadDocumentChangeHandler;
        _cadDocument.ObjectErased -= cadDocumentChangeHandler;
        _cadDocument.DrawingClosed -= drawingClosedHandler;
      };
      _cadDocument.DrawingClosed += drawingClosedHandler;
    }

    public BoundingBox GetBoundingBox()
    {
      // Compares by reference against the trade stored by the last computation; on the first call
      // that field is null, so the box is computed then.
      if (_gewerkVonBoundingBox != _gewerkController.AktivesGewerk)
      {
        _boundingBox = null;
      }

      return _boundingBox ?? (_boundingBox = BerechneBoundingBox());
    }

    private BoundingBox BerechneBoundingBox()
    {
      var rohrnetzEntityProvider = _cadDocument.GetEntityRepository();
      // Stored before the query so later calls compare against the trade this box was actually
      // built for.
      _gewerkVonBoundingBox = _gewerkController.AktivesGewerk;
      // Only RohrnetzBaseEntity instances count; other entities on the same layers do not widen
      // the box.
      var entities = rohrnetzEntityProvider.GetEntities(layers: _gewerkVonBoundingBox.ZuErfassendeLayer.ToArray()).OfType<Talrovel.Core.EntityModel.Pipework.Entities.RohrnetzBaseEntity>().Select(e => e.Handle);
      return _cadDocument.CreateHandleCollection(entities).GetGraphicObjects().GetBoundingBox();
    }
  }
}
