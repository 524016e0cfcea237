namespace Talrovel.Core.Upw
{
    /// <summary>
    /// The numbers here do not match the XML enum's order, and PWC_AB has no XML counterpart.
    /// </summary>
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
    };
}
