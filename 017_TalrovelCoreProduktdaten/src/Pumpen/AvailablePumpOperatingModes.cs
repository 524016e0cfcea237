/*
 * Lists which control modes a pump offers; Both is 3, the bitwise OR of 1 and 2, and no member has
 * the value 0.
 */
using System.ComponentModel;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public enum AvailablePumpOperatingModes
    {
        [Description("Kennlinie")]
        CharacteristicLine = 1,
        [Description("Konstantdruck")]
        DeltaPConstant = 2,
        [Description("Kennlinie/Konstantdruck")]
        Both = 3
    }
}
