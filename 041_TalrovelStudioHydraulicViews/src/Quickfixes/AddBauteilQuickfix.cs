/*
 * Offers a quick fix that inserts a missing component into the drawing. SetTargetFromObject reads
 * the component symbol id from one of three exception types, and for the missing-in-Teilstrecken
 * case also the affected Teilstrecken. It then resolves the component from the shared
 * BauteilLibrary instance and builds the description from it. Execute switches to the active
 * Gewerk's drawing perspective, highlights the Teilstrecken when there are any, and hands the
 * component to a lazily created AddComponentCommand that runs through the command interpreter.
 * SetTargetFromObject must run before Execute, because Execute reads the state it fills.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.BauteilLibrary.Contracts;
	using Talrovel.Core.BauteilLibrary.Model;
	using Talrovel.Core.Hydraulic.Services.Exceptions;
	using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
	using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
	using Talrovel.Core.PipeNetwork.Model.Exceptions;
	using Talrovel.Studio.Engine.CommandModel;
	using Talrovel.Studio.Engine.Perspectives;
	using Talrovel.Studio.Engine.Resolver;
	using Talrovel.Studio.Hydraulic.Cad.Commands;
	using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;
	using Talrovel.Studio.Hydraulic.Shared.Contracts;
	using Talrovel.Studio.Hydraulic.Shared.Gewerke;

	[ApplyQuickfixTo(typeof(FehlendesBauteilInTeilstreckenException), false)]
	[ApplyQuickfixTo(typeof(InvalidBauteilExceptionWithAddQuickFix), false)]
	[ApplyQuickfixTo(typeof(MissingDrawingObjectException), false)]
	internal class AddBauteilQuickfix : QuickFix
	{
		private readonly ICommandInterpreter _commandInterpreter;

		private readonly IFactory<IBauteilAnzeigeService> _bauteilAnzeigeServiceFactory;

		private readonly IFactory<IPerspectiveController> _perspectiveControllerFactory;

		private readonly IFactory<AddComponentCommand> _addComponentCommandndFactory;

		private readonly Func<IGewerkController> _gewerkControllerFunc;

		/// <summary>
		/// Backing field for AddComponentCommand; it stays null until the first Execute, so the
		/// factory is only called when the fix is applied.
		/// </summary>
		private AddComponentCommand? _addComponentCommand;

		private AddComponentCommand AddComponentCommand
		{
			get
			{
				// Creates the command on first access and reuses the same instance on later
				// Execute calls of this quickfix.
				return this._addComponentCommand ??= this._addComponentCommandndFactory.Create();
			}
		}

		/// <summary>
		/// Gets or sets the teilstrecken.
		/// </summary>
		/// <value>The teilstrecken.</value>
		public IEnumerable<Core.Hydraulic.Teilstrecken.Teilstrecke> Teilstrecken { get; private set; }

		/// <summary>
		/// Component resolved from the library in SetTargetFromObject and handed to
		/// AddComponentCommand in Execute.
		/// </summary>
		public IComponent BauteilToAdd { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="AddBauteilQuickfix"/> class.
		/// </summary>
		public AddBauteilQuickfix(
			ICommandInterpreter commandInterpreter,
			IFactory<IBauteilAnzeigeService> bauteilAnzeigeServiceFactory,
			IFactory<IPerspectiveController> perspectiveControllerFactory,
			IFactory<AddComponentCommand> addComponentCommandndFactory,
			Func<IGewerkController> gewerkControllerFunc)
				: base("Beheben", "Fügt Bauteil ein")
		{
			this._commandInterpreter = commandInterpreter;
			this._bauteilAnzeigeServiceFactory = bauteilAnzeigeServiceFactory;
			this._perspectiveControllerFactory = perspectiveControllerFactory;
			this._addComponentCommandndFactory = addComponentCommandndFactory;
			this._gewerkControllerFunc = gewerkControllerFunc;

			this.DeletesMessage = true;
		}

		/// <inheritdoc />
		public override void SetTargetFromObject(object exception)
		{
			var symbolId = string.Empty;

			if (exception is FehlendesBauteilInTeilstreckenException fehlendesBauteilInTeilstreckenException)
			{
				this.Teilstrecken = fehlendesBauteilInTeilstreckenException.Teilstrecken;
				symbolId = fehlendesBauteilInTeilstreckenException.BauteilSymbolId;
			}
			else if (exception is InvalidBauteilExceptionWithAddQuickFix invalidBauteilExceptionWithAddQuickFix)
			{
				// Only the missing-in-Teilstrecken exception carries Teilstrecken; an empty
				// sequence here makes Execute skip the error highlighting.
				this.Teilstrecken = Enumerable.Empty<Core.Hydraulic.Teilstrecken.Teilstrecke>();
				symbolId = invalidBauteilExceptionWithAddQuickFix.BauteilSymbolId;
			}
			else if (exception is MissingDrawingObjectException missingDrawingObjectException)
			{
				this.Teilstrecken = Enumerable.Empty<Core.Hydraulic.Teilstrecken.Teilstrecke>();
				symbolId = missingDrawingObjectException.BauteilSymbolId;
			}

			// Bauteil sollte hier immer vorhanden sein
			this.BauteilToAdd = BauteilLibrary.Instance.GetSymbol(new ComponentId(symbolId));

			// string.Format uses the component's ToString for the visible description.
			this.Description = string.Format("Fügt Bauteil {0} ein.", this.BauteilToAdd);
		}

		/// <inheritdoc />
		public override void Execute(object parameter)
		{
			// Builds the physical perspective id from the logical drawing id and the active
			// Gewerk's id; with no active Gewerk, the null-conditional passes null.
			var perspectiveId =
				PerspectiveIdStrings.ConvertToPhysicalId(
					"AktivesGewerkZeichnenPerspectiveId",
					this._gewerkControllerFunc().AktivesGewerk?.Id);

			// A new perspective controller is created on every Execute, and the drawing
			// perspective is activated before the insert command starts.
			this._perspectiveControllerFactory.Create().ActivatePerspective(perspectiveId, true);

			if (this.Teilstrecken != null && this.Teilstrecken.Any())
			{
				var bauteilAnzeigeService = this._bauteilAnzeigeServiceFactory.Create();

				bauteilAnzeigeService.ShowError(this.Teilstrecken);
			}

			// The component must be assigned before each run, because the same command instance is
			// reused across executions and would otherwise keep the previous value.
			this.AddComponentCommand.BauteilToAdd = this.BauteilToAdd;
			this._commandInterpreter.ExecuteCommand(this.AddComponentCommand);

			// The base execution comes last, after the insert command has been issued.
			base.Execute(parameter);
		}
	}
}
