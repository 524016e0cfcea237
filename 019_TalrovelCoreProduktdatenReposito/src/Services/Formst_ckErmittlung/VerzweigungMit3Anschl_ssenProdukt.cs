/*
 * Exposes the branch product typed as a three-connection T-piece, while the value itself stays in
 * the base property.
 */
namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Das gefundene Verzweigungsprodukt.</summary>
    public class VerzweigungMit3AnschlüssenProdukt : VerzweigungsProdukt, IVerzweigungMit3AnschlüssenProdukt
    {
        /// <summary>Das Verzweigungsprodukt.</summary>
        /// <value>Das Produkt.</value>
        public new ITformStück Produkt
        {
            // Throws InvalidCastException when the base property holds a branch piece that is not
            // an ITformStück.
            get => (ITformStück)base.Produkt;
            set => base.Produkt = value;
        }
    }
}
