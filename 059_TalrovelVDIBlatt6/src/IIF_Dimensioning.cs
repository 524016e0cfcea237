#region using
using System;
using System.Runtime.InteropServices;
#endregion using
namespace Talrovel.VDI_Blatt6
{
  #region IIF_Dimensioning

  /// <summary>
  /// Interface for Dimensioning
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("BADB806A-8A07-4BC7-8149-1811FB7CA6EF")]
  public interface IIF_Dimensioning
  {
    #region Properties

    #region IF_Base Property

    /// <summary>
    /// Base Property
    /// </summary>
    IF_Base IF_Base { get; set; }
    #endregion IF_Base Property

    /// <summary>
    /// Loads the V D I_6_0_3_0_1_1.
    /// </summary>
    /// <param name="Herst">The Herst.</param>
    /// <param name="Datum">The Datum.</param>
    /// <param name="Choise">The Choise.</param>
    /// <returns></returns>
    bool Load110(string Herst, string Datum, string Choise);

    /// <summary>
    /// Products the is elektro hk.
    /// </summary>
    string Product { get; }

    /// <summary>
    /// Products the is elektro hk.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if [product is elektro hk]; otherwise, <c>false</c>.
    /// </returns>
    bool ElektroHk();

    /// <summary>
    /// Products the is radiator.
    /// </summary>
    /// <returns>
    /// 	<c>true</c> if [product is radiator]; otherwise, <c>false</c>.
    /// </returns>
    bool Radiator();

    /// <summary>
    /// Gets the zubehör liste.
    /// </summary>
    /// <param name="choise">The zubehoerListe.</param>
    /// <returns></returns>
    IF_Zubehoers GetZubehoers(string choise);
    #endregion Properties

    /// <summary>
    /// Vtable slots of this dual interface follow declaration order. Moving or inserting a member
    /// here shifts every later slot for early-bound clients.
    /// </summary>
    string[] GetHerstellerBestellNummern(string tga);

    /// <summary>
    /// Checks the range.
    /// </summary>

    /// <param name="Diminfo">The Diminfo.</param>
    /// <param name="tm">The tm.</param>
    /// <param name="lg">The lg.</param>
    /// <param name="ho">The ho.</param>
    /// <param name="xStr">The x STR.</param>
    /// <param name="xFall">The x fall.</param>
    /// <param name="xStr_Compensated">if set to <c>true</c> [x STR_ compensated].</param>
    /// <param name="xFall_Compensated">if set to <c>true</c> [x fall_ compensated].</param>
    /// <param name="isColdSurface">if set to <c>true</c> [is cold surface].</param>
    /// <returns></returns>
    bool VDI6030_Ok(
        IIF_DimensioningInfo diminfo,
        double tm,
        double lg,
        double ho,
        out double xStr,
        out double xFall,
        out bool xStr_Compensated,
        out bool xFall_Compensated, out bool IsColdSurface
    );

    /// <summary>
    /// Does the specified dim info.
    /// </summary>
    /// <param name="DimInfo">The dim info.</param>
    int Do(IF_DimensioningInfo DimInfo);

    /// <summary>
    /// Return the resultat of the calculation.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns></returns>
    IIF_HzkDim this[int index] { get; }

    /// <summary>
    /// Out values go back to COM callers by reference. The input zweiRohr comes after the outs, so
    /// callers must pass arguments in exactly this order.
    /// </summary>
    bool GetVentilQuerverweis(string tga, out string herstellername, out string revisionsDatum, out string tgaMask, bool zweiRohr);
  };

  #endregion IIF_Dimensioning
}
