/*
 * Attached to FehlendesKappenVentilException messages, this quick fix takes the affected pipe
 * sections from the exception and, when run, leads the user to inserting a cap valve. Execute
 * switches to the drawing perspective of the active trade, highlights the stored sections as
 * errors, then issues AddComponent KAPPENVENTIL on the active document's command line.
 * SetTargetFromObject has to run first to fill Teilstrecken; otherwise ShowError receives null.
 */
using System.Collections.Generic;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Heizung.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Heizlast;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Heizung.Views.Quickfixes
{
	[ApplyQuickfixToAttribute(typeof(FehlendesKappenVentilException))]
	internal class AddKappenVentilQuickfix : QuickFix
	{
		private readonly IFactory<IBauteilAnzeigeService> _bauteilAnzeigeServiceFactory;
		private readonly IFactory<IPerspectiveController> _perspectiveControllerFactory;
		private readonly System.Func<IGewerkController> _gewerkControllerFunc;

		public IEnumerable<Teilstrecke>? Teilstrecken { get; private set; }

		public AddKappenVentilQuickfix(
			IFactory<IBauteilAnzeigeService> bauteilAnzeigeServiceFactory,
			IFactory<IPerspectiveController> perspectiveControllerFactory,
			System.Func<IGewerkController> gewerkControllerFunc)
			: base("Beheben",
				"Fügt ein Kappenventil ein",
				null)
		{
			_bauteilAnzeigeServiceFactory = bauteilAnzeigeServiceFactory;
			_perspectiveControllerFactory = perspectiveControllerFactory;
			_gewerkControllerFunc = gewerkControllerFunc;
			DeletesMessage = true;
		}

		public override void SetTargetFromObject(object? exception)
		{
			if (exception is FehlendesKappenVentilException fehlendesKappenVentilException)
			{
				// Any other object leaves Teilstrecken unchanged, so a target set by an earlier
				// call survives.
				Teilstrecken = fehlendesKappenVentilException.Teilstrecken;
			}
		}

		public override void Execute(object parameter)
		{
			var aktivesGewerk = _gewerkControllerFunc()
				.AktivesGewerk;
			// With no active trade, viewId is null and is still passed on to ConvertToPhysicalId.
			var viewId = aktivesGewerk?.Id;
			var perspectiveId = PerspectiveIdStrings.ConvertToPhysicalId("AktivesGewerkZeichnenPerspectiveId", viewId);

			_perspectiveControllerFactory.Create().ActivatePerspective(perspectiveId, true);

			_bauteilAnzeigeServiceFactory.Create().ShowError(Teilstrecken);

			// This runs after the perspective switch and the error highlighting, so the insertion
			// command is issued once the drawing perspective is active.
			HaustechnikContext.Instance.ActiveDocument.CommandLine.ExecuteCommand("AddComponent KAPPENVENTIL");

			base.Execute(parameter);
		}
	}
}
