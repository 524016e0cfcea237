/*
 * Lists the CAD figures currently selected in a VectorDraw document as objects for the property
 * editor. Activation seeds the list from the document's selected handles and subscribes to
 * selection change events, and each event resolves the handles to figures again. For any other
 * document type no VectorDraw document is kept and the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Talrovel.Common.ViewModels;
using Talrovel.Core.CadApi;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.VectorDrawProvider.ExtensionMethods;
using Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;
using VectorDraw.Professional.vdObjects;

namespace Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection
{
  public class CadPropertyEditorViewModel : ViewModelWithModel, IViewModelActivationHandler
  {
    #region private fields

    private readonly IActiveDocumentEventAggregator _activeDocumentEventAggregator;
    private readonly ICadDocument _cadDocument;
    private readonly vdDocument _vectorDrawDocument;
    /// <summary>
    /// Guards against subscribing twice; cleared on deactivation.
    /// </summary>
    private bool _areEventHandlersRegistered;
    #endregion
    #region public properties

    private IEnumerable<object> _selectedObjects = Enumerable.Empty<object>();

    public IEnumerable<object> SelectedObjects
    {
      get
      {
        return _selectedObjects;
      }
      set
      {
        // Reference comparison only; SetSelectedObjects always builds a new list, so each call
        // from there raises all three notifications.
        if (_selectedObjects == value)
        {
          return;
        }

        _selectedObjects = value;
        OnPropertyChanged("SelectedObjects");
        // Count and visibility derive from SelectedObjects, so they are raised with it.
        OnPropertyChanged("SelectedObjectCount");
        OnPropertyChanged("IsNoBauteilSelectedControlVisible");
      }
    }

    /// <summary>
    /// Enumerates the sequence on every read.
    /// </summary>
    public int SelectedObjectCount { get { return SelectedObjects.Count(); } }

    public Visibility IsNoBauteilSelectedControlVisible
    {
      get
      {
        // Hidden rather than Collapsed keeps the placeholder's layout space while figures are
        // selected.
        return SelectedObjects.Any() ? Visibility.Hidden : Visibility.Visible;
      }
    }
    #endregion
    #region constructor

    public CadPropertyEditorViewModel(IActiveDocumentEventAggregator activeDocumentEventAggregator, ICadDocument cadDocument)
    {
      _activeDocumentEventAggregator = activeDocumentEventAggregator;
      _cadDocument = cadDocument;
      // Only a VectorDrawDocument exposes the underlying vdDocument; otherwise the field stays
      // null and SetSelectedObjects does nothing.
      var vectorDrawDocument = cadDocument as VectorDrawDocument;
      if (vectorDrawDocument == null)
      {
        return;
      }
      _vectorDrawDocument = vectorDrawDocument.vdDocument;
    }
    #endregion

    #region public methods

    public void RegenerateDrawing()
    {
      _cadDocument.Regenerate();
    }
    #endregion

    #region private methods

    private void CadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
    {
      SetSelectedObjects(selectionChangedEvent.SelectedObjectIds);
    }

    private void SetSelectedObjects(IEnumerable<string> selectedObjectIds)
    {
      if (_vectorDrawDocument == null)
      {
        return;
      }
      // Handles that do not resolve to a figure are dropped: three ids with one unknown give a
      // count of 2.
      SelectedObjects =
          selectedObjectIds
          .Select(handle => _vectorDrawDocument.TryGetFigure<VectorDraw.Professional.vdPrimaries.vdFigure>(handle))
          .Where(figure => figure != null)
          .ToList();
    }
    #endregion
    #region ViewModel Messaging

    public void OnActivateViewModel()
    {
      if (_areEventHandlersRegistered)
      {
        return;
      }
      // The current selection is loaded before subscribing so the list is filled without waiting
      // for the next event.
      var bauteileToSelect = _cadDocument.GetSelectedHandles();
      SetSelectedObjects(bauteileToSelect);
      _activeDocumentEventAggregator.SubscribeForActiveDocument<SelectionChangedEvent>(CadSelectionChanged);
      _areEventHandlersRegistered = true;
    }

    public void OnDeactivateViewModel()
    {
      if (!_areEventHandlersRegistered)
      {
        return;
      }
      _areEventHandlersRegistered = false;
      _activeDocumentEventAggregator.Unsubscribe<SelectionChangedEvent>(CadSelectionChanged);
    }
    #endregion
  }
}
