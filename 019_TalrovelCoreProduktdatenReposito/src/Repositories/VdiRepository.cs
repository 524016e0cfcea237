using Talrovel.Common.Domaintypes;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.VDI3805;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Records;
using System.Linq;

namespace Talrovel.Core.Produktdaten.Repository.Repositories
{
    /// <summary>
    /// Resolves a catalog entry to its article link from the VDI 3805 records, and resolves the
    /// manufacturer id through the manufacturer repository.
    /// </summary>
    public class VdiRepository : IVdiRepository
    {
        private readonly Vdi3805Library _vdi3805Library;

        private readonly IHerstellerRepository _herstellerRepository;

        public VdiRepository(Vdi3805Library vdi3805Library, IHerstellerRepository herstellerRepository)
        {
            _vdi3805Library = vdi3805Library;
            _herstellerRepository = herstellerRepository;
        }

        public DatanormLink TryGetDatanormLink(int blattNummer, string herstellerName, string revisionsDatum, string tgaNummer)
        {
            // Den Vorlaufdatensatz im VDI Blatt mit der entsprechenden Revision suchen
            var vorlaufdatensatz = _vdi3805Library.Records.OfType<Vorlaufdatensatz>().SingleOrDefault(vds => vds.BlattNummer == blattNummer && vds.Herstellername == herstellerName && vds.Revisionsdatum == revisionsDatum);
            
            if (vorlaufdatensatz == null)
            {
                // Keinen Vorlaufdatensatz im VDI Blatt mit der entsprechenden Revision gefunden
                return null;
            }

            // Alle passenden TgaNummern im Vorlaufdatensatz suchen
            var passendeTgaNummern = vorlaufdatensatz.GetFlattenSubRecords().OfType<TgaNummer>().Where(tgan => Matches(tgan.Nummer, tgaNummer));

            // Zero or several matching TGA numbers both return null. An ambiguous wildcard match
            // never picks a candidate.
            if (passendeTgaNummern.Count() != 1)
            {
                // Keine eindeutige TgaNummer in dem Vorlaufdatensatz gefunden
                return null;
            }

            // Erste Artikelnummer suchen, default wäre null
            var datanormId = passendeTgaNummern
                .Single()
                .SubRecords
                .OfType<Artikelnummern>()
                .FirstOrDefault()
                ?.DatanormNummer;

            // This is null when the TGA number has no article-number subrecord, or when the first
            // one carries no Datanorm number.
            if (datanormId == null)
            {
                // In der TGA Nummer keine Artikelnummern gefunden
                return null;
            }

            // Die Hersteller Id mit dem Hersteller Namen suchen
            var herstellerId = _herstellerRepository
                .TryGetHerstellerId(blattNummer, herstellerName);

            if (herstellerId == null)
            {
                // Keine Hersteller Id zum Hersteller Namen gefunden
                return null;
            }

            // Link mit der Artikelnummer und der Hersteller Id bilden und zurückgeben
            return new DatanormLink(herstellerId, datanormId);
        }

        /// <summary>
        /// A '?' on either side matches any character, and the lengths must be equal. For example,
        /// "12?4" matches "1234" but not "123".
        /// </summary>
        private bool Matches(string tgaNummer, string mask)
        {
            if (tgaNummer.Length != mask.Length)
            {
                return false;
            }
            for (var i = 0; i < tgaNummer.Length; i++)
            {
                if (tgaNummer[i] != '?' && mask[i] != '?' && tgaNummer[i] != mask[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
