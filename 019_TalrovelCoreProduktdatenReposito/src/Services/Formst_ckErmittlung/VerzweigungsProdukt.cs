namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using Talrovel.Core.Produktdaten.Exceptions;
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Implements <see cref="IVerzweigungsProdukt" />.</summary>
    public class VerzweigungsProdukt : IVerzweigungsProdukt
    {
        /// <summary>Das Verzweigungsprodukt.</summary>
        /// <value>Das Produkt.</value>
        public IVerzweigungsStück Produkt { get; set; }

        /// <summary>Eine Exception, falls das Produkt nicht gefunden oder nicht kompatibel gefunden wurde.</summary>
        /// <value>Die Exception (null falls keine aufgetreten ist).</value>
        public InvalidProductDataException Exception { get; set; }

        /// <summary>Der erste Verzweigungs-Anschluss.</summary>
        /// <value>Der Anschluss.</value>
        public IGeometrieAnschlussDaten VerzweigungsAnschluss1 { get; set; }

        /// <summary>Der zweite Verzweigungs-Anschluss.</summary>
        /// <value>Der Anschluss.</value>
        public IGeometrieAnschlussDaten VerzweigungsAnschluss2 { get; set; }

        /// <summary>Der Verzweigungsabbzweig.</summary>
        /// <value>Der Anschluss.</value>
        public IGeometrieAnschlussDaten VerzweigungsAnschlussAbzweig { get; set; }
    }
}
