/*
 * Enables a command exactly when IsErgebnisModusAdapter would disable it.
 */
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Resolver;
using Talrovel.Studio.Hydraulic.Services.Ui;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

namespace Talrovel.Studio.Hydraulic.Views.Commands.Adapter
{
    public class IsBearbeitungsModusAdapter : IsErgebnisModusAdapter
    {
        public IsBearbeitungsModusAdapter(string commandString) : base(commandString)
        {
        }

        public override bool CanExecute(object parameter)
        {
            // Because the whole base result is negated, this also returns true when no document is
            // open, since the base check then returns false.
            return !base.CanExecute(parameter);
        }
    }
}
