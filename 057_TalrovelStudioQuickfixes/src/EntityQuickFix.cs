/*
 * Base class for quickfixes that act on drawing entities. It keeps the command interpreter and CAD
 * document it is given and exposes the document's entity repository to subclasses.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi.DrawingInfos;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.CadApi.DocumentHandling;

namespace Talrovel.Studio.Quickfixes;

public class EntityQuickFix : QuickFix
{
    protected readonly CommandInterpreter CommandInterpreter;
    protected readonly ICadDocument CadDocument;
    /// <summary>
    /// Fetched from the document on every access rather than cached, so it always uses
    /// CadDocument's current repository.
    /// </summary>
    public ICadEntityRepository EntityRepository => CadDocument.GetEntityRepository();

    public EntityQuickFix(string text, string descritpion, CommandInterpreter commandInterpreter,ICadDocument cadDocument) : base(text, descritpion)
    {
        CommandInterpreter = commandInterpreter;
        CadDocument = cadDocument;
    }
}
