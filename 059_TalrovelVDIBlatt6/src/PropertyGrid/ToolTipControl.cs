/*
 * A strip that shows one line of text in a read-only, borderless text box docked at its bottom.
 */
using System.Windows.Forms;



namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  public partial class ToolTipControl : UserControl
  {
    public ToolTipControl()
    {
      InitializeComponent();
    }
    public string Text

    {

      get { return textBox.Text; }

      set { textBox.Text = value; }
    }
  }
}
