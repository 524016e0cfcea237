#region using
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
#endregion using
namespace Talrovel.VDI_Blatt6
{
  #region Delegates
  /// <summary>
  /// Both are parameterless, matching LoadDataset and DatasetLoaded in IIF_Base_Events.
  /// </summary>
  public delegate void LoadDatasetDelegate();
  public delegate void DatasetLoadedDelegate();

  #endregion Delegates
  #region IF_Base
  /// <summary>
  /// Common base of the choice and sizing controls: knows the installed data sets (Hzk_Base) and
  /// loads one by manufacturer and revision date.
  /// </summary>
  [Guid("4F1C3E0A-7B52-4C2D-9E61-0D6B8A3F2C11"), ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  [ComSourceInterfaces(typeof(IIF_Base_Events))]
  public class IF_Base : IIF_Base
  {
    public Hzk_Base hzk_base;

    public event LoadDatasetDelegate LoadDataset;
    public event DatasetLoadedDelegate DatasetLoaded;

    /// <summary>
    /// Reads the data sets of HzkPath once; later calls keep them.
    /// </summary>
    public void Init()
    {
      if (hzk_base == null)
      {
        hzk_base = new Hzk_Base();
        hzk_base.Init();
      }
    }

    public void SetCulture(string culture)
    {
      CultureInfo ci = new CultureInfo(culture);
      Thread.CurrentThread.CurrentCulture = ci;
      Thread.CurrentThread.CurrentUICulture = ci;
      Properties.Localization.Culture = ci;
    }

    /// <summary>
    /// One line "Herstellername;Revisionsdatum" (short date) per data set.
    /// </summary>
    public string GetVDI_DS()
    {
      Init();
      StringBuilder sb = new StringBuilder();
      foreach (VDI_DS ds in hzk_base.VDI_Items.Values)
      {
        DS_Main.SA010Row r010 = (DS_Main.SA010Row)ds.rv010.Row;
        sb.AppendFormat("{0};{1}\n", r010.Herstellername, hzk_base.ConvertVDIDateToShortDate(r010.Revisionsdatum));
      }
      return sb.ToString();
    }

    /// <summary>
    /// The data set of the manufacturer with the revision date "YYYYMMDD", null if none is installed.
    /// </summary>
    public VDI_DS LoadHerst(string herst, string vdiDate)
    {
      Init();
      string key = herst + ";" + vdiDate;
      if (hzk_base.VDI_Items.ContainsKey(key))
        return (VDI_DS)hzk_base.VDI_Items[key];
      return null;
    }

    public bool LoadDatensatz(string Hersteller, string Revdatum)
    {
      Init();
      VDI_DS ds = LoadHerst(Hersteller, hzk_base.ConvertShortDateToVDIDate(Revdatum));
      if (ds == null)
        return false;
      OnLoadDataset();
      ds.LoadComplete(null, false);
      OnDatasetLoaded();
      return true;
    }

    public void OnLoadDataset()
    {
      if (LoadDataset != null)
        LoadDataset();
    }

    public void OnDatasetLoaded()
    {
      if (DatasetLoaded != null)
        DatasetLoaded();
    }
  }
  #endregion IF_Base
}
