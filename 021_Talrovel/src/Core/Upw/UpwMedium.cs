/*
 * Lists component media with fixed values from 0 to 23. Saving and loading map them to the XML
 * medium enum by name rather than by value, and PWC_AB is saved as PWC.
 */
namespace Talrovel.Core.Upw
{
    public enum UpwMedium
    {
        None = 0,
        PWC = 1,
        PWH = 2,
        PWH_C = 3,
        PWC_C = 4,
        PWC_AB = 5,
        SW = 6,
        RW = 7,
        LT = 8,
        AMW = 9,
        NE = 10,
        FT = 11,
        VL = 12,
        RL = 13,
        TWWp = 14,
        EVD = 15,
        EVR = 16,
        Su = 17,
        DL = 18,
        K = 19,
        KR = 20,
        SOL = 21,
        USt = 22,
        RWW = 23,
    };
}
