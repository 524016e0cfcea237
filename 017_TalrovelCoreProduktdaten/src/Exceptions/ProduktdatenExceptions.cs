using System;
using Talrovel.Common.Exceptions;

namespace Talrovel.Core.Produktdaten.Exceptions
{
    /// <summary>
    /// The product data are wrong or incomplete for what was asked of them.
    /// </summary>
    public class InvalidProductDataException : TalrovelException
    {
        public InvalidProductDataException(DitaText ditaText) : base(ditaText) { }
        public InvalidProductDataException(DitaText ditaText, Exception innerException) : base(ditaText, innerException) { }
    }

    /// <summary>
    /// A value the calculation needs is missing from the product's data.
    /// </summary>
    public class MissingDataException : InvalidProductDataException
    {
        public MissingDataException(string produkt, string fehlendeDaten)
            : base(new DitaText(nameof(MissingDataException), produkt, fehlendeDaten))
        {
            Produkt = produkt;
            FehlendeDaten = fehlendeDaten;
        }

        public string Produkt { get; }
        public string FehlendeDaten { get; }
    }

    public class ZetawertNotFoundException : InvalidProductDataException
    {
        public ZetawertNotFoundException(DitaText ditaText) : base(ditaText) { }
    }

    public class KvWertOutOfRangeException : InvalidProductDataException
    {
        public KvWertOutOfRangeException(DitaText ditaText) : base(ditaText) { }
    }

    public class DruckverlustBerechnungsException : InvalidProductDataException
    {
        public DruckverlustBerechnungsException(DitaText ditaText) : base(ditaText) { }
    }

    /// <summary>
    /// No product (of the wanted type) exists for a Datanorm link.
    /// </summary>
    public class ProduktNotFoundException : TalrovelException
    {
        public ProduktNotFoundException(DitaText ditaText) : base(ditaText) { }
    }

    /// <summary>
    /// The adapter search would have to try more combinations than allowed.
    /// </summary>
    public class ToManyAdapterCombinationsException : TalrovelException
    {
        public ToManyAdapterCombinationsException(DitaText ditaText) : base(ditaText) { }
    }
}
