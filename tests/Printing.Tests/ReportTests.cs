/*
 * Builds the material report of a project from a drawing list and a manually saved parts list, and
 * hands it to the print service's preview. The report model is put together by hand from the
 * generator, an editable project parts-list manager and a filter view model. It is then wrapped
 * with a cover page in a MasterReportModel. The test checks how the report model groups, merges
 * and numbers its entries, and what the preview file written by the print service contains.
 */
using System.IO;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.Report;
using Talrovel.Core.Partslist.Report.ReportModels;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.ListAndLabel.Services;
using System.Reflection;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Partslist;
using Talrovel.Core.Partslist.Services;
using Talrovel.Core.Partslist.UI.ViewModels;
using Talrovel.Core.Printing.Reporting;
using Xunit;

namespace Printing.Tests
{
	public class ReportTests
	{
		[Fact]
		public void Material_report_of_the_project_is_grouped_numbered_and_handed_to_the_report_engine()
		{
			var s = new Stücklisten();
			// Assigns ROHR to the level-one group Rohre of the LV structure. Articles without a
			// group land under "<ohne>".
			Gliederungen.Schreibe(s.ProgramData, "LV", "Rohre", "ROHR");
			s.SchreibeZeichnungsListe("Trinkwasser", Stücklisten.Stück("ROHR", 4, "Trinkwasser", "h1", "Meter"), Stücklisten.Stück("ROHR", 2, "Trinkwasser", "h2", "Meter"), Stücklisten.Stück("PUMPE", 1, "Trinkwasser", "h3"));
			// A manual parts list with three VENTIL and no trade, which the report shows next to
			// the parts from the drawing.
			Talrovel.Common.Partslist.Persistence.StücklistenPersistor.Save(new Stückliste(new[] { Stücklisten.Stück("VENTIL", 3, null, "m1") }), Path.Combine(s.ProjectPath, "ManuelleStückliste.stl"));
			var temp = ListLabelTests.Ordner();
			// Both folders are fresh from ListLabelTests.Ordner. The first is also kept as temp.
			var printService = PrintServiceFactory.CreatePrintService(temp, ListLabelTests.Ordner(), () => new ListLabelTests.SeitenLayout(), new ListLabelTests.Umgebung(), null, null);

			using (var datanorm = new DatanormRepository(s.Datenbank))
			{
				// As MaterialPrintService.CreateReportModel builds it; the filter is made here because its weak-event
				// subscription (WPF's PropertyChangedEventManager of .NET 4.5) is missing from Mono's WindowsBase.
				var stückliste0 = Path.Combine(s.ProjectPath, "ManuelleStückliste.stl");
				var manager = new EditierbareProjektStücklisteManager(Path.Combine(s.ProjectPath, "Projektpreise.prdb"), stückliste0, f => s.Zeichnung, s.ProductData(),
					new MaterialConfiguration(), datanorm, new ExternesPreisRepository(), new ProgressManager());
				var partsList = new PartsListReportModel(PartsListServicesFactory.GetGliederungsProvider(s.ProgramData),
					PartsListServicesFactory.CreateProjektStücklistenGenerator(s.ProgramData, datanorm, new ProgressManager()), manager, datanorm, s.ProductData(),
					s.ProjectPath, "Projektstückliste", s.ProgramData);
				// The private field is set by reflection, between construction and Initialize.
				typeof(PartsListReportModel).GetField("_filterViewModel", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(partsList, new PartsListFilterViewModel(s.ProductData()));
				partsList.Initialize(MaterialFilesGetter.GetDocumentStücklistenFiles(new[] { s.Zeichnung }), "A.dwg");
				var optionen = PartsListReportOptions.CreateDefault();
				optionen.ReportModel = partsList;
				var bericht = new MasterReportModel(optionen, new ReportModel[] { new DeckblattReportModelBase(() => new ProjektDeckblatt()), partsList });

				// Creating the preview control runs the report. Disposing it at the end of the
				// block releases the preview.
				using (var vorschau = (ListLabelPrintService.PrintPreview)printService.CreatePrintPreviewControl(bericht, null, null))
				{
					var stückliste = ((PartsListReportModel)bericht.ReportModels[1]).Stückliste.ToArray();
					// The two ROHR lines of 4 m and 2 m merge into one entry of 6 m. The other
					// descriptions end with a space.
					Assert.Equal(new[] { "Pumpe ", "Rohr 6 m", "Ventil " }, stückliste.Select(x => x.ArtikelBezeichnung).OrderBy(x => x));
					var rohr = stückliste.Single(x => x.ArtikelNummer == "ROHR");
					Assert.Equal(6, rohr.Menge);
					Assert.Equal(datanorm.TryGetArtikel(rohr.Stück.DatanormLink).Preis, rohr.Einzelpreis);
					// Positions number the entries within the grouping levels, in list order.
					Assert.Equal(new[] { "1.1.1.1", "1.1.1.2", "1.1.1.3" }, stückliste.Select(x => x.Position));
					var lv = ((PartsListReportModel)bericht.ReportModels[1]).LvStückliste;
					Assert.Equal("Rohre", lv.First().Ebene1);
					Assert.Equal("<ohne>", lv.Last().Ebene1);

					// The preview file is plain text, so the test can search it for report
					// variables and field values.
					var text = File.ReadAllText(vorschau.PreviewFile);
					Assert.Contains("variable ReportBezeichnung = Reportname", text);
					Assert.Contains("ArtikelBezeichnung=Rohr 6 m", text);
					Assert.Contains("Position=1.1.1.2", text);
				}
			}
		}
	}
}
