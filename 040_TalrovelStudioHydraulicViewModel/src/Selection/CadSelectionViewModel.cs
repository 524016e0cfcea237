/*
 * Holds the CAD object handles selected in the drawing and reports changes through
 * PropertyChanged. It also raises a flag that stays set until outside code clears it. Subclasses
 * can override the empty hooks for Gewerk activation and deactivation.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.ViewModels.Selection
{
  public abstract class CadSelectionViewModel : INotifyPropertyChanged
  {
    private IEnumerable<string> _selectedHandles = Enumerable.Empty<string>();

    protected CadSelectionViewModel()
    {
    }

    public IEnumerable<string> SelectedHandles
    {
      get
      {
        return _selectedHandles;
      }
      set
      {
        // Compares element by element, so a new sequence with the same handles in the same order
        // triggers neither a notification nor the flag.
        if (_selectedHandles.SequenceEqual(value))
        {
          return;
        }
        _selectedHandles = value;
        OnPropertyChanged();
        // The flag is set after the notification, so handlers running during PropertyChanged still
        // see the old flag value. Nothing here resets it to false.
        IstSelektionGeändertWorden = true;
      }
    }

    public bool IstSelektionGeändertWorden { get; set; }

    public void OnCadSelectionChanged(SelectionChangedEvent selectionChangedEvent)
    {
      // ToArray stores a copy, which keeps the stored selection separate from the event's
      // sequence.
      SelectedHandles = selectionChangedEvent.SelectedObjectIds.ToArray();
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public virtual void OnActivateGewerkViewModel()
    {
    }

    public virtual void OnDeactivateGewerkViewModel()
    {
    }
  }
}
