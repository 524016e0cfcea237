/*
 * Lets a COM host choose a product in two linked steps, a Heizkörperart and then a
 * HeizkörperTypbezeichnung, from a manufacturer's dataset, and reports the choice as index strings
 * or a type number. IF_ProductChoise loads the dataset through IF_Base, creates a
 * Hzk_ProductChoise that holds the selected SA100 and SA110 rows, and shows it in a property grid.
 * Hzk_ProductChoise implements ICustomTypeDescriptor to expose just two string properties, whose
 * converters offer dropdowns filled from its own lists. Selection changes flow back through
 * OnChanged, which refreshes a linked IF_HzkTypeChoise and raises Changed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using Talrovel.VDI_Blatt6.PropertyGrid;

namespace Talrovel.VDI_Blatt6
{
	[Guid("C01351D0-061A-463A-84E6-C8DA3843C3B0"), ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(IProduct_Events))]
  public class IF_ProductChoise : System.Windows.Forms.UserControl, VDI_Blatt6.IIF_ProductChoise
	{
		#region constructor, new

    public IF_ProductChoise()
    {
      // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
      InitializeComponent();

      pgProdChoise = new VDI_Blatt6.PropertyGrid.PropertyGrid();
      pgProdChoise.LineColor = SystemColors.ScrollBar;
      pgProdChoise.MinimumSize = new System.Drawing.Size(0, 200);
      pgProdChoise.Name = "pgProdChoise";
      // No PropertyValueChanged handler is attached here; changes are reported by the
      // Hzk_ProductChoise property setters calling OnChanged.
      this.Controls.Add(this.pgProdChoise);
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
      // Reparents into the host's window handle, then applies the host coordinates and shows the
      // window.
      Win32.SetParent(this.Handle, Parent);

      this.Left = Left;
      this.Top = Top;
      this.Width = Width;
      this.Height = Height;

      Win32.ShowWindow(this.Handle, Win32.SW_SHOWNORMAL);

      this.pgProdChoise.Width = Width;
      this.pgProdChoise.Height = Height;
    }

    #endregion

    #region laden

    /// <summary>
    /// Returns whether the Index100/Index110 pair was selected, and true for an empty manufacturer.
    /// A full rebuild happens when LoadHerst yields a different dataset or either index is not
    /// positive, and a failed load clears the selection. Otherwise the existing object only reselects.
    /// </summary>
    public bool ShowChoise(string Herst, string Datum, int Index100, int Index110)
    {
      if_base.Init();

      if (string.IsNullOrEmpty(Herst))
      {
        this.pgProdChoise.SelectedObject = null;
        this.hzk_productchoise = null;
        this.vdi_ds = null; 
        Index100 = 0;
        Index110 = 0;
        return true;
      }

      VDI_DS		new_vdi_ds  = if_base.LoadHerst(Herst, if_base.hzk_base.ConvertShortDateToVDIDate(Datum));
      // vdi_ds is compared by reference, so the fast path below runs only when LoadHerst returns
      // the same dataset object as before and both indices are positive.
      if (vdi_ds != new_vdi_ds || new_vdi_ds == null || Index100 <= 0 || Index110 <= 0)
      {
        vdi_ds = new_vdi_ds;

        if (vdi_ds == null)
        {
          this.pgProdChoise.SelectedObject = null;
          this.hzk_productchoise = null;
          return false;
        }

        // Init loads the full dataset and preselects the first Heizkörperart; SetTGA overrides
        // that only when both indices are positive, so a rebuild without indices returns true.
        this.hzk_productchoise = new Hzk_ProductChoise();
        this.hzk_productchoise.vdi_ds = vdi_ds;
        this.hzk_productchoise.Init(this);
        bool found = true;
        if (Index100 > 0 && Index110 > 0)
          found = this.hzk_productchoise.SetTGA(Index100, Index110);
        this.pgProdChoise.SelectedObject = hzk_productchoise;
       
        // The linked type control is refreshed after the grid is bound, so its lists follow the
        // new product.
        if (this.HzkTypeChoise != null)
        this.HzkTypeChoise.Actualize();

        return found;
      }

      // On the fast path the existing object keeps its lists and only changes its selected rows.
      bool selectguess = this.hzk_productchoise.SetTGA(Index100, Index110);
      this.pgProdChoise.SelectedObject = hzk_productchoise;

      if (this.HzkTypeChoise != null)
      this.HzkTypeChoise.Actualize();
      return selectguess;
    }

    #endregion

    #region HzkType holen

    public int GetTalrovelHzkType()
    {
      return this.hzk_productchoise.GetTalrovelHzkType();
    }

    #endregion

    #region Changed

    public event ChangedDelegate Changed;

    public void OnChanged()
    {
      // The type control is refreshed before Changed fires, so listeners reading it get current
      // values.
      if (HzkTypeChoise != null)
      {
        HzkTypeChoise.Actualize();
      }
      
      if (Changed != null)
      {
        Changed();
      }
    }

    #endregion

    #region Annahme der Auswahl

    /// <summary>
    /// Builds a string such as "100=5;110=12" from the Index_ values of the selected rows, or
    /// returns an empty string when either row is missing.
    /// </summary>
    public string GetChoise()
    {
      if (hzk_productchoise == null)
        return "";
      if (hzk_productchoise.rv100 == null || hzk_productchoise.rv110 == null)
        return "";
      return
        string.Format("100={0:d}", ((DS_Main.SA100Row)this.hzk_productchoise.rv100.Row).Index_) + ";"
      + string.Format("110={0:d}", ((DS_Main.SA110Row)this.hzk_productchoise.rv110.Row).Index_);
    }

		/// <summary>
		/// Pads each index to three digits with no separator, so Index_ values 5 and 12 give
		/// "005012".
		/// </summary>
		public string GetTGA()
		{
			return string.Format("{0:d3}{1:d3}", 
				((DS_Main.SA100Row)this.hzk_productchoise.rv100.Row).Index_,
			  ((DS_Main.SA110Row)this.hzk_productchoise.rv110.Row).Index_);

		}
    #endregion

    #region Types-Strings holen

    /// <summary>
    /// Each of these four queries passes the selected SA110 row and the two given dimensions to the
    /// dataset, and returns an empty string before any product object exists.
    /// </summary>
    public string GetVDI_Types_AsString(int BH, int BT, int BL)
    {
      if (this.hzk_productchoise == null)
        return "";
      return
        this.vdi_ds.GetVDI_Types_AsString(this.hzk_productchoise.rv110, BH, BT, BL);
    }

    public string GetVDI_BHs_AsString(string Typ, int BT, int BL)
    {
      if (this.hzk_productchoise == null)
        return "";
      return
        this.vdi_ds.GetVDI_BHs_AsString(this.hzk_productchoise.rv110, Typ, BT, BL);
    }

    public string GetVDI_BTs_AsString(string Typ, int BH, int BL)
    {
      if (this.hzk_productchoise == null)
        return "";
      return
        this.vdi_ds.GetVDI_BTs_AsString(this.hzk_productchoise.rv110, Typ, BH, BL);
    }

    public string GetVDI_BLs_AsString(string Typ, int BH, int BT)
    {
      if (this.hzk_productchoise == null)
        return "";
      return
        this.vdi_ds.GetVDI_BLs_AsString(this.hzk_productchoise.rv110, Typ, BH, BT);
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

    private IF_Base				if_base;
    
    /// <summary>
    /// Replaced on every full rebuild in ShowChoise, and set to null when the manufacturer is empty
    /// or the load fails.
    /// </summary>
    internal Hzk_ProductChoise	hzk_productchoise;
    /// <summary>
    /// Set by IF_HzkTypeChoise.ProdChoise; while it is null, refreshes of the type control are
    /// skipped.
    /// </summary>
    public IF_HzkTypeChoise HzkTypeChoise;
    internal VDI_DS				vdi_ds;

    #endregion

    #region Delegate Auswahlkram

    bool IIF_ProductChoise.Enabled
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

    public string Heizkörperart
    {
      get	
      {
        // The getters return an empty string without a product object; the setters forward to
        // Hzk_ProductChoise, whose setters resolve rows and raise OnChanged.
        if (this.hzk_productchoise != null)
            return this.hzk_productchoise.Heizkörperart;
        return "";
      }
      set
      {
        this.hzk_productchoise.Heizkörperart = value;
      }
    }


    public string Heizkörpertypbezeichnung
    {
      get	
      {
        if (this.hzk_productchoise != null)
            return this.hzk_productchoise.HeizkörperTypbezeichnung;
        return "";
      }
      set
      {
        this.hzk_productchoise.HeizkörperTypbezeichnung = value;
      }
    }




    #endregion

    #region Vom Windows Form-Designer generierter Code
    private System.ComponentModel.IContainer components;
    private PropertyGrid.PropertyGrid pgProdChoise;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IF_ProductChoise));
      this.SuspendLayout();
      // 
      // IF_ProductChoise
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "IF_ProductChoise";
      this.ResumeLayout(false);

    }
    #endregion
  }

	/// <summary>
	/// Data object shown in the product grid, holding the selected SA100 row (rv100), the selected
	/// SA110 row (rv110) and the dropdown lists. The nochangingevent flag suppresses OnChanged
	/// while one setter drives another, so only the outermost setter notifies.
	/// </summary>
	public class Hzk_ProductChoise : ICustomTypeDescriptor
  {
    private IF_ProductChoise if_productchoise;
    internal DataRowView rv100; // Wertetabelle
    internal DataRowView rv110; // Bauart

    private string heizkörperart = "";
    private string heizkörpertypbezeichnung = "";
		internal VDI_DS				vdi_ds;
    private bool nochangingevent;

    internal void Init(IF_ProductChoise IF_Productchoise)
    {
      if_productchoise = IF_Productchoise;
      rv100 = null;
      rv110 = null;

      heizkörperart = "";
      heizkörpertypbezeichnung = "";

			// Kram fürs Laden
			if_productchoise.IF_Base.OnLoadDataset();

			// IF_Base is notified before and after the full load, and the finally block restores
			// the wait cursor even if LoadComplete throws.
			Cursor oldcursor = System.Windows.Forms.Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				this.vdi_ds.LoadComplete(null, true);
			}
			finally
			{
				Cursor.Current = oldcursor;
			}

			if_productchoise.IF_Base.OnDatasetLoaded();

      // Events stay suppressed while the list is filled; assigning the first name through the
      // Heizkörperart setter also resolves rv100 and preselects its first type.
      this.nochangingevent = true;
      try
      {
        this.heizkörperarten = new ArrayList();
        DS_Main.SA010Row rv010 = (DS_Main.SA010Row)vdi_ds.rv010.Row;
        // Lists only SA100 rows that belong to the dataset's current SA010 row, ordered by Sort
        // and then Produktbezeichnung; the first row in that order becomes the default.
        foreach (DS_Main.SA100Row rv100 in
          vdi_ds.Db.dS_Main.SA100.Select(string.Format("Ind010 = {0}", rv010.Ind), "Sort, Produktbezeichnung"))
        {
          this.heizkörperarten.Add(rv100.Produktbezeichnung);
          if (this.Heizkörperart == "")
            this.Heizkörperart = rv100.Produktbezeichnung;
        }
      }
      finally
      {
        this.nochangingevent = false;
      }
    }

    
    /// <summary>
    /// Selects rows by index rather than by name and returns true only when both are found; the
    /// caller's suppression flag is saved and restored, so no event is raised here.
    /// </summary>
    internal bool SetTGA(int Index100, int Index110)
    {
      // Rows are reached through the SA010SA100 relation of the current SA010 row, so an Index100
      // that belongs to another SA010 row is not found.
      DataView dv = vdi_ds.rv010.CreateChildView("SA010SA100");
      dv.RowFilter = string.Format("Index_ = {0:d}", Index100);
      dv.Sort = "Sort, Produktbezeichnung";

      rv100 = null;
      rv110 = null;

      bool oldchanging = this.nochangingevent;
      this.nochangingevent = true;
      try
      {

        heizkörperart = "";
        heizkörpertypbezeichnung = "";
        bool found = false;

        if (dv.Count > 0)
        {
          rv100 = dv[0];
          // Going through the setter rebuilds the type list and preselects its first type, so if
          // Index110 is not found, rv110 stays on that first type while false is returned.
          this.Heizkörperart = ((DS_Main.SA100Row)rv100.Row).Produktbezeichnung;

          DataView dv2 = rv100.CreateChildView("SA100SA110");
          dv2.RowFilter = string.Format("Index_ = {0:d}", Index110);

          if (dv2.Count > 0)
          {
            rv110 = dv2[0];
            found = true;
            heizkörpertypbezeichnung = 
              ((DS_Main.SA110Row)rv110.Row).Produktbezeichnung;
          }
        }
        return found && rv100 != null && rv110 != null;
      }
      finally
      {
        this.nochangingevent = oldchanging;
      }
    }

    public string Heizkörperart
    {
      get	{return this.heizkörperart;}
      set	
      {
        // Suppresses events while rows and lists change, then restores the previous flag and
        // raises OnChanged only if the caller was not already suppressing, which gives one
        // notification per edit.
        bool oldchanging = nochangingevent;
        nochangingevent = true;
        try
        {
          this.heizkörperart = value;

          DataView dv = vdi_ds.rv010.CreateChildView("SA010SA100");
          // Single quotes are doubled for the DataView filter syntax, so O'Neil becomes 'O''Neil'.
          // A name with no match leaves rv100 and rv110 null and the type list empty.
          dv.RowFilter = string.Format("Produktbezeichnung = '{0}'", (this.heizkörperart ?? "").Replace("'", "''"));
          dv.Sort = "Sort, Produktbezeichnung";

          this.rv100 = null;
          if (dv.Count > 0)
          {
            rv100 = dv[0];
          }

          this.rv110 = null;
          this.heizkörpertypbezeichnung = "";
          this.heizkörpertypbezeichnungen = new ArrayList();

          if (rv100 != null)
          foreach (DS_Main.SA110Row rv110 in vdi_ds.Db.dS_Main.SA110.Select(
            string.Format("Ind100 = {0}", ((DS_Main.SA100Row)rv100.Row).Ind), "Sort, Produktbezeichnung"))
          {
            this.heizkörpertypbezeichnungen.Add(rv110.Produktbezeichnung);
            // Assigning through the setter makes the first type in Sort order the default while
            // events stay suppressed.
            if (this.HeizkörperTypbezeichnung == "")
              this.HeizkörperTypbezeichnung = rv110.Produktbezeichnung;
          }
        }
        finally
        {
          nochangingevent = oldchanging;
        }

        if (!nochangingevent)
        {
          if_productchoise.OnChanged();
        }
      }
    }

    private ArrayList heizkörperarten;

    [Browsable(false)]
    public ArrayList Heizkörperarten
    {
      get {return heizkörperarten;}
    }

    public string HeizkörperTypbezeichnung
    {
      get {return heizkörpertypbezeichnung;}
      set
      {
        this.heizkörpertypbezeichnung = value;

        // Resolves the name only among the children of rv100, so rv100 must already be set; an
        // unknown name leaves rv110 null.
        DataView dv = rv100.CreateChildView("SA100SA110");
        dv.RowFilter = string.Format("Produktbezeichnung = '{0}'", (this.heizkörpertypbezeichnung ?? "").Replace("'", "''"));

        this.rv110 = null;
        if (dv.Count > 0)
        {
          rv110 = dv[0];
        }

        if (!nochangingevent)
        {
          if_productchoise.OnChanged();
        }
      }
    }

    private ArrayList heizkörpertypbezeichnungen;

    public ArrayList Heizkörpertypbezeichnungen
    {
      get {return heizkörpertypbezeichnungen;}
    }

    private PropertyDescriptorCollection pdc;

    /// <summary>
    /// Built once and cached. Both descriptors carry localized display texts and find the real
    /// property through the name in their first argument.
    /// </summary>
    private PropertyDescriptorCollection GetCustomProperties()
    {
      if (this.pdc == null)
      {
        this.pdc = new PropertyDescriptorCollection(new PropertyDescriptor[]{});

        HeizkörperartenConverter heizkörperarten = new HeizkörperartenConverter();

        this.pdc.Add(new Hzk_ProductChoiseDescriptor(
          "Heizkörperart", 
          Properties.Localization.Heizkörperart, 
          Properties.Localization.Cat_Heizkörperauswahl, 
          Properties.Localization.Desc_Heizkörperart,
          typeof(string), 
          false, 
          false,
          heizkörperarten));

        HeizkörpertypbezeichnungenConverter heiztypen =
          new HeizkörpertypbezeichnungenConverter();

        this.pdc.Add(new Hzk_ProductChoiseDescriptor(
          "HeizkörperTypbezeichnung", 
          Properties.Localization.HeizkörperTypbezeichnung, 
          Properties.Localization.Cat_Heizkörperauswahl,
          Properties.Localization.Desc_HeizkörperTypbezeichnung, 
          typeof(string), 
          false, 
          false,
          heiztypen));

      }
      return this.pdc;
    }

    #region TypeDescriptor

    public TypeConverter GetConverter()
    {
      return TypeDescriptor.GetConverter(this, true);
    }
    public EventDescriptorCollection GetEvents(Attribute[] attributes)
    {
      return new EventDescriptorCollection(new EventDescriptor[] {});
    }
    EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
    {
      return TypeDescriptor.GetEvents(this, true);
    }
    public string GetComponentName()
    {
      return TypeDescriptor.GetComponentName(this, true);
    }
    public object GetPropertyOwner(PropertyDescriptor pd)
    {
      return this;
    }
    public AttributeCollection GetAttributes()
    {
      return TypeDescriptor.GetAttributes(this, true);
    }
    /// <summary>
    /// The attribute filter is ignored, so the grid always gets the same two descriptors.
    /// </summary>
    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      return(GetCustomProperties());
    }
    PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
    {
      return GetCustomProperties();
    }
    public object GetEditor(Type editorBaseType)
    {
      return TypeDescriptor.GetEditor(this, typeof(int), true);
    }
    public PropertyDescriptor GetDefaultProperty()
    {
      return TypeDescriptor.GetDefaultProperty(this, true);
    }
    public EventDescriptor GetDefaultEvent()
    {
      return TypeDescriptor.GetDefaultEvent(this, true);
    }
    public string GetClassName()
    {
      return TypeDescriptor.GetClassName(this, true);
    }
    #endregion

    #region HzkType
    /// <summary>
    /// Returns Typ of the selected SA110 row minus one (Typ 1 gives 0), or -1 when no type is
    /// selected.
    /// </summary>
    public int GetTalrovelHzkType()
    {
      if (this.rv110 == null)
        return -1;
      DS_Main.SA110Row r = rv110.Row as DS_Main.SA110Row;

      return r.Typ - 1;
    }

    #endregion
  }

  /// <summary>
  /// Maps a grid row onto a named property of Hzk_ProductChoise through reflection; the constructor
  /// supplies the display texts and the converter.
  /// </summary>
  internal class Hzk_ProductChoiseDescriptor : PropertyDescriptor
  {
    private string			pdProperty;
    private string			pdName;
    private string			pdCategory;
    private string			pdDescription;
    private Type		    pdType;
    private bool			  pdIsExpandable;
    private bool			  pdIsReadOny;
    private TypeConverter	pdTypeConverter;

    /// <summary>
    /// The base name is the localized display name, while prop holds the real property name used
    /// for reflection.
    /// </summary>
    public Hzk_ProductChoiseDescriptor(
      string prop, 
      string name, 
      string cat, 
      string desc,
      Type t,
      bool isEx,
      bool isRo,
      TypeConverter typeConverter) : base(name, new Attribute[] {})
    {
      this.pdProperty = prop;
      this.pdName = name;
      this.pdCategory = cat;
      this.pdType = t;
      this.pdIsExpandable = isEx;
      this.pdIsReadOny = isRo;
      this.pdDescription = desc;
      this.pdTypeConverter = typeConverter;
    }

    public override string DisplayName
    {
      get	{return this.pdName;}
    }

    public override Type ComponentType
    {
      get	{return null;}
    }

    public override string Category
    {
      get	{return this.pdCategory;}
    }
    public override bool IsReadOnly
    {
      get	{return this.pdIsReadOny;}
    }
    public override Type PropertyType
    {
      get	{return this.pdType;}
    }
    public override bool CanResetValue(object component)
    {
      return true;
    }
    public override string Description
    {
      get	{return pdDescription;}
    }
    public override TypeConverter Converter
    {
      get {return this.pdTypeConverter;}
    }

    private System.Reflection.PropertyInfo GetProperty(string name)
    {
      return typeof(Hzk_ProductChoise).GetProperty(name);
    }

    /// <summary>
    /// Looks up the property by name on each call and goes through its accessors, so grid edits
    /// trigger the same row resolution and OnChanged as assignments made in code.
    /// </summary>
    public override object GetValue(object component)
    {
      Hzk_ProductChoise p = (Hzk_ProductChoise)component;
      return GetProperty(this.pdProperty).GetValue(p, null);
    }
    public override void SetValue(object component, object value)
    {
      Hzk_ProductChoise p = (Hzk_ProductChoise)component;
      GetProperty(this.pdProperty).SetValue(p, value, null);
    }
    public override bool ShouldSerializeValue(object component)
    {
      return false;
    }
    /// <summary>
    /// Reset assigns an empty string, which the setters treat as a name with no matching row.
    /// </summary>
    public override void ResetValue(object component)
    {
      Hzk_ProductChoise p = (Hzk_ProductChoise)component;
      GetProperty(this.pdProperty).SetValue(p, String.Empty, null);
    }
  }
  #region zugehörige TypeConverter

  /// <summary>
  /// Exclusive standard values make the grid show a dropdown limited to the instance's
  /// Heizkörperarten list.
  /// </summary>
  public class HeizkörperartenConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection(((Hzk_ProductChoise)context.Instance).Heizkörperarten);
    }
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }
  }

  /// <summary>
  /// The same kind of dropdown, filled from the type list that the Heizkörperart setter rebuilds on
  /// each change.
  /// </summary>
  public class HeizkörpertypbezeichnungenConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      return new StandardValuesCollection((
        (Hzk_ProductChoise)context.Instance).Heizkörpertypbezeichnungen);
    }
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }
  }

  #endregion
}
