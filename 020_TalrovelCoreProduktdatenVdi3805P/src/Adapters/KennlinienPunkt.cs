namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters
{
    /// <summary>
    /// Anmerkung: Eine stufenlose kompensierte Einstellung muss vom Datenprovider als isStufenlos gekennzeichnet werden.
    /// </summary>
    public class KennlinienPunkt
    {
        public double? EinstellungNumerisch { get; set; }
        public double? SchritteEinstellung { get; set; }
        public string EinstellungAlphanumerisch { get; set; }
        /// <summary>
        /// A numeric point without a step count, or with zero steps, counts as stepless;
        /// alphanumeric points are never stepless.
        /// </summary>
        public bool IsStufenloseEinstellung => EinstellungNumerisch.HasValue && (SchritteEinstellung.HasValue ? SchritteEinstellung.Value == 0 : true);

        public double? Value { get; set; }
    }
}
