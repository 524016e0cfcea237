/*
 * A small property editor that builds one row per property of the selected object, with the name
 * on the left and an editor on the right, and writes edits straight back through the property
 * descriptors. Only objects that implement ICustomTypeDescriptor get rows; for any other object
 * the panel stays empty. A row uses a PropertyEditorContainerControl when the descriptor supplies
 * one, else a read-only text box in read-only mode, else an editable combo box filled with the
 * converter's standard values. The grid passes itself to converters as their
 * ITypeDescriptorContext. ReadOnly and ShowToolTip affect only rows built after they are set.
 */
#region Usings
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Linq;
#endregion Usings

namespace Talrovel.VDI_Blatt6.PropertyGrid
{
  public partial class PropertyGrid : UserControl, ITypeDescriptorContext, IServiceProvider
  {
    private object _selectedObject;
    private bool _showToolTip;
    private bool _readOnly;
    /// <summary>
    /// Null unless ShowToolTip is on; otherwise the strip that shows the name of the focused row's
    /// property.
    /// </summary>
    private ToolTipControl _toolTipControl;

    public PropertyGrid()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Every assignment, even of the same object, rebuilds all rows.
    /// </summary>
    public object SelectedObject
    {
      get { return _selectedObject; }
      set
      {
        _selectedObject = value;
        ShowProperties();
      }
    }

    /// <summary>
    /// Detaches the grid's handlers from the previous rows' editors before clearing the panel. It
    /// then adds rows with top growing by each row's height, e.g. rows 21 px high are placed at 0,
    /// 21 and 42.
    /// </summary>
    private void ShowProperties()
    {
      foreach (var cb in topPanel.Controls.OfType<ComboBox>())
      {
        cb.TextChanged -= ComboBox_TextChanged;
        cb.GotFocus -= Editor_GotFocus;
      }
      foreach (var cb in topPanel.Controls.OfType<PropertyEditorContainerControl>())
      {
        cb.PropertyValueChanged -= EditorContainerPropertyValueChanged;
        cb.GotFocus -= Editor_GotFocus;
      }
      foreach (var cb in topPanel.Controls.OfType<TextBox>())
      {
        cb.GotFocus -= Editor_GotFocus;
      }
      topPanel.Controls.Clear();

      ICustomTypeDescriptor typeProvider = _selectedObject as ICustomTypeDescriptor;
      if (typeProvider == null)
        return;

      PropertyDescriptorCollection propertyDescriptorCollection = typeProvider.GetProperties();
      if (propertyDescriptorCollection == null)
        return;

      int top = 0;
      foreach (PropertyDescriptor propertyDescriptor in propertyDescriptorCollection)
        AddProperty(propertyDescriptor, ref top);

      RefreshSize();
    }

    /// <summary>
    /// Called only from ShowProperties, so the panel height follows the tool tip strip only when
    /// rows are rebuilt.
    /// </summary>
    private void RefreshSize()
    {
      if (_toolTipControl != null)
      {
        topPanel.Height = this.Height - _toolTipControl.Height;
      }
      else
      {
        topPanel.Height = this.Height;
      }
    }

    /// <summary>
    /// Puts the strip 20 px above the bottom edge at the grid's current width, which matches
    /// ToolTipControl's designer height of 20.
    /// </summary>
    private ToolTipControl AddToolTipControl()
    {
      ToolTipControl toolTipControl = new ToolTipControl();
      toolTipControl.Top = this.Height - 20;
      toolTipControl.Width = this.Width;
      this.Controls.Add(toolTipControl);
      return toolTipControl;
    }

    /// <summary>
    /// Reserves 17 px for the panel's scroll bar and splits the rest 2:3 between name and editor
    /// with integer division, e.g. a 380 px grid leaves 363 px: the name gets 145 px and the editor
    /// 217 px.
    /// </summary>
    private void AddProperty(PropertyDescriptor propertyDescriptor, ref int top)
    {
      const int scrollBarWidth = 17;
      int fullwidth = this.Width - scrollBarWidth;

      TextBox nameTextBox = new TextBox();
      nameTextBox.AutoSize = false;
      nameTextBox.Left = 0;
      nameTextBox.Top = top + 3;
      nameTextBox.Width = (fullwidth * 2) / 5;
      // Shows the descriptor's Name, not its DisplayName.
      nameTextBox.Text = propertyDescriptor.Name;
      nameTextBox.Parent = this;
      nameTextBox.WordWrap = false;
      nameTextBox.BorderStyle = BorderStyle.None;
      nameTextBox.BackColor = this.BackColor;
      nameTextBox.ReadOnly = true;
      nameTextBox.ScrollBars = ScrollBars.None;
      nameTextBox.Multiline = false;
      nameTextBox.HideSelection = true;

      topPanel.Controls.Add(nameTextBox);

      // A descriptor that supplies a PropertyEditorContainerControl gets it in both read-only and
      // editable mode.
      PropertyEditorContainerControl editorContainer = propertyDescriptor.GetEditor(typeof(PropertyEditorContainerControl)) as PropertyEditorContainerControl;
      if (editorContainer != null)
      {
        // These are set before Value because the Value setter formats the text through them.
        editorContainer.PropertyDescriptor = propertyDescriptor;
        editorContainer.Tag = propertyDescriptor;
        editorContainer.Context = this;
        editorContainer.AutoSize = false;
        editorContainer.Left = nameTextBox.Width;
        editorContainer.Top = top;
        editorContainer.Width = (fullwidth * 3) / 5;
        editorContainer.Parent = this;

        topPanel.Controls.Add(editorContainer);

        editorContainer.Value = propertyDescriptor.GetValue(this.SelectedObject);
        editorContainer.PropertyValueChanged += EditorContainerPropertyValueChanged;
        editorContainer.GotFocus += Editor_GotFocus;

        // The name box takes the editor's height so that both columns line up, and the next row
        // starts below this one.
        nameTextBox.Height = editorContainer.Height;

        top += editorContainer.Height;
      }
      else
      {
        // Read-only mode shows the converted value as plain text and wires no change handler, so
        // nothing is written back.
        if (_readOnly)
        {
          TextBox editor = new TextBox();

          editor.Tag = propertyDescriptor;
          editor.AutoSize = false;
          editor.Left = nameTextBox.Width;
          editor.Top = top;
          editor.Width = (fullwidth * 3) / 5;
          editor.Parent = this;
          topPanel.Controls.Add(editor);
          editor.Text = propertyDescriptor.Converter.ConvertToString(this, System.Globalization.CultureInfo.InvariantCulture, propertyDescriptor.GetValue(this.SelectedObject));
          editor.HideSelection = true;
          editor.ReadOnly = true;
          editor.GotFocus += Editor_GotFocus;

          nameTextBox.Height = editor.Height;
          top += editor.Height;
        }
        else
        {
          {
            ComboBox editor = new ComboBox();

            editor.Tag = propertyDescriptor;
            editor.AutoSize = false;
            editor.Left = nameTextBox.Width;
            editor.Top = top;
            editor.Width = (fullwidth * 3) / 5;
            editor.Parent = this;
            editor.MaxDropDownItems = 20;
            topPanel.Controls.Add(editor);
            // The text is set before TextChanged is hooked, so filling the box does not write the
            // value back into the object.
            editor.Text = propertyDescriptor.Converter.ConvertToString(this, System.Globalization.CultureInfo.InvariantCulture, propertyDescriptor.GetValue(this.SelectedObject));
            editor.TextChanged += ComboBox_TextChanged;
            editor.GotFocus += Editor_GotFocus;

            nameTextBox.Height = editor.Height;
            top += editor.Height;

            // Standard values become drop-down items as converted strings. The drop-down widens to
            // fit the widest item plus 17 px for its scroll bar, and never gets narrower than its
            // default width.
            if (propertyDescriptor.Converter?.GetStandardValuesSupported(this) ?? false)
            {
              TypeConverter.StandardValuesCollection stdValues = propertyDescriptor.Converter?.GetStandardValues(this);
              if (stdValues != null)
              {
                Int32 dropDownWidth = editor.DropDownWidth;
                foreach (object item in stdValues)
                {
                  string itemString = propertyDescriptor.Converter.ConvertToString(this, System.Globalization.CultureInfo.InvariantCulture, item);

                  dropDownWidth = Math.Max(dropDownWidth, (TextRenderer.MeasureText(itemString, editor.Font).Width + scrollBarWidth));

                  editor.Items.Add(itemString);
                }
                editor.DropDownWidth = dropDownWidth;
                editor.Select(0, 0);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Shows the name of the focused row's property; the text is empty when the sender's Tag holds
    /// no descriptor.
    /// </summary>
    private void Editor_GotFocus(object sender, EventArgs e)
    {
      if (_toolTipControl != null)
      {
        _toolTipControl.Text = ((sender as Control)?.Tag as PropertyDescriptor)?.Name ?? "";
      }
    }

    /// <summary>
    /// Writes the container's new value into the selected object, then raises PropertyValueChanged
    /// with the object as sender and a null item and old value.
    /// </summary>
    private void EditorContainerPropertyValueChanged(object sender, EventArgs e)
    {
      // dynamic values have changed 
      PropertyEditorContainerControl editorContainer = sender as PropertyEditorContainerControl;
      if (editorContainer != null)
      {
        editorContainer.PropertyDescriptor.SetValue(this.SelectedObject, editorContainer.Value);
        this.PropertyValueChanged?.Invoke(this.SelectedObject, new PropertyValueChangedEventArgs(null, null));
      }
    }

    private void ComboBox_TextChanged(object sender, EventArgs e)
    {
      // dynamic values have changed 
      ComboBox editorCombobox = sender as ComboBox;
      if (editorCombobox != null)
      {
        PropertyDescriptor propertyDescriptor = (editorCombobox.Tag as PropertyDescriptor);

        // Runs on every text change, including each typed character, and parses with invariant
        // culture. Text that is no value yet, such as an empty or half typed one, leaves the
        // property as it is.
        object parsedValue;
        try
        {
          parsedValue = propertyDescriptor.Converter.ConvertFrom(this, System.Globalization.CultureInfo.InvariantCulture, editorCombobox.Text);
        }
        catch (Exception)
        {
          return;
        }

        // Only a successful conversion reaches this line. Choosing a drop-down item also changes
        // Text, so it takes the same path.
        propertyDescriptor.SetValue(this.SelectedObject, parsedValue);

        this.PropertyValueChanged?.Invoke(this.SelectedObject, new PropertyValueChangedEventArgs(null, null));
      }
    }

    public Color LineColor { get; set; }

    /// <summary>
    /// A delegate property, not an event, so assigning it replaces any earlier handler; while it is
    /// null, no one is told of changes.
    /// </summary>
    public PropertyValueChangedEventHandler PropertyValueChanged { get; set; }

    /// <summary>
    /// Turning it on adds a new strip and turning it off removes the strip, but the panel height
    /// changes only when rows are rebuilt.
    /// </summary>
    public bool ShowToolTip
    {
      get { return _showToolTip; }
      set
      {
        if (_showToolTip != value)
        {
          _showToolTip = value;
          if (_toolTipControl != null)
          {
            this.Controls.Remove(_toolTipControl);
            _toolTipControl = null;
          }
          if (_showToolTip)
          {
            _toolTipControl = AddToolTipControl();
          }
        }
      }
    }

    /// <summary>
    /// Read only while rows are built, so a change takes effect at the next SelectedObject
    /// assignment.
    /// </summary>
    public bool ReadOnly
    {
      get { return _readOnly; }
      set { _readOnly = value; }
    }

    #region IServiceProvider Members

    /// <summary>
    /// Offers no services; converters that ask the context for one get null.
    /// </summary>
    public object GetService(Type serviceType)
    {
      return null;
    }

    #endregion

    /// <summary>
    /// Always lets a change go ahead.
    /// </summary>
    public bool OnComponentChanging()
    {
      return true;
    }

    public void OnComponentChanged()
    {
    }

    #region ITypeDescriptorContext Members

    /// <summary>
    /// Converters see the selected object as the context instance.
    /// </summary>
    public object Instance
    {
      get { return SelectedObject; }
    }

    public PropertyDescriptor PropertyDescriptor { get; }

    /// <summary>
    /// The container the grid is sited in; null while it is not sited.
    /// </summary>
    IContainer ITypeDescriptorContext.Container
    {
      get { return this.Container; }
    }

    #endregion
  }
}
