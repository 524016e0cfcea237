/*
 * Replaces the bends of the components named by an InvalidBogenException with pipes.
 * SetTargetFromObject stores the exception, and Execute then switches to the drawing perspective
 * of the active trade. It then gathers the matching pipe-network entities and hands them to a
 * BogenErsetzungsService. Without a stored exception, Execute stops after the base call and
 * changes nothing.
 */
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.EntityModel.Pipework.RohrnetzOptimierung.BogenGenerierung;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using System;
using System.Linq;
using Talrovel.Common.UiServices.Messages;

namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	[ApplyQuickfixTo(typeof(InvalidBogenException))]
	public class ReplaceBögenQuickFix : BauteileQuickfix
	{
		private readonly ICadDocument _cadDocument;
		private readonly IFactory<IPerspectiveController> _perspectiveControllerFactory;
		private readonly Func<IGewerkController> _gewerkControllerFunc;
		/// <summary>
		/// Stays null until SetTargetFromObject receives an InvalidBogenException; Execute uses
		/// that null as its signal to do nothing.
		/// </summary>
		private InvalidBogenException _invalidBogenException;

		public ReplaceBögenQuickFix(ICadDocument cadDocument, IFactory<IPerspectiveController> perspectiveControllerFactory,
			Func<IGewerkController> gewerkControllerFunc) : base("Beheben", "Ersetzt Bögen dur Leitungen", null)
		{
			_cadDocument = cadDocument;
			_perspectiveControllerFactory = perspectiveControllerFactory;
			_gewerkControllerFunc = gewerkControllerFunc;
		}


        public override void Execute(object parameter)
        {
            // The base step runs first, so it also runs when the early return below skips the
            // replacement.
            base.Execute(parameter);

            if (_invalidBogenException == null)
            {
                return;
            }

            // If no trade is active, the null-conditional passes null as the trade id, and the
            // conversion gets that null.
            var perspectiveId = PerspectiveIdStrings.ConvertToPhysicalId("AktivesGewerkZeichnenPerspectiveId",
                _gewerkControllerFunc.Invoke().AktivesGewerk?.Id);

            // The controller comes from the factory on each run and is not kept.
            _perspectiveControllerFactory.Create().ActivatePerspective(perspectiveId);
            var bogenErsetzungsService = new BogenErsetzungsService(_cadDocument);
            var entityRepository = _cadDocument.GetEntityRepository();
            // The set holds the exception's object ids as strings, so each entity handle below is
            // turned into a string before the lookup.
            var bauteilHandles = _invalidBogenException.RohrnetzBauteile.Select(r => r.ObjectId).ToHashSet();
            // The filter is lazy and is only evaluated when ErsetzeBögen enumerates it; an entity
            // whose handle is not in the set is left untouched.
            var entities = entityRepository.GetEntities<RohrnetzEntity>()
                .Where(b => bauteilHandles.Contains(b.Handle.ToString()));
            bogenErsetzungsService.ErsetzeBögen(entities);

            // The flag is set only after the replacement ran; the early return above leaves it
            // unchanged.
            DeletesMessage = true;
        }

        public override void SetTargetFromObject(object exception)
        {
            // Any other exception type is ignored, and whatever was stored before is kept.
            if (exception is InvalidBogenException invalidBogenException)
            {
                _invalidBogenException = invalidBogenException;
            }
        }
	}
}
