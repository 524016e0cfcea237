/*
 * Restricts the allowed manufacturers to the list stored for one manufacturer ID, read again from
 * the factory's collection each time the set is built.
 */
using Talrovel.Core.Manufacturer.HerstellerAuswahl;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.Persistence.Services
{
    public class DokumentHerstellerFilterRepository : HerstellerFilterRepository
    {
        private readonly string _herstellerId;

        public DokumentHerstellerFilterRepository(Func<IHerstellerAuswahlDatenCollection> herstellerAuswahlDatenCollectionFactory, string herstellerId)
               : base(herstellerAuswahlDatenCollectionFactory)
        {
            _herstellerId = herstellerId;
        }

        protected override HashSet<string> CreateAllowedHersteller()
        {
            // Single throws if the collection holds no entry or more than one entry with this ID;
            // duplicate names in the list collapse in the returned set.
            var erlaubteHersteller = HerstellerAuswahlDatenCollectionFactory
                .Invoke()
                .Single(h => h.HerstellerId == _herstellerId)
                .ErlaubteHersteller;

            return new HashSet<string>(erlaubteHersteller);
        }
    }
}
