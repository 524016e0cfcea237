#region usings
using System;
using System.Runtime.InteropServices;
#endregion usings
namespace Talrovel.VDI_Blatt6
{
  /// <summary>
  /// Liste von Zubehörobjekten.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  [Guid("A433CC84-194C-4849-A136-38B172739CE0")]
  public interface IIF_Zubehoers
  {
    /// <summary>
    /// Gets the items.
    /// </summary>
    /// <param name="i">The index.</param>
    /// <returns></returns>
    IIF_Zubehoer GetItem(int i);
    /// <summary>
    /// Get the Count of Zubehörs.
    /// </summary>
    /// <returns></returns>
    int Count { get; }
  };
}
