/*
 * Bindable wrapper around one floor label string. Setting FloorLabel stores the value and raises
 * PropertyChanged under that name, so bound views update. The view model creates one instance for
 * each available floor.
 */
using System.ComponentModel;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    public class FloorItem : INotifyPropertyChanged
    {
        #region Private Fields

        private string _floorLabel;

        #endregion

        #region Public Properties

        public string FloorLabel
        {
            get => _floorLabel;
            set
            {
                _floorLabel = value;
                NotifyPropertyChanged("FloorLabel");
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion
    }
}
