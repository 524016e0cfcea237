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
	/// Labels kept in the drawing file, through the start: the objects set to be labelled (Beschriften Auto), picked in
	/// the labelling panel ("Panel Beschriften", "Beschriften"), get labels from the trade's labelling service; saved and
	/// opened again, a new calculation refreshes their texts.
	/// </summary>
	public partial class BeschriftungJobs
	{
		private string Führe(params string[] befehle)
		{
			_host.Run(new StringReader(string.Join("\n", befehle) + "\n"));
			return _output.ToString();
		}

		private string Beschriftungen(IDwgDocument document) =>
			string.Join("|", document.CadDocument.GetEntityRepository().GetEntities<BeschriftungsEntity>().Select(b => b.BeschrifteteEntityHandle + ":" + b.BeschriftungsText));

		/// <summary>
		/// The drawing's pipes of the trade's layer are set to Auto; after the calculation they are picked in the labelling
		/// panel and labelled with the template the project copied, the drawing is saved, its pipes lengthened in the file (without
		/// its project archive, whose stored result would be the older one)
		/// and the drawing opened again: the labels are there, and the next calculation writes the new length into them
		/// and, saved, into the file; a label whose pipe has no settings of its own takes the template's.
		/// </summary>
		private void BeschrifteSpeichereUndAktualisiere(string gewerkName, string layer, string rohre, string altesEnde, string neuesEnde, string alteLänge, string neueLänge)
		{
			var datei = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(datei, "<Drawing Type=\"Strangschema\">" + layer + rohre + "</Drawing>");
			var document = (IDwgDocument)_host.OpenDrawing(datei);
			var zuBeschriften = document.CadDocument.GetEntityRepository().GetEntities().OfType<IBeschriftbareEntity>().Where(e => e.Beschriftung.Beschriften == Beschriften.Auto).ToArray();
			Assert.NotEmpty(zuBeschriften);
			Führe("Gewerk " + gewerkName, "RecalculateResults", "Panel Beschriften", "Beschriften", string.Join(" ", zuBeschriften.Select(e => ((CadEntity)e).Handle)));

			var beschriftet = Beschriftungen(document);
			Assert.Equal(zuBeschriften.Length, beschriftet.Split('|').Length);
			Assert.Matches(":[1-9][0-9]*;" + alteLänge + " m", beschriftet);
			Assert.Contains("Beschriftung " + ((CadEntity)zuBeschriften[0]).Handle + ": ", _output.ToString());
			document.Save();
			_host.ProjectServices.CloseDocument(document);
			File.WriteAllText(datei, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(datei).Replace("End=\"" + altesEnde + "\"", "End=\"" + neuesEnde + "\""), "<Data Name=\"BeschriftungsSetting\"[^>]*>", ""));
			File.Delete(Path.ChangeExtension(datei, ".dpa"));

			document = (IDwgDocument)_host.OpenDrawing(datei);
			Assert.Equal(beschriftet, Beschriftungen(document));
			Assert.All(document.CadDocument.GetEntityRepository().GetEntities<BeschriftungsEntity>(), b => Assert.NotNull(((CadBlockReference)b.GetCadObject()).ReferencedBlock));
			Führe("Gewerk " + gewerkName, "RecalculateResults");
			document.Save();
			Assert.Equal(zuBeschriften.Length, Beschriftungen(document).Split('|').Length);
			Assert.Contains(";" + neueLänge + " m", File.ReadAllText(datei));
			Assert.DoesNotContain(";" + alteLänge + " m", File.ReadAllText(datei));
		}

		[Fact]
		public void DrinkingWaterPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere("Trinkwasser", "<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "3,0,0", "5,0,0", "3", "5");
		}

		[Fact]
		public void HeatingPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere("Heizung", "<Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>"
				+ "<Line Handle=\"A2\" Layer=\"VL\" Start=\"5,0,0\" End=\"5,3,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "5,3,0", "5,4,0", "3", "4");
		}

		[Fact]
		public void WasteWaterPipesSetToAutoAreLabelledKeptInTheFileAndRefreshedByTheNextCalculation()
		{
			BeschrifteSpeichereUndAktualisiere("Abwasser", "<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />",
				"<Line Handle=\"1\" Layer=\"SW\" Start=\"0,2,0\" End=\"0,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>"
				+ "<Line Handle=\"2\" Layer=\"SW\" Start=\"0,0,0\" End=\"3,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>", "3,0,0", "4,0,0", "3", "4");
		}

		/// <summary>A drawing of a cold-water pipe 1 and a heating flow pipe A1, both set to Auto.</summary>
		private IDwgDocument ÖffneZweiGewerke()
		{
			var datei = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(datei, "<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" Berechnungsrelevant=\"true\" />"
				+ "<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"3,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line>"
				+ "<Line Handle=\"A1\" Layer=\"VL\" Start=\"0,0,0\" End=\"5,0,0\"><Data Name=\"Beschriften\" Value=\"Auto\" /></Line></Drawing>");
			return (IDwgDocument)_host.OpenDrawing(datei);
		}

		[Fact]
		public void AProjectKeepsItsOwnTemplateWhenItsDrawingIsOpenedAndItsLabelsTakeItsText()
		{
			var vorlage = Path.Combine(_folder, "Standard" + BeschriftungsVorlage.FileExtension);
			File.WriteAllText(vorlage, File.ReadAllText(Path.Combine(StartFolder, "ProgramData", "Configuration", "Standard" + BeschriftungsVorlage.FileExtension)).Replace("{0};{1}", "TS {0} L={1}"));
			var document = ÖffneZweiGewerke();
			Führe("Gewerk Trinkwasser", "RecalculateResults", "Panel Beschriften", "Beschriften", "1");

			Assert.Contains("TS {0} L={1}", File.ReadAllText(vorlage));
			Assert.Equal("1:TS 1 L=3 m", Beschriftungen(document));
		}

		[Fact]
		public void APickOfTwoTradesLabelsTheSelectedTradesObjectsAndKeepsTheOtherTradesLabels()
		{
			var document = ÖffneZweiGewerke();
			Führe("Gewerk Trinkwasser", "RecalculateResults", "Panel Beschriften", "Beschriften", "1",
				"Gewerk Heizung", "RecalculateResults", "Panel Beschriften", "Beschriften", "A1 1");

			var beschriftet = Beschriftungen(document).Split('|');
			Assert.Equal(2, beschriftet.Length);
			Assert.Contains("1:1;3 m", beschriftet);
			Assert.Contains(beschriftet, b => b.StartsWith("A1:"));
		}
	}
}
