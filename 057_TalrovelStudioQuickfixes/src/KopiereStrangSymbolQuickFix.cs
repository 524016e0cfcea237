/*
 * Fixes an unconnected riser symbol by copying it into every floor of its drawing with
 * KopiereStrangSymbolCommand. Execute resolves the riser from the error handle and fills in a
 * caption if none is set. It then targets every EtagenEntity in the riser's own drawing
 * repository.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Entities;
using Talrovel.Studio.Hydraulic.Cad.Entities.Building;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(StrangsymbolOhneVerbindungError))]
    public class KopiereStrangSymbolQuickFix : EntityQuickFix
    {
        public KopiereStrangSymbolQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Erstellt verbundene Strangsymbole in allen Etagen", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var strang = (StrangEntity)EntityRepository.GetEntity(((EntityError)Message).ErrorHandle);
            // The fallback applies only when Text is null; once assigned, it is kept for later
            // runs. Example: layer ID L and StrangId 3 give "Nicht verbundenes Strangsymbol 'L
            // (3)'.".
            Text = Text??$"Nicht verbundenes Strangsymbol '{strang.GetCadObject().LayerID} ({strang.StrangId})'.";
            var cmd = CommandInterpreter.ResolveCommand<KopiereStrangSymbolCommand>();
            cmd.SelectedEntities.Add(strang);
            // Target floors are read from strang.Drawing rather than from CadDocument, and every
            // floor found there is included.
            cmd.ZielEtagen = strang.Drawing.GetEntityRepository().GetEntities<EtagenEntity>();
            cmd.Name = Text;
            cmd.Description = Description;
            cmd.TerminationAction = Delete;
            cmd.IsAutoRepeatCommand = false;
            cmd.Execute(parameter);
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
        }
    }
}
