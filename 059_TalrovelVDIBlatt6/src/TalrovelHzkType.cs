/*
 * Seven heater categories numbered 0 to 6; NotDefined, 0, is the default.
 */
namespace Talrovel.VDI_Blatt6
{
  public enum TalrovelHzkType
  {
    NotDefined,
    Panelradiator,
    Radiator,
    Convector,
    Compactradiator,
    T6,
    Bathroomradiator
  };
}
