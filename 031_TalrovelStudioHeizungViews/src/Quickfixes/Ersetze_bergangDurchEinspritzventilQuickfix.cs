/*
 * Attached to FehlendesEinspritzventilException, this quick fix swaps the first
 * ÜbergangEinspritzleitung component found on the exception's pipe sections for an EINSPRITZVENTIL
 * component. SetTargetFromObject stores that component's object id. Execute later looks up the
 * matching RohrnetzEntity in the CAD document and calls SmartReplace with the active trade, the
 * drawing type and the component repository. IsQuickfixApplicable offers the fix only when such a
 * component exists. ErsetzeEinspritzventilDurchÜbergangQuickfix performs the opposite swap in the
 * same way.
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
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Heizung.Views.Quickfixes
{
	[ApplyQuickfixToAttribute(typeof(FehlendesEinspritzventilException))]
	internal class ErsetzeÜbergangDurchEinspritzventilQuickfix : QuickFix
	{
		private readonly ICadDocument _cadDocument;
		private readonly IDrawingInfo _drawingInfo;
		private readonly IGewerkController _gewerkController;
		private readonly IComponentRepository _bauteilRepository;
		private string? _zuErsetzendesBauteilHandle;


		public ErsetzeÜbergangDurchEinspritzventilQuickfix(ICadDocument cadDocument, IDrawingInfo drawingInfo, IGewerkController gewerkController, IComponentRepository bauteilRepository)
			: base("Beheben",
				"Fügt das Einspritzventil in die Einspritzleitung der Bypassschaltung ein",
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
			var übergangEinspritzventil = TryGetÜbergangEinspritzleitungBauteil(exception);
			// The handle is null when no transition component is found or the object is another
			// exception type.
			_zuErsetzendesBauteilHandle = übergangEinspritzventil?.ObjectId;
		}

		Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.ÜbergangEinspritzleitung? TryGetÜbergangEinspritzleitungBauteil(object? exception)
		{
			if (exception is not FehlendesEinspritzventilException fehlendesEinspritzventilException)
			{
				return null;
			}

			var invalideBauteileDerEinspritzleitung = fehlendesEinspritzventilException.Teilstrecken
				.SelectMany(ts => ts.Bauteile.OfType<ÜbergangEinspritzleitung>());
			// Sections and their components are searched in order, and the first match wins. For
			// example, two sections that each hold one transition yield only the first section's
			// transition; the other stays untouched.
			var problematischesÜbergangsEinspritzventil = invalideBauteileDerEinspritzleitung.FirstOrDefault();
			return problematischesÜbergangsEinspritzventil;
		}

		public override void Execute(object parameter)
		{
			// OldId is parsed case-insensitively into GewerkId, and an active trade is required.
			// An OldId that names no GewerkId member makes Enum.Parse throw an ArgumentException.
			var gewerkId = (GewerkId)System.Enum.Parse(typeof(GewerkId), _gewerkController.AktivesGewerk!.OldId, true);

			var entity = _cadDocument
				.GetEntityRepository()
				.GetEntity<RohrnetzEntity>(_zuErsetzendesBauteilHandle!);
			// If the entity is no longer in the repository, nothing is replaced, but the redraw
			// and the base call still run.
			if (entity != null)
			{
				entity.SmartReplace(gewerkId, "EINSPRITZVENTIL", _drawingInfo.DrawingType, _bauteilRepository);
			}
			_cadDocument.RequestRedraw();

			base.Execute(parameter);
		}

		public override bool IsQuickfixApplicable(object? exception)
		{
			var übergangEinspritzventil = TryGetÜbergangEinspritzleitungBauteil(exception);
			if(übergangEinspritzventil == null)
			{
				return false;
			}

			return base.IsQuickfixApplicable(exception);
		}
	}
}
