#region using
using System.Windows.Forms;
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
}
