namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    /// <summary>
    /// Branch part type.
    /// </summary>
    public enum VerzweigungsBauteilTyp
    {
        Tstück,
        VereinigungsTstück,
        DoppelDose,
        PwcThermoTrenner,
        PwhThermoTrenner,
        VereinigungsKreuzstück,
        /// <summary>
        /// Marker for branch types that the lookup cannot handle.
        /// </summary>
        NotSupported,
        Kreuzstück,
        NurAbzweig,
        // Types derived from the connection codes of a VDI 3805 sheet 29 fitting.
        Teilstrom2Räume,
        Trennstelle,
        Vereinigungsstelle,
        Teilstrom = Tstück,
        Zusammenfluss = VereinigungsTstück,
        Kreuz = Kreuzstück,
        Unknown = NotSupported
    }
}
