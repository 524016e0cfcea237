/*
 * Declares a right-docked ToolView for the "TrinkwasserBerechnenPerspective" perspective that
 * shares its view model type with the other right-docked views.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class TemperaturVerlaufTeilstreckenBeiStagnationToolView : ToolView
    {
        public TemperaturVerlaufTeilstreckenBeiStagnationToolView() : base(ViewDockingLocation.Right, true)
        {
            InitializeComponent();
            // DruckUndTemperaturVerlaufToolViewViewModel also backs DruckVerlaufToolView and
            // TemperaturUndZapfprofilToolView, so any change to that type reaches all three views.
            SetViewModelType(typeof (DruckUndTemperaturVerlaufToolViewViewModel));
        }

     

    }
}
