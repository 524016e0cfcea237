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
        NotSupported
    }
}
