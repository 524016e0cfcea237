using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Beschriftung.Alt.Contracts;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.UI;
using Talrovel.Beschriftung.UI.Daten;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>
	/// Labels kept in the drawing file, through the start: the objects set to be labelled (Beschriften Auto) get labels
	/// from the trade's labelling service (IBeschriftungsService, which the kernel's labelling panel calls); saved and
	/// opened again, a new calculation refreshes their texts.
	/// </summary>
	public partial class BeschriftungJobs
	{
		/// <summary>The project's label template: each section type labelled with its number and length.</summary>
		private void Vorlage(params string[] typen)
		{
			var vorlage = new BeschriftungsVorlageDataSet();
			foreach (var typ in typen)
			{
				var zeile = vorlage.BeschriftungsSettings.NewBeschriftungsSettingsRow();
				zeile.ObjectTypeId = typ;
				zeile.Beschriften = true;
				zeile.Merkmale = "Teilstreckennummer;Gesamtlänge";
				zeile.MerkmalFormat = "TS {0} L={1}";
				zeile.Positionierung = 0;
				zeile.TextStyleId = BeschriftungsTextStyles.Normal;
				zeile.TextOrientation = 0;
				zeile.UseLayerColor = true;
				vorlage.BeschriftungsSettings.Rows.Add(zeile);
			}
			vorlage.WriteXml(Path.Combine(_folder, "Projekt" + BeschriftungsVorlage.FileExtension));
		}

		private string Führe(params string[] befehle)
		{
			_host.Run(new StringReader(string.Join("\n", befehle) + "\n"));
			return _output.ToString();
		}

		private string Beschriftungen(IDwgDocument document) =>
			string.Join("|", document.CadDocument.GetEntityRepository().GetEntities<BeschriftungsEntity>().Select(b => b.BeschrifteteEntityHandle + ":" + b.BeschriftungsText));

		/// <summary>Waits until the refresh the new results start in the background is done.</summary>
		private void WarteAufAktualisierung(int mal)
		{
			var anwendung = (Talrovel.Studio.Engine.Services.Application.ApplicationController)_host.UnityContainer.Resolve<Talrovel.Studio.Engine.Services.Application.IApplicationController>();
			var bis = DateTime.Now.AddSeconds(20);
			while ((_console.ToString().Split('\n').Count(z => z.Trim() == "Beschriften...") < mal || anwendung.ApplicationWindowDisabled > 0) && DateTime.Now < bis)
			{
				System.Threading.Thread.Sleep(50);
			}
		}

		/// <summary>
		/// The drawing's pipes of the trade's layer are set to Auto; after the calculation the trade's labelling service
		/// labels them, the drawing is saved, its pipes lengthened in the file (without its project archive, whose stored
		/// result would be the older one) and the drawing opened again: the labels are there, and the next calculation
		/// writes the new length into them and, saved, into the file.
		/// </summary>
		private void BeschrifteSpeichereUndAktualisiere(IGewerk gewerk, string gewerkName, string layer, string rohre, string altesEnde, string neuesEnde, string alteLänge, string neueLänge)
		{
			var datei = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(datei, "<Drawing Type=\"Strangschema\">" + layer + rohre + "</Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(datei);
			Führe("Gewerk " + gewerkName, "RecalculateResults");
			WarteAufAktualisierung(1);
			var container = document.GetGewerkContainer(gewerk);
			var repository = document.CadDocument.GetEntityRepository();
			var zuBeschriften = repository.GetEntities().OfType<IBeschriftbareEntity>().Where(e => e.Beschriftung.Beschriften == Beschriften.Auto).ToArray();
			Assert.NotEmpty(zuBeschriften);
			Vorlage(zuBeschriften.Select(e => container.Resolve<IBeschriftungsDatenProviderAlt>().TryGetBeschriftungsObjectTyp((CadEntity)e)).Distinct().ToArray());
			container.Resolve<IBeschriftungsVorlagenSelectorViewModel>().ResetVorlagen();

			container.Resolve<IBeschriftungsService>().ErstelleBeschriftung(document.CadDocument, zuBeschriften, false);
			var beschriftet = Beschriftungen(document);
			Assert.Contains(" L=" + alteLänge + " m", beschriftet);
			Assert.DoesNotContain("TS 0", beschriftet);
			document.Save();
			_host.ProjectServices.CloseDocument(document);
			File.WriteAllText(datei, File.ReadAllText(datei).Replace("End=\"" + altesEnde + "\"", "End=\"" + neuesEnde + "\""));
			File.Delete(Path.ChangeExtension(datei, ".dpa"));

			document = (IDwgDocument)_host.OpenDrawing(datei);
			Assert.Equal(beschriftet, Beschriftungen(document));
			Assert.All(document.CadDocument.GetEntityRepository().GetEntities<BeschriftungsEntity>(), b => Assert.NotNull(((CadBlockReference)b.GetCadObject()).ReferencedBlock));
			Führe("Gewerk " + gewerkName, "RecalculateResults");
			WarteAufAktualisierung(2);
			document.Save();
			Assert.Contains(" L=" + neueLänge + " m", File.ReadAllText(datei));
			Assert.DoesNotContain(" L=" + alteLänge + " m", File.ReadAllText(datei));
		}

		[Fact]
		public void DrinkingWaterPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere(TrinkwasserGewerk.Gewerk, "Trinkwasser", "<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "3,0,0", "5,0,0", "3", "5");
		}

		[Fact]
		public void HeatingPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere(HeizungsGewerk.Gewerk, "Heizung", "<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>"
				+ "<Line Handle=\"A2\" Layer=\"VL\" Start=\"5,0,0\" End=\"5,3,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "5,3,0", "5,4,0", "3", "4");
		}

		[Fact]
		public void WasteWaterPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere(AbwasserGewerk.Gewerk, "Abwasser", "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"1\" Layer=\"SW\" Start=\"0,2,0\" End=\"0,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>"
				+ "<Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "3,0,0", "4,0,0", "3", "4");
		}
	}
}
