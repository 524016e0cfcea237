/*
 * Provides a separate CAD view in which flow paths are picked by clicking components. The
 * constructor clears all accentuations inside an undo block, saves the drawing as a temporary vdml
 * file, and builds a CadControl that hides the active trade's labelling layers. Callers use
 * OpenDrawing to load that file and then ZoomExtents, which marks the control loaded and pushes
 * the current selection. UpdateCadSelection ignores calls before that point. Clicks in the control
 * reach MarkiereFließwegeVonBauteilHandlesFunc, and Dispose undoes the clearing and deletes the
 * file. The factory creates a controller and hands out its control for hosting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.CadCtrl;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.FließwegAuswahl;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling;
using Talrovel.Studio.EntityModel.ExtensionMethods;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.ViewModels.Services.FließwegAuswahl
{
	public class FließwegCadSelectionController : IFließwegCadSelectionController, IDisposable
	{
		private readonly ICadDocument _cadDocument;
		/// <summary>
		/// Set only by ZoomExtents; before that, selection updates are dropped.
		/// </summary>
		private bool _isCadControlLoaded;

		/// <summary>
		/// Blocks re-entry when the callback changes the control's selection and SelectionChanged
		/// fires again.
		/// </summary>
		bool _isRecursiveCall = false;

		/// <summary>
		/// Speicherpfad des zeitweise verwendeten Zeichnungsdokuments
		/// </summary>
		private readonly string _fließwegeDrawingPath;

		public CadControl CadControl { get; }
		/// <summary>
		/// Must be assigned before the control raises SelectionChanged; receives the clicked
		/// handles and whether it was a deselection.
		/// </summary>
		public Action<IEnumerable<string>, bool> MarkiereFließwegeVonBauteilHandlesFunc { get; set; }

		public FließwegCadSelectionController(ICadDocument cadDocument, ICadAccentuationService cadAccentuationService, IGewerkController gewerkController)
		{
			_cadDocument = cadDocument;

			// das Projekt auf eine triviale Datei im Temp-Ordner speichern, um Blockaden auf DWG-Datei zu vermeiden
			var oldPath = Path.GetTempPath();
			// The file name is fixed, so every controller writes to and deletes the same path in
			// the temp folder.
			_fließwegeDrawingPath = Path.Combine(oldPath + @"viewPanelFile.vdml");

			var vectorDrawDocument = cadDocument as VectorDrawDocument;
			// The undo block groups the clearing so that Dispose can restore the accentuations
			// with one UndoLastOperation.
			cadDocument.BeginUndoBlock();
			using (new IgnoreCadDocumentModificationsSection(cadDocument)) // CodeSection
			{
				cadAccentuationService.ClearAllEntityAccentuations();
			}
			cadDocument.EndUndoBlock();
			// Saved after clearing, so the copy shown in the CadControl carries no accentuations.
			vectorDrawDocument.vdDocument.SaveAs(_fließwegeDrawingPath);

			var gewerk = gewerkController.AktivesGewerk;

			CadControl = new CadControl
			{
				AllowCadSelection = true,
				HiddenLayerNames = gewerk.ZuBeschriftendeLayer,
			};

			CadControl.SelectionChanged += OnCadControlChangedSelectionEvent;
		}
		
		public void Dispose()
		{
			// Reverts the constructor's undo block; this holds only if no other undoable operation
			// was recorded in between.
			_cadDocument.UndoLastOperation();
			File.Delete(_fließwegeDrawingPath);
		}

		private void OnCadControlChangedSelectionEvent(object sender, CadSelectionChangedEventArgs eventArgs)
		{
			// Rekursiven Aufruf unterbinden
			if (_isRecursiveCall)
			{
				return;
			}

			try
			{
				_isRecursiveCall = true;
				// The handles are materialised before the callback, which may alter the selection.
				var markierteTeilstreckenVonCadSelection = eventArgs.SelectedHandles.ToArray();
				MarkiereFließwegeVonBauteilHandlesFunc(markierteTeilstreckenVonCadSelection, eventArgs.IsDeselection);
			}
			finally
			{
				// Reset in finally so a throwing callback does not leave further selection events
				// blocked.
				_isRecursiveCall = false;
			}
		}

		public void OpenDrawing()
		{
			// Must come before ZoomExtents, which enables selection updates.
			CadControl.OpenDrawing(_fließwegeDrawingPath);
		}

		public void ZoomExtents(IEnumerable<ITeilstreckenFolge> selectedFließwege)
		{
			CadControl.ZoomExtents();
			_isCadControlLoaded = true;
			UpdateCadSelection(selectedFließwege);
		}

		public void UpdateCadSelection(IEnumerable<ITeilstreckenFolge> selectedFließwege)
		{
			if (!_isCadControlLoaded)
			{
				return;
			}

			// Distinct runs on the components before projecting to ids, so a component shared by
			// two flow paths yields its ObjectId once; an empty input gives an empty array.
			var bauteilObjektIds = selectedFließwege
				.SelectMany(fw => fw.TeilstreckenInFließrichtung.SelectMany(ts => ts.Bauteile))
				.Distinct()
				.Select(b => b.ObjectId)
				.ToArray();

			var blau = Color.Blue.ToArgb();
			// Every id maps to the same blue ARGB value, and the whole dictionary is assigned at
			// once.
			var highlightedEntities = bauteilObjektIds.ToDictionary(h => h, h => blau);
			CadControl.SelectedHandles = highlightedEntities;
		}
	}

	public class FließwegCadSelectionControllerFactory : IFließwegCadSelectionControllerFactory
	{
		private readonly ICadDocument _cadDocument;
		private readonly ICadAccentuationService _cadAccentuationService;
		private readonly IGewerkController _gewerkController;

		public FließwegCadSelectionControllerFactory(ICadDocument cadDocument, ICadAccentuationService cadAccentuationService, IGewerkController gewerkController)
		{
			_cadDocument = cadDocument;
			_cadAccentuationService = cadAccentuationService;
			_gewerkController = gewerkController;
		}

		/// <summary>
		/// The out parameter gives the caller the control to place in its UI, while the return
		/// value controls it.
		/// </summary>
		public IFließwegCadSelectionController Create(out UserControl cadSelectionControl)
		{
			var fließwegCadSelectionController = new FließwegCadSelectionController(_cadDocument, _cadAccentuationService, _gewerkController);
			cadSelectionControl = fließwegCadSelectionController.CadControl;
			return fließwegCadSelectionController;
		}
	}
}
