using System;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the drinking-water trade (044 library, 047 views plug-in, 046 reports plug-in) through the start.</summary>
	public class TrinkwasserJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "TrinkwasserJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;

		public TrinkwasserJobs()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			// The legend service of the trade's analysis panel is registered by the labelling UI plug-in (009), not yet joined.
			_host.UnityContainer.RegisterType<ILegendenService, LegendenService>();
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		public void Dispose() => Directory.Delete(_folder, true);

		/// <summary>A riser scheme with a cold-water pipe (0,0 to 3,0).</summary>
		private const string Kaltwasserleitung =
			"<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\" />";

		private IDwgDocument Öffne(string inhalt)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\">" + inhalt + "</Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(fileName);
			Assert.True(document != null, _output.ToString());
			return document;
		}

		[Fact]
		public void TheTradeRegistersOnDrawingOpen()
		{
			var document = Öffne(Kaltwasserleitung);

			Assert.Contains("Plug-in geladen: Trinkwasserplugin (Talrovel.Studio.Trinkwasser.Views)", _output.ToString());
			var controller = document.GetGewerkContainer(TrinkwasserGewerk.Gewerk).Resolve<IBerechnungsController>();
			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
		}
	}
}
