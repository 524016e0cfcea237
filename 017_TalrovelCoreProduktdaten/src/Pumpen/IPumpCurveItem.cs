/*
 * Holds one point of a pump curve; head and flow are settable, while power draw is read-only.
 */
namespace Talrovel.Core.Produktdaten.Pumpen
{
    public interface IPumpCurveItem
    {
        double Förderhöhe { get; set; }
        double Leistungsaufnahme { get; }
        double Volumenstrom { get; set; }
    }
}
