using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services
{
  /// <summary>
  /// Holds one trade's pipe network and its capture status. The status decides whether capture
  /// rules run again or the cached network is returned.
  /// </summary>
  public class NetzwerkErfassungsController : INetzwerkErfassungsController, INotifyPropertyChanged
  {
    private NetzwerkErfassungsStatus _netzwerkErfassungsStatus;
    private readonly IGewerkAndDocumentEventAggregator _gewerkAndDocumentEventAggregator;
    private readonly ICadEntityDataMerkmaleController _cadEntityDataMerkmaleController;
    private readonly CadApi.DocumentHandling.ICadDocument _cadDocument;
    private readonly Func<Contracts.IRohrnetzErfassungsService> _rohrnetzErfassungsServiceFactory;
    private IMutablePipeNetwork _rohrNetzwerk;

    public IGewerk Gewerk { get; }

    public override string ToString()
    {
      return $"{Gewerk?.ToString()}-NetzwerkErfassungsController";
    }

    public IMutablePipeNetwork Netzwerk
    {
      get
      {
        return _rohrNetzwerk;
      }

      set
      {
        // Assigning the same instance does nothing, so the handler is never attached twice.
        if (_rohrNetzwerk == value)
          return;

        // Detach from the old network first, so part changes in a replaced network are no longer
        // forwarded.
        if (_rohrNetzwerk != null)
          UnregisterListenerFürBauteilPropertyChanged();

        _rohrNetzwerk = value;
        RegisterListenerFürBauteilPropertyChanged();
      }
    }

    public void ClearNetwork()
    {
      // Resetting to NichtBereit makes the next GetNetzwerkMitErfasstenBauteilen run the capture
      // rules on the emptied network.
      Netzwerk.Clear();
      NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.NichtBereit;
    }

    #region IPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    internal void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion IPropertyChanged

    #region BauteilPropertyChanged

    private void RegisterListenerFürBauteilPropertyChanged()
    {
      Netzwerk.BauteilPropertyChanged += OnBauteilPropertyChanged;
    }

    private void UnregisterListenerFürBauteilPropertyChanged()
    {
      Netzwerk.BauteilPropertyChanged -= OnBauteilPropertyChanged;
    }

    private void OnBauteilPropertyChanged(object sender, NetworkEventArgs args)
    {
      _gewerkAndDocumentEventAggregator.Publish(new BauteilOderTeilstreckenPropertyChangedEvent { Bauteil = args.RohrnetzBauteil });
    }

    #endregion BauteilPropertyChanged

    public NetzwerkErfassungsController(IGewerk gewerk,
                                        Func<Contracts.IRohrnetzErfassungsService> rohrnetzErfassungsServiceFactory,
                                        IGlobalEventAggregator globalEventAggregator,
                                        IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
                                        ICadEntityDataMerkmaleController cadEntityDataMerkmaleController,
                                        CadApi.DocumentHandling.ICadDocument cadDocument)
    {
      Gewerk = gewerk;
      // The network is flagged as coming from a schematic only when the drawing type is
      // Strangschema.
      Netzwerk = new PipeNetworkBase { IsNetworkSourceSchematicDrawing = cadDocument.DrawingInfo.DrawingType == Talrovel.Core.CadApi.DrawingInfos.DrawingType.Strangschema };
      _rohrnetzErfassungsServiceFactory = rohrnetzErfassungsServiceFactory;
      _gewerkAndDocumentEventAggregator = gewerkAndDocumentEventAggregator;
      _cadEntityDataMerkmaleController = cadEntityDataMerkmaleController;
      _cadDocument = cadDocument;

      globalEventAggregator.Subscribe<CadEntityMerkmaleChangedEvent>(OnCadEntityMerkmaleChangedEvent);
    }

    private void OnCadEntityMerkmaleChangedEvent(CadEntityMerkmaleChangedEvent e)
    {
      if(e.Gewerk.Equals(Gewerk))
        return;

      // Parts are matched by handle string; two parts with the same handle make SingleOrDefault
      // throw.
      var bauteil = Netzwerk.Bauteile.SingleOrDefault(b => b.ObjectId == e.CadGraphicObject.Handle.ToString());

      if(bauteil != null)
      {
        _cadEntityDataMerkmaleController.UpdateBauteilMerkmaleFromCadEntityData(bauteil, e.CadGraphicObject);
      }
    }

    /// <summary>
    /// Diese Methode wird aufgerufen, sobald es eine neue und akzeptierte setEntitiesMarkedAsNetwork Nachricht gibt.
    /// </summary>
    public void AnfordernZeichnungsErfassung(string oldGewerkId = null)
    {
      // ETASK-2020-008112 Update beim Laden eines Dokuments (evtl. auch bei bearbeite der Daten), wenn aber nur ein Gewerk ein Update brauch kann die alte GewerkId als Filter genutzt werden um nur ein Update für ein Gewerk zu machen.

      if (oldGewerkId == "ALL")
      {
        // "ALL" resets every controller, whatever its trade.
        NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.NichtBereit;
        return;
      }
      // A given old id resets only the controller whose Gewerk.OldId names the same GewerkId (a layer's trade comes as
      // its GewerkId's name, "Heizung" for "HZ"); null resets this one unconditionally.
      if (oldGewerkId!=null && !Enum.Parse(typeof(Talrovel.Core.EntityModel.Pipework.GewerkModel.GewerkId), Gewerk.OldId, true).Equals(Enum.Parse(typeof(Talrovel.Core.EntityModel.Pipework.GewerkModel.GewerkId), oldGewerkId, true)))
      {
        return;   // nur weil ein Gewerk an einen bestimmten oldGewerk freigegeben wird, bedeutet dieses aber auch nicht das diese Änderung auch automatisch für alle passenden Gewerke gemacht werden muß muß !! Solange vom Taskverwalter diese Freigabe nicht an alle passenden Gewerke geht  
      }
      NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.NichtBereit;

    }

    #region INetzwerkErfassungsService Members

    /// <summary>
    /// Erfasst Rohrnetzwerk
    /// </summary>
    public IMutablePipeNetwork GetNetzwerkMitErfasstenBauteilen()
    {
      // Defekt blocks a new capture until something resets the status, for example
      // AnfordernZeichnungsErfassung or ClearNetwork. Until then every call fails at once.
      if (NetzwerkErfassungsStatus == NetzwerkErfassungsStatus.Defekt)
        throw new AuslegungAbgebrochenException("Seit dem letzten Aufruf der Erfassung hat sich nichts geändert. Bitte beheben Sie zunächst die beim Erfassen des Netzwerks gefundenen Fehler.");

      // In Erfasst the cached network is returned without running any rules.
      if (NetzwerkErfassungsStatus != NetzwerkErfassungsStatus.Erfasst)
      {
        try
        {
          // Gewerk.OldId must name a GewerkId member (case-insensitive); otherwise Enum.Parse
          // throws and the general catch sets Defekt.
          var gewerkId = (Talrovel.Core.EntityModel.Pipework.GewerkModel.GewerkId)Enum.Parse(typeof(Talrovel.Core.EntityModel.Pipework.GewerkModel.GewerkId), Gewerk.OldId, true);
          var activeLayer = Talrovel.Core.EntityModel.Pipework.Layermodel.LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(_cadDocument.Layers.ActiveLayer.LayerId, gewerkId);
          // Each capture uses a fresh service from the factory.
          _rohrnetzErfassungsServiceFactory().Execute(Netzwerk, Gewerk, activeLayer);
          // Reached only when Execute returned without throwing.
          NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.Erfasst;
        }
        catch (Talrovel.Common.Exceptions.InvalidUserOperationException)
        {
          throw; // InvalidUserOperationException terminiert i.d.R. den aktuellen Task und sollte dann auch im Statusaufruf landen, daher hier auch den NetzwerkErfassungsStatus nicht auf defekt setzen
        }
        catch (Exception)
        {
          // Any other failure marks the network Defekt before rethrowing.
          NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.Defekt;
          throw;
        }
      }

      return Netzwerk;
    }

    /// <summary>
    /// Liefert im Status "Erfasst" das letzte Netz zurück, ansonsten null
    /// </summary>
    public IMutablePipeNetwork TryGetZuletztErfasstesNetzwerk()
    {
      // Hier kein Zugriff auf das Cad, den es gibt Markups auf "seiner" Ebene aus der hier keine Änderungen hochgereicht werden
      switch (NetzwerkErfassungsStatus)
      {
        // NichtBereit and Defekt both yield null.
        case NetzwerkErfassungsStatus.Erfasst:
          return Netzwerk;
      }
      return null;
    }

    /// <summary>
    /// Ohne Erfassung Netzwerk bereit stellen. Die Änderungen sind über
    /// das Ereignis Netzwerk geändert zu melden.
    /// </summary>
    public IMutablePipeNetwork GetNetzwerkOhneErfassung()
    {
      return Netzwerk;
    }

    /// <summary>
    /// Überschreibt das aktuelle Netzwerk mit dem angegebenen.
    /// Dient dem Laden der Zeichnung. Sobald dieser Funktion aufgerufen wurde
    /// wird der Status auf erfasst gesetzt.
    /// </summary>
    public void UpdateNetzwerk(IMutablePipeNetwork geladenesNetzwerk)
    {
      // Goes through the property setter, so the listener moves to the loaded network.
      Netzwerk = geladenesNetzwerk;

      // The loaded network counts as captured; no rules run on it until the status changes.
      NetzwerkErfassungsStatus = NetzwerkErfassungsStatus.Erfasst;
    }

    public NetzwerkErfassungsStatus NetzwerkErfassungsStatus
    {
      get
      {
        return _netzwerkErfassungsStatus;
      }

      set
      {
        var oldValue = _netzwerkErfassungsStatus;
        // An unchanged status publishes no event and raises no PropertyChanged.
        if (oldValue == value)
          return;

        _netzwerkErfassungsStatus = value;
        // The trade event carries the old and new values and is published before PropertyChanged.
        _gewerkAndDocumentEventAggregator.Publish(new NetzwerkErfassungsStatusChangedEvent(Gewerk, oldValue, value));
        OnPropertyChanged();
      }
    }

    #endregion INetzwerkErfassungsService Members
  }
}
