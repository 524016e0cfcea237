using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the labelling (027 adapter with the label models 002-005, 050) through the start.</summary>
	[Collection("Console")]
	public class BeschriftungJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "BeschriftungJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StringWriter _console = new StringWriter();
		private readonly TextWriter _stdout = Console.Out;
		private readonly StudioHost _host;

		public BeschriftungJobs()
		{
			Directory.CreateDirectory(_folder);
			Console.SetOut(_console);
			_host = new StudioHost(_output);
			_host.UnityContainer.RegisterType<Talrovel.Studio.CadApi.Services.ICadAccentuationService, Talrovel.Studio.CadApi.Services.CadAccentuationService>(new HierarchicalLifetimeManager());
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		public void Dispose()
		{
			Console.SetOut(_stdout);
			Directory.Delete(_folder, true);
		}

		/// <summary>A waste-water stack 1 (0,3 down to 0,0) and the pipe 2 leaving its foot; one layer of each trade.</summary>
		private const string Netz =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />"
			+ "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"SW\" Start=\"0,3,0\" End=\"0,0,0\" /><Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" />";

		private IDwgDocument Öffne()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + Netz + "</Drawing>");
			var document = (IDwgDocument)_host.ProjectServices.OpenDocument(fileName);
			document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>().SelectedGewerk = AbwasserGewerk.Gewerk;
			return document;
		}

		[Fact]
		public void TheAdapterRegistersTheLabelProvidersOfEachTradeOnDrawingOpen()
		{
			var document = Öffne();

			Assert.Contains("Plug-in geladen: Adapter (Talrovel.Studio.Beschriftung.Adapter)", _output.ToString());
			Assert.Equal("TrinkwasserBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
			Assert.Equal("HeizungsBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(HeizungsGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
			Assert.Equal("AbwasserBeschriftungsDatenProviderAdapter", document.GetGewerkContainer(AbwasserGewerk.Gewerk).Resolve<IBeschriftungsDatenProviderAlt>().GetType().Name);
		}

		[Fact]
		public void APipeOfTheCalculatedNetworkGetsTheTextOfItsSection()
		{
			var document = Öffne();
			_host.Run(new StringReader("RecalculateResults\n"));
			var gewerk = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			var rohr = document.CadDocument.GetEntityRepository().TryGetEntity(new CadHandle("2"));

			var provider = gewerk.Resolve<IBeschriftungsDatenProviderAlt>();

			Assert.NotNull(provider.TryGetBeschriftungsObjectTyp(rohr));
			Assert.Matches(@"^TS \d+$", provider.GetBeschriftungsText(rohr, "Teilstreckennummer", "TS {0}"));
			Assert.Contains(provider.GetAvailableBeschriftungsMerkmale(rohr), v => v.Description == "Anzahl WCs");
		}
	}
}
