/*
 * Defines the pump location, operating mode, application area, design type and wastewater type
 * used by the pump interfaces; each member carries a German DescriptionAttribute text that can be
 * read through reflection.
 */
using System.ComponentModel;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public enum PumpLocation
    {
        [Description("Innerhalb von Gebäuden")]
        Indoor = 0,
        [Description("Außerhalb von Gebäuden")]
        Outdoor = 1
    }

    /// <summary>
    /// Numbered from 0, unlike AvailablePumpOperatingModes, which starts at 1, so casting between
    /// the two by number shifts meaning: DeltaPConstant here is 1, which there is
    /// CharacteristicLine.
    /// </summary>
    public enum PumpOperationMode
    {
        [Description("Kennlinie")]
        CharacteristicLine = 0,
        [Description("Konstantdruck")]
        DeltaPConstant = 1
    }

    /// <summary>
    /// Values run from 1 to 5 with Sonstige at 999, so a value of zero matches no member.
    /// </summary>
    public enum PumpenAnwendungsBereich
    {
        [Description("Heizung, Raumlufttechnik, Kälte")]
        HeizungRaumlufttechnikKälte = 1,
        [Description("Trinkwarmwasser")]
        Trinkwarmwasser = 2,
        [Description("Wasserversorgung, Druckerhöhung")]
        WasserversorgungDruckerhöhung = 3,
        [Description("Wasserentsorgung")]
        Wasserentsorgung = 4,
        [Description("Solar")]
        Solar = 5,
        [Description("Sonstige")]
        Sonstige = 999
    }

    /// <summary>
    /// Numbered 1 to 9 with Sonstige at 999; the three parallel variants are 6, 8 and 9.
    /// </summary>
    public enum PumpenBauart
    {
        [Description("Inline-Pumpe")]
        InlinePumpe = 1,
        [Description("Block-Pumpe")]
        BlockPumpe = 2,
        [Description("Grundplatten-Pumpe")]
        GrundplattenPumpe = 3,
        [Description("Unterwassermotorpumpe")]
        UnterwassermotorPumpe = 4,
        [Description("Eintauchpumpe")]
        Eintauchpumpe = 5,
        [Description("Inline-Doppelpumpe (parallel)")]
        InlineDoppelpumpeParallel = 6,
        [Description("Einpumpenanlage")]
        Einpumpenanlage = 7,
        [Description("Doppelpumpenanlage (parallel)")]
        DoppelpumpenanlageParallel = 8,
        [Description("Mehrpumpenanlage (parallel)")]
        MehrpumpenanlageParallel = 9,
        [Description("Sonsige")]
        Sonstige = 999
    }

    public enum WastewaterType
    {
        [Description("Mit Fäkalien")]
        WithExcrements = 0,
        [Description("Ohne Fäkalien")]
        WithoutExcrements = 1
    }
}
