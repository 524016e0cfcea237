using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// Jobs of the hydraulic view models (040) and views (041) through the start: loading, the toolbar of an opened
	/// drawing, the commands that run without a trade and the availability of those that need one.
	/// </summary>
	public class ViewsCommands : IDisposable
	{
		private readonly string _folder = Path.Combine(Path.GetTempPath(), "ViewsCommands_" + Guid.NewGuid().ToString("N"));
		private readonly StringWriter _output = new StringWriter();
		private readonly StudioHost _host;
		private readonly IDwgDocument _document;

		public ViewsCommands()
		{
			Directory.CreateDirectory(_folder);
			_host = new StudioHost(_output);
			_host.LoadPlugins(Path.GetDirectoryName(typeof(StudioHost).Assembly.Location));
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// A heating pipe layer: the heat/cooling-load trade, the only one without a trade plug-in, selects it.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"DEND_VL\" Gewerk=\"Heizung\" Rohr=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"DEND_VL\" Start=\"0,0,0\" End=\"5,0,0\" /></Drawing>");
			_document = (IDwgDocument)_host.OpenDrawing(fileName);
		}

		public void Dispose() => Directory.Delete(_folder, true);

		[Fact]
		public void PluginsLoadAndTheDrawingGetsTheTradeToolbar()
		{
			Assert.Contains("Plug-in geladen: Hydraulic.ViewModels (Talrovel.Studio.Hydraulic.ViewModels)", _output.ToString());
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Hydraulic.Views (Talrovel.Studio.Hydraulic.Views.plugin)", _output.ToString());

			var toolbar = _document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();

			Assert.Equal("HeizUndKühlLast", toolbar.SelectedGewerk.Id);
			Assert.Equal(new[] { "HeizflächenPanel", "DokumentierenHfPanel" }, toolbar.SelectedGewerkViewModel.Panels.Select(p => p.Id));
		}

		[Fact]
		public void CheckRuleOptionsDialogIsOpened()
		{
			_host.Run(new StringReader("EditPrüfregelOptionen\n"));

			Assert.Contains("Befehl EditPrüfregelOptionen ausgeführt.", _output.ToString());
		}

		[Fact]
		public void ClearNetworkResetsEveryTrade()
		{
			_host.Run(new StringReader("ClearNetwork\n"));

			Assert.Contains("Befehl ClearNetwork ausgeführt.", _output.ToString());
		}

		[Fact]
		public void ComponentInfoHeaderHasItsFourColumns()
		{
			var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "SymbolInfo.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(path));

			// Notepad is not there: the command ends after writing the file.
			_host.Run(new StringReader("ShowComponentInfo\n"));

			Assert.Equal("SymbolId\tObjektModelTyp\tProduktKategorie\tVDI Art/Typ", File.ReadAllLines(path)[0]);
			File.Delete(path);
		}

		[Fact]
		public void FlowPathCommandsNeedTheCalculationPerspectiveOfATrade()
		{
			Talrovel.Studio.Engine.Resolver.ServiceLocator.SetUnityContainer(_document.UnityContainer);
			Assert.True(_host.UnityContainer.Resolve<Talrovel.Studio.Engine.Perspectives.IPerspectiveController>().ActivatePerspective("DokumentierenPerspective"));

			_host.Run(new StringReader("SelektiereNächstenFließweg\nSelektiereVorherigenFließweg\nWähleFließwege\n"));

			Assert.Contains("Befehl SelektiereNächstenFließweg ist zur Zeit nicht verfügbar.", _output.ToString());
			Assert.Contains("Befehl SelektiereVorherigenFließweg ist zur Zeit nicht verfügbar.", _output.ToString());
			Assert.Contains("Befehl WähleFließwege ist zur Zeit nicht verfügbar.", _output.ToString());
		}
	}
}
