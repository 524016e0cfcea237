/*
 * Offers a quick fix that deletes faulty drawing objects identified by CAD handles. Execute splits
 * the handles into those that still map to an entity in the document's entity repository and those
 * that do not. Handles without an entity are erased directly from the CAD objects. The others are
 * passed as strings to a SmartEraseEntityCommand that runs through the command interpreter.
 * SetBauteile keeps only components that are not generated. CanExecute returns false and Execute
 * does nothing when there are no handles.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System;
	using System.Linq;
	using Talrovel.Common.Exceptions;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.CadApi;
	using Talrovel.Core.EntityModel;
	using Talrovel.Core.Hydraulic.Services.Exceptions;
	using Talrovel.Core.Hydraulic.Services.QuickFixes;
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;
	using Talrovel.Studio.CadApi.DocumentHandling;
	using Talrovel.Studio.Engine.CommandModel;
	using Talrovel.Studio.Engine.Perspectives;
	using Talrovel.Studio.Engine.Resolver;
	using Talrovel.Studio.Hydraulic.Cad.Commands;
	using Talrovel.Studio.Hydraulic.Shared.Gewerke;

	[ApplyQuickfixTo(typeof(InvalidDrawingObjectException), false)]
	internal class DeleteDrawingObjectQuickfix
		: BauteileQuickfix, IDeleteDrawingObjectQuickfix
	{
		private readonly ICommandInterpreter _commandInterpreter;

		private readonly IFactory<SmartEraseEntityCommand> _smartEraseCommandFactory;

		private readonly IPerspectiveController _perspectiveController;

		private readonly ICadDocument _cadDocument;

		private readonly Func<IGewerkController> _gewerkControllerFunc;

		public DeleteDrawingObjectQuickfix(
			IFactory<SmartEraseEntityCommand> smartEraseCommandFactory,
			ICommandInterpreter commandInterpreter,
			IPerspectiveController perspectiveController,
			ICadDocument cadDocument,
			Func<IGewerkController> gewerkControllerFunc)
				: base("Löschen", "Löscht die fehlerhaften Zeichnungsobjekte")
		{
			this._commandInterpreter = commandInterpreter;
			this._smartEraseCommandFactory = smartEraseCommandFactory;
			this._perspectiveController = perspectiveController;
			this._cadDocument = cadDocument;
			this._gewerkControllerFunc = gewerkControllerFunc;

			this.DeletesMessage = true;
		}

		public override void Execute(object parameter)
		{
			// With no handles, neither the perspective switch nor the base Execute happens.
			if (this.CadHandles.Any())
			{
				var perspectiveId =
					PerspectiveIdStrings.ConvertToPhysicalId(
						"AktivesGewerkZeichnenPerspectiveId",
						this._gewerkControllerFunc().AktivesGewerk?.Id);

				this._perspectiveController.ActivatePerspective(perspectiveId);

				// Materialized once, so both queries below walk the same CadHandle list.
				var cadHandles = this.CadHandles.Select(handle => new CadHandle(handle)).ToList();

				// Filter all existing CadObjects from cadHandles
				var handlesToSelect = cadHandles
					.Where(cadHandle => this._cadDocument.GetEntityRepository().GetEntity(cadHandle) != null)
					.Select(handle => handle.ToString())
					.ToArray();

				// Delete all CadObjects from given cadHandles, but with no Entity (=ghost entities)
				var cadHandlesToErase = cadHandles
					.Where(cadHandle => this._cadDocument.GetEntityRepository().GetEntity(cadHandle) == null);

				// cadHandlesToErase is a deferred query, so its repository lookups run when Erase
				// enumerates it. Handles without an entity are erased before the erase command
				// runs on the remaining ones.
				this._cadDocument.CadObjects.Erase(cadHandlesToErase);

				// Skips the command when no handle has an entity; for example, three handles
				// without entities give an empty selection.
				if (handlesToSelect.Any())
				{
					var command = this._smartEraseCommandFactory.Create();
					command.SelectedHandles = handlesToSelect;
					this._commandInterpreter.ExecuteCommand(command);
				}

				base.Execute(parameter);
			}
		}

		/// <inheritdoc />
		public IRohrnetzBauteileQuickFix SetBauteile(params IRohrnetzBauteil[] fehlerhafteBauteile)
		{
			// Generated components are dropped, so only the others remain targets; the filter
			// stays a deferred query over the given array.
			this.RohrnetzBauteile = fehlerhafteBauteile.Where(b => !b.HauptBauteil.IstGeneriertesBauteil);
			return this;
		}

		/// <inheritdoc />
		public override bool CanExecute(object parameter)
		{
			// Without handles, the fix cannot run, regardless of the base conditions.
			if (!this.CadHandles.Any())
			{
				return false;
			}

			return base.CanExecute(parameter);
		}

		/// <inheritdoc />
		public override bool IsQuickfixApplicable(object exception)
		{
			// Rejects drawing-object exceptions that forbid deletion; other exceptions, and
			// deletable ones, are decided by the base class.
			if (exception is InvalidDrawingObjectException drawingObj)
			{
				if (!drawingObj.CanDeleteDrawingObject)
				{
					return false;
				}
			}

			return base.IsQuickfixApplicable(exception);
		}
	}
}
