/*
 * Turns each faulty component by 180° around the centre of its connection and then redraws the
 * document. The targets come either from the base handling of a
 * BauteilNichtInFließrichtungException or directly from SetBauteile.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.Hydraulic.Services.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Common.UiServices.Messages;


namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	[ApplyQuickfixTo(typeof(BauteilNichtInFließrichtungException))]
	internal class RotateBauteile180Quickfix : BauteileQuickfix, IRotateBauteile180Quickfix
	{
		private readonly ICadDocument _cadDocument;

		public RotateBauteile180Quickfix(ICadDocument cadDocument) : base("Drehen", "Dreht das Bauteil um 180°", null)
		{
			_cadDocument = cadDocument;
			DeletesMessage = true;
		}

		public override void Execute(object parameter)
		{
			foreach (var rohrnetzBauteil in RohrnetzBauteile)
			{
				var entity = _cadDocument.GetEntityRepository().GetEntity<RohrnetzEntity>(rohrnetzBauteil.HauptBauteil.ObjectId);
				// Every component's main entity is rotated in the same way, and the document is
				// redrawn once after the loop.
				entity.RotateAroundCenterOfConnection(180);
			}
			_cadDocument.RequestRedraw();

			base.Execute(parameter);
		}

		/// <summary>
		/// Sets the targets directly, without an exception. It returns this, so the caller can
		/// chain straight to executing the fix.
		/// </summary>
		public IRohrnetzBauteileQuickFix SetBauteile(params IRohrnetzBauteil[] fehlerhafteBauteile)
		{
			RohrnetzBauteile = fehlerhafteBauteile;

			return this;
		}
	}
}
