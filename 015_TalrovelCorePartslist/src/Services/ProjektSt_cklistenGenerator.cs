/*
 * Builds one project parts list by merging the parts-list files of all documents and running them
 * through a fixed pipeline. The pipeline applies the pre-split accessory rules, product-set
 * optimisation, pipe splitting, the accessory rules a second time, article text lookup in
 * Datanorm, and finally accumulation of duplicates. The first CreateStückliste overload keeps its
 * result as a file in the project folder. It reloads that file instead of rebuilding when every
 * document list is older than it and the source files it records match the current ones. The
 * second overload always rebuilds and saves nothing. Document names are stored relative to the
 * project path, and both the merge and the consistency check depend on that form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Partslist.Services.Optimierung;
using Talrovel.Core.Partslist.Services.Optimierung.Splitten;
using Talrovel.Core.Partslist.Services.Zubehör;

namespace Talrovel.Core.Partslist.Services
{
	internal class ProjektStücklistenGenerator : IProjektStücklistenGenerator
	{
		private readonly ProduktSetOptimierungsService _produktSetOptimierungsService;
		private readonly StückeSplitService _stückeSplitService;
		private readonly IDatanormRepository _datanormRepository;
		private readonly DoppelteStückeKumulierungsService _doppelteStückeKumulierungsService;
		private readonly ZubehörErmittlungsService _zubehörErmittlungsService;

		public ProjektStücklistenGenerator(StückeSplitService stückeSplitService, ProduktSetOptimierungsService produktSetOptimierungsService, IDatanormRepository datanormRepository, DoppelteStückeKumulierungsService doppelteStückeKumulierungsService, ZubehörErmittlungsService zubehörErmittlungsService)
		{
			_stückeSplitService = stückeSplitService;
			_produktSetOptimierungsService = produktSetOptimierungsService;
			_datanormRepository = datanormRepository;
			_doppelteStückeKumulierungsService = doppelteStückeKumulierungsService;
			_zubehörErmittlungsService = zubehörErmittlungsService;
		}

		/// <summary>
		/// Returns the saved project list if it is still current; otherwise it rebuilds the list
		/// and overwrites the file.
		/// </summary>
		public Stückliste CreateStückliste(IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames, string projectPath, string herstellerPath, string projectStücklisteFilename)
		{
			var projektStücklistenFilename = GetFilename(projectPath, projectStücklisteFilename);
			// The input is materialised once because both the up-to-date check and the build
			// enumerate it.
			var documentStücklisten = documentStücklistenFilenames.ToArray();

			if (IsProjektstücklisteUpToDate(projektStücklistenFilename, documentStücklisten))
			{
				return StücklistenPersistor.Load(projektStücklistenFilename);
			}

			var stückliste = CreateStücklisteInternal(documentStücklisten, projectPath, herstellerPath);
			Save(stückliste, projectPath, projectStücklisteFilename);
			return stückliste;
		}

		public Stückliste CreateStückliste(IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames, string projectPath, string herstellerPath)
		{
			var documentStücklisten = documentStücklistenFilenames.ToArray();
			var stückliste = CreateStücklisteInternal(documentStücklisten, projectPath, herstellerPath);
			return stückliste;
		}

		private Stückliste CreateStücklisteInternal(DocumentStücklistenFile[] documentStücklistenFilenames, string projectPath, string herstellerPath)
		{
			// Rule files are read again on every build, recursively below herstellerPath. The
			// "*.prevaccessories" rules run before splitting and the "*.accessories" rules run
			// after it.
			var vorSplitZubehörRepository = new RegelRepository(Directory.GetFiles(herstellerPath, "*.prevaccessories", SearchOption.AllDirectories));
			var zubehörRepository = new RegelRepository(Directory.GetFiles(herstellerPath, "*.accessories", SearchOption.AllDirectories));

			var stückliste = LoadAndCombineDocumentStücklisten(documentStücklistenFilenames, projectPath);

			// The order matters: accessories from the first pass take part in product-set
			// optimisation and splitting, and the second pass sees the split pieces.
			_zubehörErmittlungsService.Execute(stückliste, vorSplitZubehörRepository);
			_produktSetOptimierungsService.Execute(stückliste);
			// Splitting returns a list, which replaces the current one; the later steps work on
			// that result.
			stückliste = _stückeSplitService.SplitteRohrStücke(stückliste);
			_zubehörErmittlungsService.Execute(stückliste, zubehörRepository);

			foreach (var stück in stückliste)
			{
				// A piece with no Datanorm article keeps its existing ArtikelBezeichnung.
				var artikel = _datanormRepository.TryGetArtikel(stück.DatanormLink);
				if (artikel != null)
				{
					stück.ArtikelBezeichnung = artikel.Kurztext1 + " " + artikel.Kurztext2;
				}
			}

			// Accumulation runs last, so it also covers accessories and split pieces created by
			// the earlier steps.
			stückliste = _doppelteStückeKumulierungsService.KumuliereDoppelteStücke(stückliste);

			return stückliste;
		}

		private bool IsProjektstücklisteUpToDate(string projektStücklistenFilename, IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames)
		{
			if (!File.Exists(projektStücklistenFilename))
			{
				return false;
			}

			// An array is reused as is; any other sequence is copied once so that it is enumerated
			// only one time.
			var documentWriteTimes = documentStücklistenFilenames as DocumentStücklistenFile[] ?? documentStücklistenFilenames.ToArray();
			var dates = documentWriteTimes.Select(file => File.GetLastWriteTime(file.StücklisteName)).ToArray();

			var lastWriteTimeOfProjektStückliste = File.GetLastWriteTime(projektStücklistenFilename);

			// The comparison is strict, so a document list with the same write time as the project
			// file forces a rebuild. With no documents, All is true and only the consistency check
			// decides.
			return dates.All(time => time < lastWriteTimeOfProjektStückliste) && CheckFileConsistency(projektStücklistenFilename, documentWriteTimes);
		}

		/// <summary>
		/// Compares the source files recorded in the saved list with the current ones, both
		/// relative to the project file's folder. A document added or removed in either direction
		/// makes the saved list stale. GetRelativePath throws if a document list lies outside that
		/// folder.
		/// </summary>
		private bool CheckFileConsistency(string projektStücklistenFilename, IEnumerable<DocumentStücklistenFile> documentStücklistenFilenames)
		{
			var projectPath = Path.GetDirectoryName(projektStücklistenFilename);
			var existingDocuments = documentStücklistenFilenames.Select(d => GetRelativePath(d.StücklisteName, projectPath)).ToArray();

			var projektStückliste = StücklistenPersistor.Load(projektStücklistenFilename);
			// Pieces whose Gewerk contains ";" are left out. A document whose pieces all have such
			// a Gewerk is therefore not known, and its presence forces a rebuild.
			var knownDocuments = projektStückliste.Where(st => !st.Gewerk.Contains(";"))
												  .Select(BerechneUrsprünglichenStücklistenDateiNamen)
												  .Distinct()
												  .ToArray();


			return knownDocuments.All(d => existingDocuments.Contains(d)) && existingDocuments.All(d => knownDocuments.Contains(d));
		}

		/// <summary>
		/// Rebuilds a source list name from a saved piece. For example, DocumentName "\plan.dwg"
		/// plus the full extension for its Gewerk gives the relative name of the file the piece
		/// came from. This works because the merge stores DocumentName relative to the project.
		/// </summary>
		private string BerechneUrsprünglichenStücklistenDateiNamen(Stück projektStück)
		{
			return projektStück.DocumentName  + StücklistenPersistor.BerechneVollständigeFileExtension(projektStück.Gewerk);
		}

		private Stückliste LoadAndCombineDocumentStücklisten(IEnumerable<DocumentStücklistenFile> documentStücklisten, string projectPath)
		{
			var result = new List<Stück>();

			foreach (var stücklisten in documentStücklisten)
			{
				// Throws ArgumentException when the document is not under projectPath.
				var relatedDocumentName = GetRelativePath(stücklisten.DocumentName, projectPath);

				var stücke = new List<Stück>(StücklistenPersistor.Load(stücklisten.StücklisteName));

				foreach (var stück in stücke)
				{
					stück.DocumentName = relatedDocumentName;
					// The display name is only the file name, without any folder.
					stück.DocumentDisplayName = Path.GetFileName(stücklisten.DocumentName);
				}

				result.AddRange(stücke);
			}

			return new Stückliste(result);
		}

		private static string GetRelativePath(string fileName, string directoryName)
		{
			// This is a plain prefix test: "C:\P\plan.dwg" under "C:\P" yields "\plan.dwg",
			// keeping the leading separator.
			if (!fileName.StartsWith(directoryName))
			{
				throw new ArgumentException();
			}
			return fileName.Substring(directoryName.Length);
		}

		private void Save(Stückliste stückliste, string projectPath, string projectStücklisteFilename)
		{
			var filename = GetFilename(projectPath, projectStücklisteFilename);
			StücklistenPersistor.Save(stückliste, filename);
		}

		/// <summary>
		/// The build path and the save path both come from here, so the cached file is always
		/// looked up where it was written.
		/// </summary>
		public string GetFilename(string projectPath, string projectStücklisteFilename)
		{
			var filename = Path.Combine(projectPath, projectStücklisteFilename + StücklistenPersistor.FileExtension);
			return filename;
		}
	}
}
