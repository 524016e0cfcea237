/*
 * Declares a plain ToolView that asks its base for right-side docking and is tied to the
 * "TrinkwasserBerechnenPerspective" perspective id.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Trinkwasser.ViewModels.Diagramme;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class DruckVerlaufToolView : ToolView
    {
        /// <summary>
        /// The second base argument, true, is also passed by the two other right-docked views in
        /// this folder.
        /// </summary>
        public DruckVerlaufToolView() : base(ViewDockingLocation.Right, true)
        {
            InitializeComponent();
            // Sets the shared view model type after the XAML markup has been loaded by
            // InitializeComponent.
            SetViewModelType(typeof (DruckUndTemperaturVerlaufToolViewViewModel));
        }

     

    }
}
