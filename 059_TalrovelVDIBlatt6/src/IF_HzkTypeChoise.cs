/*
 * Shows a property grid over one Hzk_Typen_Masse object, whose Bauhöhen, Bautiefen, Baulängen and
 * Typen lists a COM host can read and mark. Setting ProdChoise links this control and an
 * IF_ProductChoise both ways, so product changes call Actualize, which refills the object and
 * rebinds the grid. The Get methods return the marked entries of a list as text, and the All
 * methods test whether every entry is marked. The Set methods apply marks from a string and rebind
 * the grid only when SetMarks reports success. Edits in the grid itself just raise Changed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Talrovel.VDI_Blatt6.PropertyGrid;

namespace Talrovel.VDI_Blatt6
{
	[Guid("ECAC7960-2296-4135-A67B-1F17298EC712"), ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IHzkTypeChoise_Events))]
  public class IF_HzkTypeChoise : System.Windows.Forms.UserControl, IIF_HzkTypeChoise
  {
    #region constructor, new

    public IF_HzkTypeChoise()
    {
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();

      pgHzkTypeChoise = new VDI_Blatt6.PropertyGrid.PropertyGrid();
      pgHzkTypeChoise.LineColor = SystemColors.ScrollBar;
      // The grid never shrinks below a height of 200, even if the host passes a smaller height to
      // ShowControl.
      pgHzkTypeChoise.MinimumSize = new System.Drawing.Size(0, 200);
      pgHzkTypeChoise.Name = "pgHzkTypeChoise";
      pgHzkTypeChoise.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgHzkTypeChoise_PropertyValueChanged);
      this.Controls.Add(this.pgHzkTypeChoise);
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

    #region Wrapper-Kram

    public void ShowControl(IntPtr Parent, int Left, int Top, int Width, int Height)
    {
      Win32.SetParent(this.Handle, Parent);

      this.Left = Left;
      this.Top = Top;
      this.Width = Width;
      this.Height = Height;

      Win32.ShowWindow(this.Handle, Win32.SW_SHOWNORMAL);

      this.pgHzkTypeChoise.Height = Height;
      this.pgHzkTypeChoise.Width = Width;
    }

    /// <summary>
    /// This explicit interface member exposes the inherited Control.Enabled to COM clients through
    /// IIF_HzkTypeChoise.
    /// </summary>
    bool IIF_HzkTypeChoise.Enabled
    {
        get
        {
            return Enabled;
        }
        set
        {
            Enabled = value;
        }
    }

    #endregion

    #region IF_ProductChoise

    public IF_ProductChoise ProdChoise
    {
      get	{return this.prodchoise;}
      set
      {
        this.prodchoise = value;
        // Links both ways: the data object gets the product control, and the product control gets
        // this control back as HzkTypeChoise, which its OnChanged and ShowChoise use to call
        // Actualize.
        hzk_typen_masse.prodchoise = value;

        this.hzk_typen_masse.prodchoise.HzkTypeChoise = this;
        this.pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
      }
    }

    internal void Actualize()
    {
      // Refills first, then reassigns SelectedObject so the grid redraws from the refreshed
      // object.
      this.hzk_typen_masse.Fill();
      this.pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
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

    #endregion

    #region Hzk_Typen_Masse

    public Hzk_Typen_Masse Hzk_Typen_Masse
    {
      get	{return hzk_typen_masse;}
			set	{hzk_typen_masse = value;	}
    }

    #endregion

    #region Vom Designer generierte Sachen

    #region Variablen

    private System.ComponentModel.IContainer components = null;
    private VDI_Blatt6.PropertyGrid.PropertyGrid pgHzkTypeChoise;
    private IF_ProductChoise prodchoise;
    /// <summary>
    /// Created together with the control, so the null checks below only matter after the
    /// Hzk_Typen_Masse setter assigns null.
    /// </summary>
    private Hzk_Typen_Masse hzk_typen_masse = new Hzk_Typen_Masse();

    #endregion

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IF_HzkTypeChoise));
      this.SuspendLayout();
      // 
      // IF_HzkTypeChoise
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "IF_HzkTypeChoise";
      this.ResumeLayout(false);

    }
    #endregion

    #region Grid-Zeugs

    private void pgHzkTypeChoise_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
    {
      OnChanged();
    }

    public string GetBHs()
    {
      string s = "";
      // Returns an empty string when there is no data object; otherwise it returns GetMarked of
      // the Bauhöhen list.
      if (hzk_typen_masse != null)
        s = hzk_typen_masse.Bauhöhen.GetMarked();
      return s;
    }

    public bool AllBHs()
    {
      if (hzk_typen_masse == null)
        return false;
      return hzk_typen_masse.Bauhöhen.AllMarked();
    }

    public string GetBTs()
    {
      string s = "";
      if (hzk_typen_masse != null)
        s = hzk_typen_masse.Bautiefen.GetMarked();
      return s;
    }

    public bool AllBTs()
    {
      if (hzk_typen_masse == null)
        return false;
      return hzk_typen_masse.Bautiefen.AllMarked();
    }

    public string GetBLs()
    {
      string s = "";
      if (hzk_typen_masse != null)
        s = hzk_typen_masse.Baulängen.GetMarked();
      return s;
    }

    public bool AllBLs()
    {
      if (hzk_typen_masse == null)
        return false;
      return hzk_typen_masse.Baulängen.AllMarked();
    }

    public string GetTypes()
    {
      string s = "";
      if (hzk_typen_masse != null)
        s = hzk_typen_masse.Typen.GetMarked();
      return s;
    }

    public bool AllTypes()
    {
      if (hzk_typen_masse == null)
        return false;
      return hzk_typen_masse.Typen.AllMarked();
    }


    /// <summary>
    /// SetMarks receives the input string, the data object's bhs field and the All flag; the grid
    /// is rebound only when it returns true.
    /// </summary>
    public bool SetBHs(string S, bool All)
    {
      bool o = false;
      if (hzk_typen_masse != null)
      {
        o = hzk_typen_masse.Bauhöhen.SetMarks(S, hzk_typen_masse.bhs, All);
        if (o)
          pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
      }

      return o;
    }

    public bool SetBTs(string S, bool All)
    {
      bool o = false;
      if (hzk_typen_masse != null)
      {
        // Same pattern as SetBHs, for Bautiefen with the bts field.
        o = hzk_typen_masse.Bautiefen.SetMarks(S, hzk_typen_masse.bts, All);
        if (o)
          pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
      }

      return o;
    }

    public bool SetBLs(string S, bool All)
    {
      bool o = false;
      if (hzk_typen_masse != null)
      {
        // Same pattern, for Baulängen with the bls field.
        o = hzk_typen_masse.Baulängen.SetMarks(S, hzk_typen_masse.bls, All);
        if (o)
          pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
      }

      return o;
    }

    public bool SetTypes(string S, bool All)
    {
      bool o = false;
      if (hzk_typen_masse != null)
      {
        // Same pattern, for Typen with the types field.
        o = hzk_typen_masse.Typen.SetMarks(S, hzk_typen_masse.types, All);
        if (o)
          pgHzkTypeChoise.SelectedObject = hzk_typen_masse;
      }

      return o;
    }


    #endregion
  }
}
