using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Beschriftung.Shared.Services.Legende;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.Hydraulic.Services.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Quickfixes;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// Jobs of the hydraulic view models (040), views (041) and quick fixes (057) through the start: loading, the
	/// trade toolbar of an opened drawing, commands that run without a calculated network, quick fixes on a message.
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
			// The highlighting of drawing objects is a service of the CAD host, one per drawing.
			_host.UnityContainer.RegisterType<ICadAccentuationService, CadAccentuationService>(new HierarchicalLifetimeManager());
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			// A pipe layer of each trade: the toolbar selects the first trade's layer.
			File.WriteAllText(fileName, "<Drawing Type=\"Strangschema\"><Layer Name=\"DEND_TW\" Gewerk=\"FrischWasser\" Rohr=\"true\" />" +
				"<Layer Name=\"DEND_VL\" Gewerk=\"Heizung\" Rohr=\"true\" /><Layer Name=\"DEND_SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"DEND_TW\" Start=\"0,0,0\" End=\"5,0,0\" /><Line Handle=\"2\" Layer=\"DEND_TW\" Start=\"5,0,0\" End=\"5,5,0\" /></Drawing>");
			_document = (IDwgDocument)_host.OpenDrawing(fileName);
		}

		public void Dispose() => Directory.Delete(_folder, true);

		[Fact]
		public void PluginsLoadAndTheDrawingGetsTheTradeToolbar()
		{
			Assert.Contains("Plug-in geladen: Hydraulic.ViewModels (Talrovel.Studio.Hydraulic.ViewModels)", _output.ToString());
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Hydraulic.Views (Talrovel.Studio.Hydraulic.Views.plugin)", _output.ToString());
			Assert.Contains("Plug-in geladen: Talrovel.Studio.Quickfixes (Talrovel.Studio.Quickfixes)", _output.ToString());

			var toolbar = _document.UnityContainer.Resolve<HaustechnikToolBarViewModel2>();
			var gewerkController = _host.UnityContainer.Resolve<IGewerkController>();

			Assert.Same(gewerkController.AktivesGewerk, toolbar.SelectedGewerk);
			Assert.Equal(gewerkController.VerfügbareGewerke.Count(), toolbar.AvailableGewerkeViewModels.Length);
		}

		[Fact]
		public void CheckRuleOptionsDialogIsOpened()
		{
			_host.Run(new StringReader("EditPrüfregelOptionen\n"));

			Assert.Contains("Befehl EditPrüfregelOptionen ausgeführt.", _output.ToString());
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
		public void EraseQuickFixErasesTheFaultyEntities()
		{
			var quickFix = _document.UnityContainer.Resolve<EraseEntityQuickFix>();
			quickFix.SetTargetFromObject(new EntityErrorWithEraseEntityFix(new DitaText("Fehler"), "1"));

			quickFix.Execute(null);

			Assert.Equal(new[] { "2" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}

		[Fact]
		public void DeleteDrawingObjectQuickFixErasesTheComponentsDrawingObjects()
		{
			var quickFix = _document.UnityContainer.Resolve<IDeleteDrawingObjectQuickfix>();
			quickFix.SetBauteile(new RohrnetzBauteil { ObjectId = "2" });

			((Talrovel.Common.UiServices.Messages.QuickFix)quickFix).Execute(null);

			Assert.Equal(new[] { "1" }, _document.CadDocument.CadObjects.Select(o => (string)o.Handle));
		}
	}
}
