/*
 * Hidden command that passes the open drawing's engine document to the constructor-injected
 * SymbolConnectionUpdateConverter, which does all the work.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Converter.Services;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Hydraulic.Converter.Commands
{
    [CommandRegistration("UpdateTo30", Hidden = true)]
    public class UpdateTo30 : CadEntityCommand
    {
        private readonly SymbolConnectionUpdateConverter _symbolConnectionUpdateService;

        public UpdateTo30(SymbolConnectionUpdateConverter symbolConnectionUpdateService)
        {
            // Set in the constructor so it is in effect before the command is executed.
            IsExecutedAsync = false;
            _symbolConnectionUpdateService = symbolConnectionUpdateService;
        }

        public override void ExecuteNonInteractive()
        {
            var drawing = CadDocument.EngineDocument;
            _symbolConnectionUpdateService.Execute(drawing);
        }
    }
}
