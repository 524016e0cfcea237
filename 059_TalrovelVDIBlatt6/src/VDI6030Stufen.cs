/*
 * Three internal levels, Stufe1 to Stufe3, with values 0 to 2.
 */
namespace Talrovel.VDI_Blatt6
{
  internal enum VDI6030Stufen
  {
    Stufe1,
    Stufe2,
    Stufe3
  };
}
