/*
 * Offers a quick fix that starts drawing a pipe at an unconnected connection point.
 * IsQuickfixApplicable accepts only a NichtVerbundenerAnschlussException that has an
 * AnschlussPosition. SetTargetFromObject copies that position and the medium into Startpoint and
 * Medium. Execute switches to the active Gewerk's drawing perspective, transforms Startpoint into
 * drawing coordinates, and picks the layer for the medium. It then runs a new SmartPipeCommand
 * through the command interpreter before calling the base Execute.
 */
namespace Talrovel.Studio.Hydraulic.Views.Quickfixes
{
	using System;
	using Talrovel.Common.Domaintypes.Hydraulik;
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Core.CadApi.TeighaExtensions;
	using Talrovel.Core.Hydraulic.LayerColors;
	using Talrovel.Core.Hydraulic.Services.Exceptions;
	using Talrovel.Core.Hydraulic.UI.Common.Views.QuickFixes;
	using Talrovel.Studio.Engine.CommandModel;
	using Talrovel.Studio.Engine.Perspectives;
	using Talrovel.Studio.Engine.Resolver;
	using Talrovel.Studio.Hydraulic.Cad.Commands;
	using Talrovel.Studio.Hydraulic.Erfassung.Services.Koordinaten;
	using Talrovel.Studio.Hydraulic.Shared.Gewerke;

	[ApplyQuickfixTo(typeof(NichtVerbundenerAnschlussException), false)]
	internal class AddPipeQuickfix : BauteileQuickfix
	{
		private readonly ICommandInterpreter _commandInterpreter;

		private readonly IFactory<SmartPipeCommand> _smartPipeCommandFactory;

		private readonly IPerspectiveController _perspectiveController;

		/// <summary>
		/// Gewerk-specific factory whose product is itself a factory; Execute calls Create and then
		/// invokes the returned delegate to obtain the transformation.
		/// </summary>
		private readonly IGewerkSpezifischeFactory<Func<IZeichnungsKoordinatenTransformation>>
			_zeichnungsKoordinatenTransformationFactory;

		private readonly Func<IGewerkController> _gewerkControllerFunc;

		/// <summary>
		/// Initializes a new instance of the <see cref="AddPipeQuickfix"/> class.
		/// </summary>
		/// <param name="smartPipeCommandFactory">The smart pipe command.</param>
		/// <param name="commandInterpreter">The command interpreter.</param>
		/// <param name="perspectiveController">The perspective controller.</param>
		/// <param name="zeichnungsKoordinatenTransformationFactory">zeichnungsKoordinatenTransformation factory.</param>
		/// <param name="gewerkControllerFunc">gewerkController factory.</param>
		public AddPipeQuickfix(
			IFactory<SmartPipeCommand> smartPipeCommandFactory,
			ICommandInterpreter commandInterpreter,
			IPerspectiveController perspectiveController,
			IGewerkSpezifischeFactory<Func<IZeichnungsKoordinatenTransformation>>
				zeichnungsKoordinatenTransformationFactory,
			Func<IGewerkController> gewerkControllerFunc)
			: base("Beheben", "Fügt der Zeichnung eine Leitung hinzu")
		{
			this._commandInterpreter = commandInterpreter;
			this._smartPipeCommandFactory = smartPipeCommandFactory;
			this._perspectiveController = perspectiveController;
			this._zeichnungsKoordinatenTransformationFactory = zeichnungsKoordinatenTransformationFactory;
			this._gewerkControllerFunc = gewerkControllerFunc;
		}

		/// <summary>
		/// Gets or sets the start point.
		/// </summary>
		public System.Windows.Media.Media3D.Point3D? Startpoint { get; set; }

		/// <summary>
		/// Gets or sets the medium.
		/// </summary>
		public Medium Medium { get; set; }

		/// <summary>
		/// See <see cref="IQuickFix.Execute(object)"/> .
		/// </summary>
		/// <param name="parameter">The parameter</param>
		public override void Execute(object parameter)
		{
			var perspectiveId =
				PerspectiveIdStrings.ConvertToPhysicalId(
					"AktivesGewerkZeichnenPerspectiveId",
					this._gewerkControllerFunc().AktivesGewerk?.Id);

			// The perspective is activated before the pipe command is created and run.
			this._perspectiveController.ActivatePerspective(perspectiveId);

			// A fresh SmartPipeCommand is created for each Execute, so no command state carries
			// over between runs.
			var pipeCommand = this._smartPipeCommandFactory.Create();
			var zeichnungsKoordinatenTransformation = this._zeichnungsKoordinatenTransformationFactory.Create()();
			// Startpoint is converted to a CAD point with AsPoint3d and then mapped into drawing
			// coordinates. Its Value is read without a check, so this relies on
			// SetTargetFromObject having stored a position, which IsQuickfixApplicable requires of
			// the exception.
			pipeCommand.StartPoint = zeichnungsKoordinatenTransformation.ToDrawing(this.Startpoint!.Value.AsPoint3d());
			// The pipe's layer follows the medium copied from the exception.
			pipeCommand.LayerId = LayerMappingService.TryGetLayerIdOfMedium(this.Medium);
			this._commandInterpreter.ExecuteCommand(pipeCommand);

			base.Execute(parameter);
		}

		/// <inheritdoc />
		public override void SetTargetFromObject(object exception)
		{
			// Direct cast; the exception is expected to be the NichtVerbundenerAnschlussException
			// this fix is registered for.
			var nichtVerbundenerAnschlussException = (NichtVerbundenerAnschlussException)exception;

			this.Startpoint = nichtVerbundenerAnschlussException.AnschlussPosition;

			this.Medium = nichtVerbundenerAnschlussException.Medium;
		}

		/// <inheritdoc />
		public override bool IsQuickfixApplicable(object exception)
		{
			// The as operator yields null for other exception types, which makes the fix
			// inapplicable instead of throwing.
			var exc = exception as NichtVerbundenerAnschlussException;
			if (exc == null)
			{
				return false;
			}

			// Without a position there is no start point for the pipe, so the fix is not
			// applicable.
			return exc.AnschlussPosition != null;
		}
	}
}
