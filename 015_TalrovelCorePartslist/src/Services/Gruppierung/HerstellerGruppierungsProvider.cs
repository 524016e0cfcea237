/*
 * Groups parts-list items by manufacturer, then main goods group, goods group, article
 * Anbindnummer and Datanorm row, filling all five levels that the base class sorts on. Numeric
 * keys are written as ten-digit zero-padded strings so that the base class's string ordering
 * matches numeric order. Only the first three levels are given display names.
 */
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.HerstellerLibrary.Contracts;

namespace Talrovel.Core.Partslist.Services.Gruppierung
{
    public class HerstellerGruppierungsProvider : GruppierungsProvider
    {
        private static readonly string[] EbenenNamen = {"Hersteller", "Hauptwarengruppe", "Warengruppe",};

        public HerstellerGruppierungsProvider()
        {
            Beschreibung = "Gruppiert die Stückliste nach Herstellern.";
            DisplayName = "Hersteller";
            IsEnabled = true;
            Priority = 10;
        }

        protected override void GruppiereStück(IGroupAble stück, Artikel artikel, IDatanormRepository datanormRepository,
            IHerstellerRepository herstellerRepository)
        {
            // Five entries, matching the five levels compared by SortiereStücklisteNachEbenen.
            stück.GliederungsEbenen = new GliederungsEbene[5];
            // Padding keeps string order numeric: priority 42 becomes "0000000042" and sorts
            // before "0000000100", whereas "42" would sort after "100". The name falls back to
            // UnbekannterHerstellerText when the lookup or its Name1 yields null.
            stück.GliederungsEbenen[0] =
                new GliederungsEbene(stück.HerstellerPriorität.ToString("D10"))
                {
                    DisplayName = herstellerRepository.TryGetHersteller(stück.Stück.DatanormLink.HerstellerId)?.Name1
                                    ?? herstellerRepository.UnbekannterHerstellerText
                };
            stück.GliederungsEbenen[1] =
                new GliederungsEbene(stück.HauptWarengruppenRowId.ToString("D10"))
                {
                    DisplayName = stück.HauptWarengruppenBezeichnung
                };

            stück.GliederungsEbenen[2] =
                new GliederungsEbene(stück.WarengruppenRowId.ToString("D10"))
                {
                    DisplayName = stück.WarengruppenBezeichnung
                };

            // artikel is null when the Datanorm lookup found nothing, and the level is then built
            // from null.
            stück.GliederungsEbenen[3] = new GliederungsEbene(artikel?.Anbindnummer);
            stück.GliederungsEbenen[4] = new GliederungsEbene( stück.DatanormRowId.ToString("D10") );
        }

        protected override string TryGetNameVonAnzuzeigendeEbene(int indexVonGruppierungsEbene)
        {
            // Returning null from index 3 on ends the base class's name loop after three names, so
            // levels 3 and 4 only affect sorting.
            if (indexVonGruppierungsEbene > 2)
            {
                return null;
            }
            else
            {
                return EbenenNamen[indexVonGruppierungsEbene];
            }
        }
    }
}
