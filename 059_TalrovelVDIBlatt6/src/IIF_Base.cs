#region usings
using System;
using System.Runtime.InteropServices;
using Infragistics.Win;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  #region IIF_Base Members

  /// <summary>
  /// Interface for the base class
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("AC3191BC-104C-4AF8-9F2C-E361B0736314")]
  public interface IIF_Base
  {
    /// <summary>
    /// Sets the culture.
    /// </summary>
    /// <param name="culture">The culture.</param>
    void SetCulture(string culture);

    /// <summary>
    /// Gets the VDI_ DS.
    /// </summary>
    string GetVDI_DS();

    /// <summary>
    /// Loads the datensatz.
    /// </summary>
    bool LoadDatensatz(string Hersteller, string Revdatum);
  };

  /// <summary>
  /// Event-Handler for Events in IIF_Base
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("6956F52C-21CD-4DFA-8364-3490ABF041D4")]
  public interface IIF_Base_Events
  {
    /// <summary>
    /// Events that are thrown that the dataset should be loaded.
    /// </summary>
    [DispId(1)]
    void LoadDataset();

    /// <summary>
    /// Events that is torwn that the dataset is loaded.
    /// </summary>
    [DispId(2)]
    void DatasetLoaded();
  };

  #endregion IIF_Base Members

}
