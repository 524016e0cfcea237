/*
 * Checks how AbflussVolumenstromErgebnisViewModel splits the flows of one waste-water section
 * result into rows. Each test builds a view model over a minimal options object, then calls Init
 * with a result made by Ergebnis, and then reads the row collections and shares the view model
 * exposes. The helpers fix the section flows at 2.5, 1, 0.5 and 0 l/s, which total 4 l/s. Only the
 * per-usage-type entries change from test to test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse.AbwasserTeilstreckenErgebnis;
using Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Studio.Abwasser.ViewModels.Ergebnisse;
using Xunit;

namespace Talrovel.Studio.Abwasser.Tests
{
	/// <summary>The flow split of a waste-water section (023), the view model of the flow-split tool view.</summary>
	public class AbflussVolumenstromErgebnisViewModelTests
	{
		/// <summary>The options the calculation reads: the simultaneity values and the factor of the smaller usage types.</summary>
		private class Optionen : IAbwasserAuslegungsOptionenController, AbwasserBerechnungsOptions, AbwasserDimensioningOptions
		{
			/// <summary>
			/// The view model looks up simultaneity values by AbflusskennzahlId, so a usage type in
			/// the result with no entry here is the case the second test rejects.
			/// </summary>
			public IEnumerable<IGleichzeitigkeit> Gleichzeitigkeiten { get; set; }
			public Verhältnis NutzungsArtenFaktor { get; set; }
			public AbwasserTeilstreckenOptions AbwasserTeilstreckenOptions => null;
			/// <summary>
			/// The class is its own dimensioning and calculation options, so only these two values
			/// are set; the other option groups return null.
			/// </summary>
			public AbwasserDimensioningOptions DimensioningOptions => this;
			public AbwasserCapturingOptions CapturingOptions => null;
			public AbwasserBerechnungsOptions BerechnungOptions => this;
			public AbwasserBauteilEigenschaftenOptionen BauteilEigenschaftenOptionen => null;
		}

		/// <summary>
		/// Each usage type gets its Qww, and its sum of connection values is set to twice that, so
		/// Schule with 1.2 l/s gets 2.4 l/s; the section-level flows stay fixed.
		/// </summary>
		private static AbwasserTeilstreckenErgebnis Ergebnis(params (string Id, double Qww)[] nutzungsarten) => new AbwasserTeilstreckenErgebnis
		{
			SchmutzwasserAbflussQww = Volumenstrom.FromLtrProSek(2.5),
			RegenwasserabflussQr = Volumenstrom.FromLtrProSek(1),
			DauerAbflussQc = Volumenstrom.FromLtrProSek(0.5),
			PumpenFörderstromQp = Volumenstrom.Zero,
			GesamtAbwasserAbflussQtot = Volumenstrom.FromLtrProSek(4),
			MaximalerAnschlussWert = Volumenstrom.FromLtrProSek(2),
			AbflussKennzahlErgebnisse = nutzungsarten.Select(n => new AbflussKennzahlErgebnis
			{
				AbflusskennzahlId = n.Id,
				SchmutzwasserAbflussQww = Volumenstrom.FromLtrProSek(n.Qww),
				SummeAnschlusswerte = Volumenstrom.FromLtrProSek(n.Qww * 2)
			}).ToList()
		};

		/// <summary>
		/// The first constructor argument is null, and every usage type named here gets an empty
		/// simultaneity entry with only its id set. The usage-type factor is 0.5.
		/// </summary>
		private static AbflussVolumenstromErgebnisViewModel ViewModel(params string[] gleichzeitigkeiten) => new AbflussVolumenstromErgebnisViewModel(null, new Optionen
		{
			Gleichzeitigkeiten = gleichzeitigkeiten.Select(id => new Gleichzeitigkeit { AbflusskennzahlId = id }).ToArray(),
			NutzungsArtenFaktor = new Verhältnis(0.5)
		});

		[Fact]
		public void TheLargestUsageTypeCountsFullyAndTheOthersWithTheFactor()
		{
			// Wohnung and Gaststätte share the largest flow of 2.0 l/s, so the test covers a tie
			// for the largest usage type.
			var viewModel = ViewModel("Wohnung", "Schule", "Gaststätte");

			// The second argument of Init is null here, just as in the second test.
			viewModel.Init(Ergebnis(("Wohnung", 2.0), ("Schule", 1.2), ("Gaststätte", 2.0)), null);

			// The rows come in the order Qww, Qr, Qc, Qp (2.5, 1, 0.5, 0). The sum of these rows,
			// 4, matches the total checked next.
			Assert.Equal(new[] { 2.5, 1, 0.5, 0 }, viewModel.VolumenstromAufteilungHelpersAbflüsse.Select(h => Math.Round(h.Volumenstrom.InLtrProSek, 6)));
			Assert.Equal(4, viewModel.AbflussTotal.InLtrProSek, 6);
			// Both largest usage types keep 1; the smaller one gets the factor, in the rows and in the shares.
			Assert.Equal(new[] { 1, 0.5, 1 }, viewModel.VolumenstromAufteilungHelpersAbflusskennzahlen.Select(h => h.NutzungsArtenFaktor.Wert));
			// The shares take the same factors as the rows, in the same order.
			Assert.Equal(new[] { 1, 0.5, 1 }, viewModel.NutzungsartenAnteile.Select(a => a.Anteil.Wert));
			// The rows keep the order of the usage types in the result; they are not sorted by
			// flow.
			Assert.Equal("Schule", viewModel.VolumenstromAufteilungHelpersAbflusskennzahlen[1].Abflusskennzahl.AbflusskennzahlId);
			// The one largest-consumer row carries MaximalerAnschlussWert (2 l/s), not the largest
			// Qww of any usage type.
			Assert.Equal(2, Assert.Single(viewModel.VolumenstromAufteilungHelpersGrössterVerbraucher).Volumenstrom.InLtrProSek, 6);
		}

		[Fact]
		public void AUsageTypeWithoutSimultaneityValueIsRejected()
		{
			var viewModel = ViewModel("Wohnung");

			// Schule appears in the result but has no simultaneity value, and Init throws instead
			// of skipping it.
			Assert.Throws<InvalidOperationException>(() => viewModel.Init(Ergebnis(("Wohnung", 2.0), ("Schule", 1.2)), null));
		}
	}
}
