/*
 * Attached to FehlenderÜbergangEinspritzleitungException, this quick fix swaps the first
 * Einspritzventil found on the exception's pipe sections for an UEBERGANG_EINSPRITZLEITUNG
 * component. SetTargetFromObject stores that valve's object id. Execute then resolves the
 * RohrnetzEntity with that handle and calls SmartReplace using the active trade, the drawing type
 * and the component repository. IsQuickfixApplicable offers the fix only when such a valve exists.
 * The structure mirrors ErsetzeÜbergangDurchEinspritzventilQuickfix, with the component types
 * reversed.
 */
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Heizung.Exceptions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Heizung.Views.Quickfixes
{
	[ApplyQuickfixToAttribute(typeof(FehlenderÜbergangEinspritzleitungException))]
	internal class ErsetzeEinspritzventilDurchÜbergangQuickfix : QuickFix
	{
		private readonly ICadDocument _cadDocument;
		private readonly IDrawingInfo _drawingInfo;
		private readonly IGewerkController _gewerkController;
		private readonly IComponentRepository _bauteilRepository;
		private string? _zuErsetzendesBauteilHandle;


		public ErsetzeEinspritzventilDurchÜbergangQuickfix(ICadDocument cadDocument, IDrawingInfo drawingInfo, IGewerkController gewerkController, IComponentRepository bauteilRepository)
			: base("Beheben",
				"Fügt das Übergangeinspritzleitungs-Bauteil in die Einspritzleitung ein",
				null)
		{
			_cadDocument = cadDocument;
			_drawingInfo = drawingInfo;
			_gewerkController = gewerkController;
			_bauteilRepository = bauteilRepository;
			DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void SetTargetFromObject(object? exception)
		{
			var einspritzventil = TryGetEinspritzventilBauteil(exception);
			// The handle is null when no valve is found or the object is another exception type.
			_zuErsetzendesBauteilHandle = einspritzventil?.ObjectId;
		}

		Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Einspritzventil? TryGetEinspritzventilBauteil(object? exception)
		{
			if (exception is not FehlenderÜbergangEinspritzleitungException fehlendesEinspritzventilException)
			{
				return null;
			}

			var invalideBauteileDerEinspritzleitung = fehlendesEinspritzventilException.Teilstrecken
				.SelectMany(ts => ts.Bauteile.OfType<Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Einspritzventil>());

			// Sections are scanned in order and only the first valve found is replaced. For
			// example, valves on the second and third sections lead to only the second section's
			// valve being swapped.
			var problematischesÜbergangsEinspritzventil = invalideBauteileDerEinspritzleitung.FirstOrDefault();
			return problematischesÜbergangsEinspritzventil;
		}

		public override void Execute(object parameter)
		{
			// OldId is parsed case-insensitively into GewerkId, and an active trade is required.
			// An OldId that matches no GewerkId member makes Enum.Parse throw an
			// ArgumentException.
			var gewerkId = (GewerkId)System.Enum.Parse(typeof(GewerkId), _gewerkController.AktivesGewerk!.OldId, true);

			var entity = _cadDocument
				.GetEntityRepository()
				.GetEntity<RohrnetzEntity>(_zuErsetzendesBauteilHandle!);

			// If no entity has the stored handle, the replacement is skipped, but the redraw and
			// the base call still happen.
			if (entity != null)
			{
				entity.SmartReplace(gewerkId, "UEBERGANG_EINSPRITZLEITUNG", _drawingInfo.DrawingType, _bauteilRepository);
			}
			_cadDocument.RequestRedraw();

			base.Execute(parameter);
		}

		public override bool IsQuickfixApplicable(object? exception)
		{
			var einspritzventil = TryGetEinspritzventilBauteil(exception);
			if(einspritzventil == null)
			{
				return false;
			}

			return base.IsQuickfixApplicable(exception);
		}
	}
}
