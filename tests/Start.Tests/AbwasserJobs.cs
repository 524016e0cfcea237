using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>Jobs of the waste-water trade (023 library, 026 views plug-in, 025 reports plug-in) through the start.</summary>
	public class AbwasserJobs : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "AbwasserJobs_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;

		public AbwasserJobs()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			// The legend service of the trade's analysis panel is registered by the labelling UI plug-in (009), not yet joined.
			_host.UnityContainer.RegisterType<ILegendenService, LegendenService>();
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}

		public void Dispose() => Directory.Delete(_folder, true);

		/// <summary>A riser scheme with a foul-water stack (0,3 down to 0,0) and the collector leaving it (to 3,0).</summary>
		private const string Fallleitung =
			"<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"SW\" Start=\"0,3,0\" End=\"0,0,0\" />"
			+ "<Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" />";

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
			var document = Öffne(Fallleitung);

			Assert.Contains("Plug-in geladen: Abwasserplugin (Talrovel.Studio.Abwasser.Views)", _output.ToString());
			var gewerkContainer = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			var controller = gewerkContainer.Resolve<IBerechnungsController>();
			Assert.Equal(AuslegungsStatus.UnBerechnet, controller.AuslegungsStatus);
		}
	}
}
namespace Talrovel.Studio.Tests
{
	public class AbwasserScratch : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "AbwasserScratch_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;
		public AbwasserScratch()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			_host.UnityContainer.RegisterType<ILegendenService, LegendenService>();
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
		}
		public void Dispose() => Directory.Delete(_folder, true);
		[Fact]
		public void Scratch()
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" /><Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
			+ "<Line Handle=\"1\" Layer=\"SW\" Start=\"0,3,0\" End=\"0,0,0\" /><Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\" /></Drawing>");
			IDwgDocument document = null;
			try { document = (IDwgDocument)_host.ProjectServices.OpenDocument(fileName); } catch (Exception e) { Assert.True(false, e.ToString()); }
			var gc = document.GetGewerkContainer(AbwasserGewerk.Gewerk);
			var c = gc.Resolve<IBerechnungsController>();
			document.UnityContainer.Resolve<Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar.HaustechnikToolBarViewModel2>().SelectedGewerk = AbwasserGewerk.Gewerk;
			var s = _output.ToString() + "\n" + c.GetType() + "\n";
			try {
			_host.Run(new StringReader("RecalculateResults\n"));
			System.Threading.Thread.Sleep(3000);
			var erf = gc.Resolve<Talrovel.Studio.Hydraulic.Shared.Services.INetzwerkErfassungsController>();
			var net = erf.GetNetzwerkMitErfasstenBauteilen();
			s += string.Join("\n", net.Bauteile.Select(b => b.GetType().Name + " " + b.ObjectId + " " + string.Join(",", b.Anschlüsse.Select(a => a.Node?.NodeId + ":" + a.Medium))));
			s += "\nstatus " + c.AuslegungsStatus + " ts " + string.Join(",", c.GetZuletztErfassteTeilstrecken().Select(t => t.GetType().Name + t.TeilstreckenId + t.Medium));
			} catch (Exception e) { s += e; }
			s += "\n" + _output;
			Assert.True(false, s);
		}
	}
}
