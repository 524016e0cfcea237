/*
 * Shows a custom property grid in which a COM host picks attributes from a manufacturer's dataset,
 * and returns that choice as a string. ShowControl places the control inside a host window.
 * ShowChoise loads the dataset through IF_Base and binds a new Hzk_Attributes object, linked to a
 * Hzk_700, to the grid. GetChoise reads the result back from the Hzk_700. IF_Base must be set
 * before ShowChoise, because it is used without a null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Talrovel.VDI_Blatt6.PropertyGrid;

namespace Talrovel.VDI_Blatt6
{
	[Guid("DAC8CA15-80ED-4C0C-976B-28DE4988F1EE"), ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(IAttributes_Events))]
  public class IF_AttributeChoise : System.Windows.Forms.UserControl, VDI_Blatt6.IIF_AttributeChoise
	{
		#region constructor, destructor, new

    public IF_AttributeChoise()
    {
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();

      // The grid is created in code after InitializeComponent, and its value-changed handler
      // drives the recompute-and-notify path.
      pgAttributes = new VDI_Blatt6.PropertyGrid.PropertyGrid();
      pgAttributes.LineColor = SystemColors.ScrollBar;
      pgAttributes.Name = "pgAttributes";
      pgAttributes.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgAttributes_PropertyValueChanged);
      this.Controls.Add(this.pgAttributes);
    }

    /// <summary>
    /// Bereinige alle verwendeten Ressourcen.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #endregion

    #region laden und anzeigen

    public void ShowControl(IntPtr Parent, int Left, int Top, int Width, int Height)
    {
      // Reparents the native window into the host-supplied handle first, so the following Left and
      // Top are relative to that parent.
      Win32.SetParent(this.Handle, Parent);

      this.Left = Left;
      this.Top = Top;
      this.Width = Width;
      this.Height = Height;

      Win32.ShowWindow(this.Handle, Win32.SW_SHOWNORMAL);

      this.pgAttributes.Width = Width;
      this.pgAttributes.Height = Height;
      this.pgAttributes.ShowToolTip = true;
    }

    public void ShowChoise(string Hersteller, string Revdatum, string Choise)
    {
      if_base.Init();

      // The key covers every input that shapes the grid, including ReadOnly; for example,
      // Hersteller "A", Revdatum "R", an empty Choise and ReadOnly false give "A-R--False". A
      // repeated call with the same key skips the reload.
      string attributesCacheKey = $"{Hersteller}-{Revdatum}-{Choise}-{ReadOnly}";

      if (this._attributesCache == null || attributesCacheKey != this._attributesCache)
      {

        if (string.IsNullOrEmpty(Hersteller))
        {
          this.hzk_700 = null;
          this.hzk_tga = null;
          this.pgAttributes.SelectedObject = null;

          // The key is stored even when the grid is cleared, so repeating the same call leaves the
          // cleared grid as it is.
          this._attributesCache = attributesCacheKey;

          return;
        }

        // Revdatum arrives as a short date and is converted before the lookup; a null dataset
        // clears the grid just like an empty manufacturer.
        VDI_DS  ds = if_base.LoadHerst(Hersteller, if_base.hzk_base.ConvertShortDateToVDIDate(Revdatum));
        if (ds == null)
        {
          this.hzk_700 = null;
          this.hzk_tga = null;
          this.pgAttributes.SelectedObject = null;
        this._attributesCache = attributesCacheKey;
          return;
        }

        // Hzk_700 and Hzk_Attributes reference each other, and both links are set before any index
        // is assigned or Fill runs.
        hzk_700 = new Hzk_700();
        hzk_700.Db = ds.Db;
        hzk_700.VDI_Ds = ds;
        hzk_tga = new Hzk_Attributes();
        hzk_700.Hzk_Attributes = hzk_tga;
        hzk_tga.Hzk_700 = hzk_700;

        // An empty choice starts from Ind700 = 1. Otherwise the parsed indices are copied; a zero
        // Index700 lets SetAuswahl derive the selection, while a nonzero one applies the parsed
        // attributes directly.
        if (string.IsNullOrEmpty(Choise))
        {
          hzk_700.Ind700 = 1;
        }
        else
        {
          AttrZubhChoise az = new AttrZubhChoise(Choise);
          hzk_700.Index100 = az.Index100;
          hzk_700.Index110 = az.Index110;
          hzk_700.Index700 = az.Index700;

          if (az.Index700 == 0)
          {
            hzk_700.SetAuswahl();
          }
          else
          {
            hzk_700.Attributes = az;
          }
        }

        this.hzk_tga.Fill();
        this.pgAttributes.SelectedObject = this.hzk_tga;

      this._attributesCache = attributesCacheKey;
      }
    }

    #endregion

    #region Annahme der Auswahl

    public string GetChoise()
    {
      if (hzk_700 == null)
        return "";
      return hzk_700.Attributes.Get();
    }

    #endregion

    #region Changed

    public event ChangedDelegate Changed;

    public void OnChanged()
    {
      if (Changed != null)
      {
        Changed();
      }
    }

    private void pgAttributes_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
    {
        // Recomputes and refills before raising Changed, so handlers that call GetChoise see the
        // new state.
        this.hzk_700.SetAuswahl();
        this.hzk_tga.Fill();
        this.OnChanged();
    }

    #endregion

    #region readonly

    public bool ReadOnly
    {
      get {return this.readOnly;}
      set		
      {
        // Reassigning SelectedObject makes the grid rebuild its rows with the new read-only state.
        if (this.readOnly == value)
          return;

        this.readOnly = value;
        if (this.hzk_tga != null)
          this.hzk_tga.ReadOnly = this.readOnly;
        this.pgAttributes.ReadOnly = this.readOnly;

        this.pgAttributes.SelectedObject = this.hzk_tga;

      }
    }

    #endregion

    #region lang

    public IF_Base IF_Base
    {
      get { return this.if_base; }
      set { this.if_base = value; }
    }

    #endregion

    #region Variablen

    private IF_Base						if_base;
    private Hzk_700 						hzk_700;
		private Hzk_Attributes			  hzk_tga;
    private bool readOnly;
    string _attributesCache;
    private System.Data.OleDb.OleDbConnection oleDbCon = new System.Data.OleDb.OleDbConnection();
		#endregion

    #region Vom Windows Form-Designer generierter Code
    private System.ComponentModel.IContainer components;
    private PropertyGrid.PropertyGrid pgAttributes;
    
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IF_AttributeChoise));
      this.SuspendLayout();
      // 
      // IF_AttributeChoise
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "IF_AttributeChoise";
      this.ResumeLayout(false);

    }
    #endregion
  }
}
