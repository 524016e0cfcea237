/*
 * Extension methods on a fluid section-sequence view model that total or list appliance pressure
 * losses along its sections. Appliances for which IstHausanschlussZählerOderLeitung holds are
 * skipped. Both loss methods first call GetBetriebsFall to fix one operating case. For each
 * remaining appliance they then read its section's data for that case and compute the loss from
 * that data's volume flow.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fluid.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Extensions;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Fluid.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.FließwegTabelle;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Dialoge.TrinkwasserErgebnisse.Extensions
{
    /// <summary>
    /// Helpers for pressure-loss reporting in the drinking-water results dialog.
    /// </summary>
    public static class TeilstreckenFolgeViewModelExtensions
    {
       
        /// <summary>
        /// Returns the sum of the per-appliance losses that
        /// GetApparateUndDruckverlustOhneHausanschlussZählerOderLeitung lists, using the same
        /// filter and calculation, without keeping the individual values.
        /// </summary>
        public static DruckVerlust? GetApparateDruckverlustOhneHausanschlussZählerOderLeitung(this FluidTeilstreckenFolgeViewModel viewModel)
        {
            // Fetched once so that every appliance in every section is evaluated under the same
            // operating case.
            var betriebsFall = viewModel.GetBetriebsFall();
            // Each appliance is paired with its section, because both the exclusion test and the
            // case data depend on the section. The later cast requires every remaining appliance
            // to also implement INennweitenUnabhängigerDruckverlust, otherwise it throws
            // InvalidCastException.
            return viewModel.Teilstrecken
                .SelectMany(teilstrecke => teilstrecke.Einbauteile.OfType<IApparateDruckverlust>(),
                    (teilstrecke, apparat) => new
                    {
                        apparat,
                        teilstrecke
                    }).Where(b => !b.apparat.IstHausanschlussZählerOderLeitung(b.teilstrecke))
                .Select(b => new
                {
                    b,
                    betriebsFallDaten = b.teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(betriebsFall)
                })
                .Select(b => ((INennweitenUnabhängigerDruckverlust)b.b.apparat).BerechneDruckverlust(
                        (b.betriebsFallDaten.GetTrinkwasserDaten()).Volumenstrom.Value))
                .Sum();
        }

        /// <summary>
        /// Pairs are kept in section order. A List of KeyValuePair keeps repeated appliances as
        /// separate entries, where a dictionary would reject them.
        /// </summary>
        public static List<KeyValuePair<IApparateDruckverlust, DruckVerlust>> GetApparateUndDruckverlustOhneHausanschlussZählerOderLeitung(this FluidTeilstreckenFolgeViewModel viewModel)
        {
            var betriebsFall = viewModel.GetBetriebsFall();
            return viewModel.Teilstrecken
                .SelectMany(teilstrecke => teilstrecke.Einbauteile.OfType<IApparateDruckverlust>(),
                    (teilstrecke, apparat) => new
                    {
                        apparat,
                        teilstrecke
                    }).Where(b => !b.apparat.IstHausanschlussZählerOderLeitung(b.teilstrecke))
                .Select(b => new
                {
                    b,
                    betriebsFallDaten = b.teilstrecke.GetTeilstreckenDatenDesBetriebsFalls(betriebsFall)
                })
                .Select(b => new
                {
                    b,
                    druckverlust = ((INennweitenUnabhängigerDruckverlust)b.b.apparat).BerechneDruckverlust(
                         (b.betriebsFallDaten.GetTrinkwasserDaten()).Volumenstrom.Value)
                })
                .Select(b => new KeyValuePair<IApparateDruckverlust, DruckVerlust>(b.b.b.apparat, b.druckverlust))
                .ToList();
        }


        public static BetriebsFall GetBetriebsFall(this FluidTeilstreckenFolgeViewModel viewModel)
        {
            // Last() throws on a sequence with no sections; only the final section's design case
            // decides.
            if (!(viewModel is ZirkulationsKreisViewModel))
                return viewModel.Teilstrecken.Last().AuslegungsFall.BetriebsFall;

            // Reached only for ZirkulationsKreisViewModel, so this cast succeeds.
            return ((ZirkulationsKreisViewModel) viewModel).ZirkulationsAnlageBetriebsFall;
        }
    }
}
