/*
 * Declares the COM pair for a heater type choice control. IHzkTypeChoise_Events raises Changed as
 * DispId 1. IIF_HzkTypeChoise places the control in a parent window and holds the product choice
 * and the dimension tables. It reads and sets four selections, BHs, BTs, BLs and Types, each as a
 * string, and each has an All query and a setter with an All flag.
 */
#region usings
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  #region events
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("99B370E4-AC9A-465F-A60C-A6002DDE60CE")]
  public interface IHzkTypeChoise_Events
  {
    [DispId(1)]
    void Changed();

  };
  #endregion events
  #region IIF_HzkChoise
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("47B6B2B7-E3EA-4736-AB70-8E3B33E81D0F")]
  public interface IIF_HzkTypeChoise
  {
    void ShowControl(IntPtr Parent, Int32 Left, Int32 Top, Int32 Width, Int32 Height);

    IF_ProductChoise ProdChoise { get; set; }
    Hzk_Typen_Masse Hzk_Typen_Masse { get; set; }
    string GetBHs();
    bool AllBHs();


    string GetBTs();
    bool AllBTs();


    string GetBLs();
    bool AllBLs();


    string GetTypes();
    bool AllTypes();


    bool SetBHs(string S,bool All);
    bool SetBTs(string S, bool All);
    bool SetBLs(string S, bool All);
    bool SetTypes(string S, bool All);
    bool Enabled { get; set; }
  };
  #endregion IIF_HzkTypeChoise
}
