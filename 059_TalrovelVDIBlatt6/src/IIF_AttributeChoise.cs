/*
 * Declares the COM pair for an attribute choice control. A dispatch event interface raises Changed
 * as DispId 1. A dual interface places the control in a parent window given by handle and bounds,
 * presets a choice for a manufacturer and revision date, reads the choice back, switches read-only
 * mode and holds the shared IF_Base.
 */
#region usings
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  #region events
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  [Guid("828548C4-974C-44F5-8040-DE89787BEF35")]
  public interface IAttributes_Events
  {
    [DispId(1)]
    void Changed();
  };
  #endregion events
  #region IIF_AttributeChoise
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("61D34F77-60DE-406A-BA07-F80B74F8EC04")]
  public interface IIF_AttributeChoise
  {
    void ShowControl(IntPtr Parent, Int32 Left, Int32 Top, Int32 Width, Int32 Height);
    void ShowChoise(string Hersteller, string Revdatum, string Choise);
    bool ReadOnly { get; set; }
    string GetChoise();
    IF_Base IF_Base { get; set; }
  };
  #endregion IIF_AttributeChoise
}
