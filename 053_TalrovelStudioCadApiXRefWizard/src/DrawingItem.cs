/*
 * Describes one drawing picked for import: its file path, display name, whether it opened, its
 * extents, its insert position and its assigned floor. Only the Floor setter raises change
 * notifications, so WPF bindings refresh the values that depend on the floor. The other properties
 * are auto-properties and notify nothing.
 */
using System.ComponentModel;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Teigha.Geometry;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    public class DrawingItem : INotifyPropertyChanged
    {
        #region Private Fields

        private FloorItem _floor;

        #endregion

        #region Public Properties

        public string FileName { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public Point3d InsertPosition { get; set; }

        /// <summary>
        /// Reading this while Floor is still null throws a NullReferenceException, so a floor must
        /// be assigned before the label is shown.
        /// </summary>
        public string FloorLabel => Floor.FloorLabel;

        public FloorItem Floor
        {
            get => _floor;
            set
            {
                _floor = value;
                NotifyPropertyChanged("FloorNumber");
                NotifyPropertyChanged("PositionLabel");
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
