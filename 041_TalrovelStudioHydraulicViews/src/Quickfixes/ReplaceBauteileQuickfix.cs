/*
 * Replaces faulty components with the symbol named by an
 * InvalidBauteilExceptionWithReplaceQuickFix. SetTargetFromObject reads the replacement symbol id
 * and an optional description from the exception. Execute then calls SmartReplace on the entity of
 * each component's main part under the active trade and redraws the document. The base Execute
 * runs last.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Common.UiServices.Messages;
using System;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.EntityModel.Pipework.Layermodel;

namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	[ApplyQuickfixTo(typeof(InvalidBauteilExceptionWithReplaceQuickFix))]
	internal class ReplaceBauteileQuickfix : BauteileQuickfix
	{
		private readonly ICadDocument _cadDocument;
		private readonly IDrawingInfo _drawingInfo;
		private readonly IGewerkController _gewerkController;
		private readonly IComponentRepository _bauteilRepository;
		/// <summary>
		/// Stays unset until SetTargetFromObject has run; Execute passes it through without
		/// checking it.
		/// </summary>
		private string _idOfNewSymbol;

		public ReplaceBauteileQuickfix(ICadDocument cadDocument, IDrawingInfo drawingInfo, IGewerkController gewerkController, IComponentRepository bauteilRepository) : base("Beheben", "Ersetzt das fehlerhafte Bauteil durch das benötigte Bauteil", null)
		{
			_cadDocument = cadDocument;
			_drawingInfo = drawingInfo;
			_gewerkController = gewerkController;
			_bauteilRepository = bauteilRepository;
			DeletesMessage = true;
		}

		public override void SetTargetFromObject(object exception)
		{
			// The base call runs before the cast, and the cast throws for any object that is not
			// an InvalidBauteilExceptionWithReplaceQuickFix.
			base.SetTargetFromObject(exception);

			var exceptionMitQuickfix = (InvalidBauteilExceptionWithReplaceQuickFix)exception;
			_idOfNewSymbol = exceptionMitQuickfix.IdOfNewSymbol;

			// An empty or null description keeps the default text set in the constructor.
			if (!string.IsNullOrEmpty(exceptionMitQuickfix.QuickfixDescription))
			{
				Description = exceptionMitQuickfix.QuickfixDescription;
			}
		}

		public override void Execute(object parameter)
		{
			var repository = _cadDocument.GetEntityRepository();
			// The active trade's OldId must match a GewerkId member name, ignoring case, or
			// Enum.Parse throws before any entity changes.
			var gewerkId = (GewerkId)Enum.Parse(typeof(GewerkId), _gewerkController.AktivesGewerk.OldId, true);
			var layer = LogicalLayers.Instance.TryGetLogicalLayerByCadLayerId(_cadDocument.Layers.ActiveLayer.LayerId, gewerkId);
			foreach (IRohrnetzBauteil rohrnetzBauteil in RohrnetzBauteile)
			{
				// The lookup uses the main part's object id only, and a component whose entity is
				// not found is skipped.
				var entity = repository.GetEntity<Core.EntityModel.Pipework.Entities.RohrnetzEntity>(rohrnetzBauteil.HauptBauteil.ObjectId);
				if (entity != null)
				{
					entity.SmartReplace(gewerkId, _idOfNewSymbol, _drawingInfo.DrawingType, _bauteilRepository);
				}
			}
			// One redraw follows the whole loop instead of one per entity.
			_cadDocument.RequestRedraw();

			base.Execute(parameter);
		}


	}
}
