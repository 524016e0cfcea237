/*
 * Hidden command that hands the current CAD document to the constructor-injected
 * SymbolConnectionUpdateService, which does all the work.
 */
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Converter.Services;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Hydraulic.Converter.Commands
{
    [CommandRegistration("UpdateConnections", Hidden = true)]
    internal class UpdateConnectionsCommand : CadEntityCommand
    {
        private readonly SymbolConnectionUpdateService _symbolConnectionUpdateService;

        public UpdateConnectionsCommand(SymbolConnectionUpdateService symbolConnectionUpdateService)
        {
            _symbolConnectionUpdateService = symbolConnectionUpdateService;
        }

        public override void ExecuteNonInteractive()
        {
            // The CadDocument wrapper itself is passed, not its EngineDocument.
            _symbolConnectionUpdateService.Execute(CadDocument);
        }
    }
}
