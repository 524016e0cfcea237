/*
 * Code-behind for the binding selection view; its constructor calls InitializeComponent to build
 * the controls declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Talrovel.Common.WPF.Wizards;

namespace Talrovel.Studio.CadApi.XRefWizard.Views
{
    public partial class SelectBindingView
    {
        #region Constructors

        public SelectBindingView()
        {
            this.InitializeComponent();
        }

        #endregion

        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }
    }
}
