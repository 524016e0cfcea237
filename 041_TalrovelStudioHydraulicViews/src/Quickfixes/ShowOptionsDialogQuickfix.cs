/*
 * Offers an "Optionen..." quickfix on messages raised by the listed option, product, pipe-sequence
 * and rain exceptions; executing it runs EditOptionenCommand through the injected command
 * interpreter.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Abwasser.Exceptions;
using Talrovel.Core.Hydraulic.Services.Auslegung.RohrFilter.Exceptions;
using Talrovel.Core.Hydraulic.Services.Exceptions;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Persistence.Exceptions;
using Talrovel.Studio.Hydraulic.Views.Commands;

namespace Talrovel.Studio.Hydraulic.Views.Quickfixes;

[ApplyQuickfixTo(typeof(InvalidAuslegungsOptionenException))]
[ApplyQuickfixTo(typeof(InvalidProduktOptionenException))]
[ApplyQuickfixTo(typeof(UngültigesBauteilProduktException), includeSubclasses: false)]
[ApplyQuickfixTo(typeof(InvalidRohrfolgeException))]
[ApplyQuickfixTo(typeof(UngültigeRegenspendeException), includeSubclasses: false)]
internal class ShowOptionsDialogQuickfix : QuickFix
{
    private readonly ICommandInterpreter _commandInterpreter;

    public ShowOptionsDialogQuickfix(ICommandInterpreter commandInterpreter)
        : base("Optionen...", "Optionen-Dialog anzeigen")
    {
        SortId = 99;
        _commandInterpreter = commandInterpreter;
        // The message is kept after the fix runs, since opening the options dialog does not by
        // itself resolve the cause.
        DeletesMessage = false;
    }

    public override void Execute(object parameter)
    {
        _commandInterpreter.ExecuteCommand<EditOptionenCommand>();
    }

    /// <summary>
    /// Left empty because Execute needs nothing from the exception; every attached exception opens
    /// the same dialog.
    /// </summary>
    public override void SetTargetFromObject(object exception)
    {
    }
}
