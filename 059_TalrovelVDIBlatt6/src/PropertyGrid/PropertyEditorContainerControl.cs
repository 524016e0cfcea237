/*
 * A read-only text box with a button that edits an ElementAuswahlList property in a
 * CheckedlistboxForm dialog. The host sets PropertyDescriptor and Context before Value, because
 * the Value setter formats the text through the descriptor's converter. On OK the dialog's list
 * becomes Value and PropertyValueChanged fires; on Cancel nothing changes.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Talrovel.VDI_Blatt6.Properties;
#endregion Usings
namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  public partial class PropertyEditorContainerControl : UserControl
  {
    public PropertyEditorContainerControl()
    {
      InitializeComponent();
    }
    public ITypeDescriptorContext Context
    {
      get;set;
    }
    public PropertyDescriptor PropertyDescriptor
    {
      get;
      set;
    }
    public EventHandler PropertyValueChanged
    {
      get; set;
    }
    private object _value;
    public object Value
    {
      get
      {
        return _value;
      }
      set
      {
        // Reference comparison: assigning the same list object again leaves the text as it was.
        if (this._value != value)
        {
          _value = value;
          textBox.Text = PropertyDescriptor.Converter.ConvertToString(Context, System.Globalization.CultureInfo.InvariantCulture, value);
        }
      }
    }

    public bool Edit()
    {
      CheckedlistboxForm f = new CheckedlistboxForm((ElementAuswahlList)Value);
      f.Text = PropertyDescriptor.DisplayName;
      if (f.ShowDialog(this) == DialogResult.OK)
      {
        this.Value = f.Zubehörs;
        return true;
      }
      return false;
    }
    private void dropDownButton_Click(object sender, EventArgs e)
    {
      if (Edit())
        PropertyValueChanged?.Invoke(this, e);
    }
  }
}
