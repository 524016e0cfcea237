/*
 * Converts the chart point nearest the trackball into an hours:minutes text and writes it to the
 * Zeit property of the stagnation temperature view model, so a bound time display follows the
 * cursor.
 */
using System;
using System.Windows.Controls;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Studio.Trinkwasser.ViewModels.Diagramme;
using Telerik.Windows.Controls.ChartView;

namespace Talrovel.Studio.Trinkwasser.Views.Controls.Diagramme
{
    /// <summary>
    /// Interaktionslogik für TeilstreckenBeiStagnationTemperaturVerlaufControl.xaml
    /// </summary>
    public partial class TeilstreckenBeiStagnationTemperaturVerlaufControl:  UserControl
    {
        public TeilstreckenBeiStagnationTemperaturVerlaufControl()
        {
            InitializeComponent();
        }

        private void ChartTrackBallBehaviorOnTrackInfoUpdated(object sender, TrackBallInfoEventArgs e)
        {
            if (e.Context.ClosestDataPoint == null)
            {
                return;
            }

            // Only points backed by a DataPointHelper carry the hour value; any other point leaves
            // Zeit unchanged.
            if (!(e.Context.ClosestDataPoint.DataPoint.DataItem is DataPointHelper item))
            {
                return;
            }

            // XValue is read as hours, so 2.5 gives 2 h 30 min and the text "2:30"; Hours drops
            // whole days, so 26.25 yields "2:15".
            TimeSpan timeSpan = TimeSpan.FromHours(item.XValue);

            if (this.DataContext is TemperaturVerlaufTeilstreckenBeiStagnationViewModel myContext)
            {
                myContext.Zeit = timeSpan.Hours + ":" + timeSpan.Minutes.ToString("00");
            }
        }
    }
}
