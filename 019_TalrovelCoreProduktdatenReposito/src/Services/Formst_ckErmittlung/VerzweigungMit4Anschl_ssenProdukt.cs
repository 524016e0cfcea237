namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Implements <see cref="IVerzweigungMit4AnschlüssenProdukt" />.</summary>
    public class VerzweigungMit4AnschlüssenProdukt : VerzweigungsProdukt, IVerzweigungMit4AnschlüssenProdukt
    {
        /// <summary>Der zweite Verzweigungs-Anschluss.</summary>
        /// <value>Der Anschluss.</value>
        public IGeometrieAnschlussDaten VerzweigungsAnschlussAbzweig2 { get; set; }
    }
}
