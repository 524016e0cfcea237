/*
 * Erases invalid components through a SmartEraseEntityCommand run by the command interpreter.
 * Targets come from an invalid-component or invalid-section exception; for a section, the targets
 * are the distinct built-in parts of all its Teilstrecken. Generated components are never passed
 * on for erasing. CanExecute and Execute both rebuild the command's handle list from the stored
 * components, and the fix is offered only when the exception allows deletion.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	[ApplyQuickfixTo(typeof(InvalidBauteilException))]
	[ApplyQuickfixTo(typeof(InvalidTeilstreckenException))]
	internal class SmartEraseQuickfix : BauteileQuickfix
	{
		private readonly ICommandInterpreter _commandInterpreter;
		private readonly IPerspectiveController _perspectiveController;
		private readonly Func<IGewerkController> _gewerkControllerFunc;
		private readonly IFactory<SmartEraseEntityCommand> _smartEraseCommandFactory;

		private SmartEraseEntityCommand _smartEraseEntityCommand;

		/// <summary>
		/// The command comes from the factory on first use and is reused for every later CanExecute
		/// and Execute call.
		/// </summary>
		private SmartEraseEntityCommand SmartEraseEntityCommand => _smartEraseEntityCommand ?? (_smartEraseEntityCommand = _smartEraseCommandFactory.Create());
		/// <summary>
		/// Mirrors every value assigned to RohrnetzBauteile, so the handle list is built from the
		/// same components the base class holds.
		/// </summary>
		private IEnumerable<IRohrnetzBauteil> _allInvalidBauteile = Enumerable.Empty<IRohrnetzBauteil>();


		public SmartEraseQuickfix(IFactory<SmartEraseEntityCommand> smartEraseCommandFactory, ICommandInterpreter commandInterpreter,
		 IPerspectiveController perspectiveController, Func<IGewerkController> gewerkControllerFunc)
		  : base("Löschen", "Löscht das Bauteil (mit Leitungs Optimierung)", null)
		{
			_commandInterpreter = commandInterpreter;
			_perspectiveController = perspectiveController;
			_gewerkControllerFunc = gewerkControllerFunc;
			_smartEraseCommandFactory = smartEraseCommandFactory;
			DeletesMessage = true;
		}

		public override void Execute(object parameter)
		{
			var perspectiveId = PerspectiveIdStrings.ConvertToPhysicalId("AktivesGewerkZeichnenPerspectiveId",
			  _gewerkControllerFunc.Invoke().AktivesGewerk?.Id);

			// The perspective switch happens even when no handles remain and nothing is erased.
			_perspectiveController.ActivatePerspective(perspectiveId, false);
			SmartEraseEntityCommand.SelectedHandles = GetSelectedHauptBauteilHandles();
			// If every stored component is generated, no command runs and the base Execute is
			// skipped.
			if (SmartEraseEntityCommand.SelectedHandles.Any())
			{
				_commandInterpreter.ExecuteCommand(SmartEraseEntityCommand);
				base.Execute(parameter);
			}

		}

		private IEnumerable<string> GetSelectedHauptBauteilHandles()
		{
			// Generated main parts are dropped, so three invalid parts with one generated give two
			// handles. ToArray fixes the result so Any and the command see the same list.
			return _allInvalidBauteile.Where(b => !b.HauptBauteil.IstGeneriertesBauteil).Select(b => b.HauptBauteil.ObjectId).ToArray();
		}

		public override bool CanExecute(object parameter)
		{
			// CanExecute also assigns the handles to the shared command, not just tests them, and
			// returns false when none remain.
			SmartEraseEntityCommand.SelectedHandles = GetSelectedHauptBauteilHandles();
			if (!SmartEraseEntityCommand.SelectedHandles.Any())
			{
				return false;
			}
			return base.CanExecute(parameter);
		}


		public override IEnumerable<IRohrnetzBauteil> RohrnetzBauteile
		{
			get => base.RohrnetzBauteile;
			set
			{
				_allInvalidBauteile = value;
				base.RohrnetzBauteile = value;
			}
		}

		public override bool IsQuickfixApplicable(object exception)
		{
			// A deletion forbidden by either exception type hides the fix; only after both checks
			// does the base rule decide.
			if (exception is InvalidBauteilException invalidBauteilException && !invalidBauteilException.CanDeleteBauteil)
			{
				return false;
			}
			if (exception is InvalidTeilstreckenException invalidTeilstreckenException && !invalidTeilstreckenException.CanDeleteTeilstrecken)
			{
				return false;
			}
			return base.IsQuickfixApplicable(exception);
		}


		public override void SetTargetFromObject(object exception)
		{
			if (exception is InvalidTeilstreckenException invalidTeilstreckenException)
			{
				// Parts shared by several sections appear once after Distinct; the list is
				// assigned before the base call runs.
				RohrnetzBauteile = invalidTeilstreckenException.Teilstrecken.SelectMany(ts => ts.Einbauteile).Distinct().ToArray();
			}
			base.SetTargetFromObject(exception);
		}
	}
}
