/*
 * Four number kinds, from Manufacturer at 0 to EAN at 3.
 */
namespace Talrovel.VDI_Blatt6
{
  public enum NumberKind
  {
    Manufacturer,
    DataNorm,
    StLB,
    EAN
  };
}
