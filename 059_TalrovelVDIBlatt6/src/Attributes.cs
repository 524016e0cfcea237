/*
 * Declares ChangedDelegate, a callback type that takes no arguments and returns nothing.
 */
#region using
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Win;
using System.Windows.Forms;
#endregion using
namespace Talrovel.VDI_Blatt6
{
  #region ChangedDelegate

  public delegate void ChangedDelegate();
  #endregion ChangedDelegate
}
