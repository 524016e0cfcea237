/*
 * Code-behind for the level arrangement view; its constructor calls InitializeComponent to build
 * the controls declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Common.WPF.Wizards;

namespace Talrovel.Studio.CadApi.XRefWizard.Views
{
    public partial class ArrangeLevelsView
    {
        #region Constructors

        public ArrangeLevelsView()
        {
            this.InitializeComponent();
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
