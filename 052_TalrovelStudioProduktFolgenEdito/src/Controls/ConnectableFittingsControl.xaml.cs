using System.Windows.Controls;

namespace Talrovel.Studio.ProduktFolgenEditor.Controls
{
  /// <summary>
  /// Marks the articles of the selected product sequence that can be connected to the selected
  /// article (ShowConnectableFittingsCommand of the editor's view model).
  /// </summary>
  public partial class ConnectableFittingsControl : UserControl
  {
    public ConnectableFittingsControl()
    {
      InitializeComponent();
    }
  }
}
