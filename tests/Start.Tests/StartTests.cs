/*
 * Tests of the start itself: loading plug-ins, opening a drawing from an XML description, and the
 * line-based command interpreter fed from a StringReader. Every test uses the inherited _host,
 * _folder and _output, and most checks search all the text in _output so far. They therefore prove
 * that a message appeared, not where it appeared, except where IndexOf compares positions. A
 * drawing that cannot be opened is expected to come back as null with a printed message, never as
 * an exception.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Practices.Unity;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Events;
using Xunit;

namespace Talrovel.Studio.Tests
{
	/// <summary>The start's own loading, drawing open and command interpreter.</summary>
	public class StartTests : StartJobs
	{

		/// <summary>
		/// Always writes the same file name in _folder, so a second call overwrites the drawing
		/// written by the first.
		/// </summary>
		private string WriteDrawing(string xml)
		{
			var fileName = Path.Combine(_folder, "zeichnung.xml");
			File.WriteAllText(fileName, xml);
			return fileName;
		}

		[Fact]
		public void PluginsBuiltBesideTheStartAreLoaded()
		{
			// Checks both the plug-in list and the printed load message, because a plug-in could
			// be loaded without being announced or announced without being loaded.
			Assert.Contains(_host.PluginService.Plugins, p => p.GetType().FullName == "Talrovel.Studio.PCVisit.Plugin");
			Assert.Contains("Plug-in geladen: Talrovel.Studio.PCVisit.Plugin", _output.ToString());
		}

		[Fact]
		public void DrawingOpensFromXmlAndRaisesDocumentOpened()
		{
			object opened = null;
			// Subscribing before OpenDrawing is required: the event is raised during opening, so a
			// subscription made afterwards would leave opened null.
			_host.UnityContainer.Resolve<IGlobalEventAggregator>().Subscribe<DocumentOpenedEvent>(e => opened = e.Sender);
			// The layers TW_Rohr and TW_Bauteil are used by entities but never declared, and the
			// check on TW_Bauteil below expects the open to add it to Layers anyway.
			var fileName = WriteDrawing(
				"<Drawing Type=\"Strangschema\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" /><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" />" +
				"<Layer Name=\"SW\" Gewerk=\"EntWaesserung\" Rohr=\"true\" /><Line Handle=\"1\" Layer=\"TW_Rohr\" Start=\"0,0,0\" End=\"5,0,0\" />" +
				"<BlockReference Handle=\"2\" Layer=\"TW_Bauteil\" Block=\"TW_ZAPF\" Position=\"5,0,0\"><Attribute Tag=\"DN\" Value=\"15\" /></BlockReference></Drawing>");

			var document = (IDwgDocument)_host.OpenDrawing(fileName);

			Assert.Same(document, opened);
			Assert.Equal(Talrovel.Core.CadApi.DrawingInfos.DrawingType.Strangschema, document.CadDocument.DrawingInfo.DrawingType);
			// The handles are expected in the order the entities appear in the file.
			Assert.Equal(new[] { "1", "2" }, document.CadDocument.GetEntityRepository().GetEntities().Select(e => e.Handle));
			Assert.True(document.CadDocument.Layers.Contains("TW_Bauteil"));
		}

		[Fact]
		public void MissingDrawingIsReportedNotThrown()
		{
			Assert.Null(_host.OpenDrawing(Path.Combine(_folder, "fehlt.xml")));
			Assert.Contains("Zeichnung nicht geöffnet", _output.ToString());
		}

		[Fact]
		public void DrawingWhoseProjectArchiveIsNoZipIsClosedAgain()
		{
			var fileName = WriteDrawing("<Drawing Type=\"Strangschema\"><Layer Name=\"VL\" Gewerk=\"Heizung\" Rohr=\"true\" /></Drawing>");
			// The .dpa file shares the drawing's base name and holds plain text, so the project
			// archive beside the drawing cannot be read as a zip.
			File.WriteAllText(Path.ChangeExtension(fileName, ".dpa"), "kein Archiv");

			Assert.Null(_host.OpenDrawing(fileName));
			// After the failed open no drawing may stay open, so a trade command must answer
			// "Keine Zeichnung geöffnet."
			_host.Run(new StringReader("Gewerk Heizung\n"));

			Assert.Contains("Zeichnung nicht geöffnet: " + fileName + ": InvalidDataException", _output.ToString());
			Assert.Contains("Keine Zeichnung geöffnet.", _output.ToString());
		}

		[Fact]
		public void UnknownCommandGivesTheInterpretersMessage()
		{
			// "quit" ends Run, so the line after it is never read and its name never reaches the
			// output.
			_host.Run(new StringReader("GibtEsNicht\nquit\nGibtEsAuchNicht\n"));

			Assert.Contains("Unbekannter Befehl: \"GibtEsNicht\"", _output.ToString());
			Assert.DoesNotContain("GibtEsAuchNicht", _output.ToString());
		}

		[Fact]
		public void AFailedCaptureIsPrintedWithTheErrorsOfItsObjects()
		{
			// A floor plan with a calculation-relevant pipe but no storey frame, which the capture
			// is expected to reject with the message below.
			_host.OpenDrawing(WriteDrawing("<Drawing Type=\"Grundriss\"><Layer Name=\"KW\" Gewerk=\"FrischWasser\" Rohr=\"true\" Berechnungsrelevant=\"true\" />" +
				"<Line Handle=\"1\" Layer=\"KW\" Start=\"0,0,0\" End=\"5,0,0\" /></Drawing>"));

			_host.Run(new StringReader("RecalculateResults\n"));

			Assert.Contains("Meldung Error: ZeichnungKonnteNichtErfasstWerden (Eine Grundrisszeichnung muss mindestens einen Etagenrahmen haben", _output.ToString());
		}

		/// <summary>An asynchronous command as the plug-ins write them (async void): it goes on after a worker thread, then fails.</summary>
		[Talrovel.Studio.Engine.CommandModel.CommandRegistration("AsyncFehler")]
		public class AsyncFehlerCommand : Talrovel.Studio.Engine.CommandModel.StudioCommand
		{
			/// <summary>
			/// Because this is async void, the exception after the await does not reach the caller
			/// of ExecuteNonInteractive; the test checks that the interpreter still waits for it
			/// and reports it.
			/// </summary>
			public override async void ExecuteNonInteractive()
			{
				// Task.Run with a 100 ms sleep makes the rest of the method continue after work on
				// another thread, which is when the exception is thrown.
				await System.Threading.Tasks.Task.Run(() => System.Threading.Thread.Sleep(100));
				throw new InvalidOperationException("nach dem Warten");
			}
		}

		[Fact]
		public void AnAsyncCommandEndsBeforeTheNextLineIsReadAndItsErrorIsItsOnlyReport()
		{
			((Talrovel.Studio.Engine.CommandModel.CommandInterpreter)_host.CommandInterpreter).RegisterCommands(typeof(StartTests).Assembly);

			// The command must first be registered from this test assembly; the unknown second
			// line shows whether the next line was read before the command ended.
			_host.Run(new StringReader("AsyncFehler\nGibtEsNicht\n"));

			var text = _output.ToString();
			Assert.Contains("Befehl AsyncFehler abgebrochen: InvalidOperationException: nach dem Warten", text);
			Assert.DoesNotContain("Befehl AsyncFehler ausgeführt.", text);
			// The abort message must come before the unknown-command message; the whole output is
			// passed so a failure shows what was printed.
			Assert.True(text.IndexOf("AsyncFehler abgebrochen") < text.IndexOf("Unbekannter Befehl"), text);
		}
	}
}
