#region usings
using System;
using System.Runtime.InteropServices;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  /// <summary>
  /// Event-Handler for Product changes
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("60B44F15-CD6E-4132-90A1-FE6E3752BB30")]
  public interface IProduct_Events
  {
    /// <summary>
    /// Event that will fire if somebody changes the product.
    /// </summary>
    [DispId(1)]
    void Changed();
  };
  /// <summary>
  /// Interface for choise of Product.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("10ECC68B-EAB2-432A-860E-0F2FE4D1CB9D")]
  public interface IIF_ProductChoise
  {
    /// <summary>
    /// Shows the control.
    /// </summary>
    void ShowControl(IntPtr Parent, Int32 Left, Int32 Top, Int32 Width, Int32 Height);

    /// <summary>
    /// Shows the choise.
    /// Herst und Datum können leere String sein dann einen Typen bestimmen
    /// an Hand des IndexesFour 
    /// H = 0, T = 1, N = 2
    /// sonst suchen nach Herst und Typ 
    /// Index110 != -1 wird auch geprüft sonst nur der Index130
    /// </summary>
    /// <param name="Herst">The Herst.</param>
    /// <param name="Datum">The Datum.</param>
    /// <param name="Index100">The index.</param>
    /// <param name="Index110">The Index110</param>
    /// <returns></returns>
    bool ShowChoise(string Herst, string Datum, Int32 Index100, Int32 Index110);

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="IIF_ProductChoise"/> is enabled.
    /// </summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    bool Enabled { get; set; }
    /// <summary>
    /// Gets the choise.
    /// </summary>
    /// <returns></returns>
    string GetChoise();

    /// <summary>
    /// Gets the TGA.
    /// </summary>
    /// <returns></returns>
    string GetTGA();

    /// <summary>
    /// These names contain 'ö'. Late-bound COM clients must use the exact spelling with the umlaut.
    /// </summary>
    string Heizkörperart { get; set; }
    string Heizkörpertypbezeichnung { get; set; }
    /// <summary>
    /// Each method takes the three other dimensions as parameters and returns a string for the
    /// remaining one.
    /// </summary>
    string GetVDI_Types_AsString(int BH, int BT, int BL);
    string GetVDI_BHs_AsString(string Typ, int BT, int BL);
    string GetVDI_BTs_AsString(string Typ, int BH, int BL);
    string GetVDI_BLs_AsString(string Typ, int BH, int BT);
    /// <summary>
    /// Gets the type of the talrovel HZK.
    /// </summary>
    /// <returns>
    /// The type of the talrovel HZK.
    /// PL-Type = 1, K-Type = 2, F-Type = 3, MG-Type/Duo/Pro = 4, T6-Type = 5
    /// </returns>
    int GetTalrovelHzkType();

    /// <summary>
    /// Gets or sets the IF_ base.
    /// </summary>
    /// <value>The IF_ base.</value>
    IF_Base IF_Base { get; set; }
  };
}
