/*
 * Extension methods that turn raw text fields of VDI 3805 records into typed values: a
 * connection's Kurzzeichen string becomes an enum member, and a Vorlaufdatensatz's revision text
 * becomes a DateTime.
 */
using System;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.Core.Produktdaten.RohreFormstücke;

using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt17.Records;
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions
{
    public static class VdiLibraryExtensions
    {
        /// <summary>
        /// Enum.Parse is case-sensitive here and throws ArgumentException when Kurzzeichen names no
        /// member of the enum.
        /// </summary>
        public static EinzelwiderstandsKurzzeichen GetEinzelwiderstandsKurzzeichen
            (this AbmessungsbezogeneFormstückAnschlussdaten abmessungsbezogeneFormstückAnschlussdaten)
            => (EinzelwiderstandsKurzzeichen)Enum.Parse(typeof(EinzelwiderstandsKurzzeichen), abmessungsbezogeneFormstückAnschlussdaten.Kurzzeichen);

        public static DateTime GetRevisionsDatum(this Vorlaufdatensatz vorlaufdatensatz)
        {
            // Revisionsdatum is read as eight digits in year, month, day order; a shorter string,
            // non-digit characters or an impossible day throw.
            int year = int.Parse(vorlaufdatensatz.Revisionsdatum.Substring(0, 4));
            int month = int.Parse(vorlaufdatensatz.Revisionsdatum.Substring(4, 2));
            int day = int.Parse(vorlaufdatensatz.Revisionsdatum.Substring(6, 2));

            return new DateTime(year, month, day);
        }

    }
}
