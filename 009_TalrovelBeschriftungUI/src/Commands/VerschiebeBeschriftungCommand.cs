/*
 * Registers MoveLabelling, which reuses the smart-move behaviour of SmartMoveEntityCommand but
 * only accepts label entities. The CheckSelectedEntity override is the filter. BeschriftungsEntity
 * instances pass, and anything else is rejected after an information message box. Running the
 * command just starts the inherited smart move.
 */
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.CadApi.ExtendedCadDocumentAccess;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Enities.Components;
using Talrovel.Core.EntityModel.Enities.PipeworkEntities;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Contracts.Utilities;
using Talrovel.Studio.Hydraulic.Cad.Commands.SmartMoveEntityCmd;
using Teigha.Geometry;
using Talrovel.Studio.EntityModel.Contracts;
using Talrovel.Core.BauteilLibrary.Contracts.CadRepositories;
using Talrovel.Beschriftung.Shared.Services;
using Talrovel.Core.CadApi.Repositories;
using Talrovel.Core.CadApi.CadFormat;

using Talrovel.Core.EntityModel.Enities.Pipework;
using Talrovel.Core.EntityModel.Enities.Components.ConnectionPoints;
using Talrovel.Core.EntityModel.Enities.SystemData;
using Talrovel.Common.UiServices;
using Talrovel.Common.Utilities;
using Talrovel.Core.EntityModel.Enities.Pipework.Plaene;
using Talrovel.Core.EntityModel.Enities.Pipework.SchemaZeichnung;
using Talrovel.Beschriftung.Alt.Contracts.Entities;

namespace Talrovel.Beschriftung.UI.Commands
{
    [CommandRegistration("MoveLabelling")]
    class VerschiebeBeschriftungCommand : SmartMoveEntityCommand
    {
        #region Felder

        private readonly IMessageBox _messageBox;

        #endregion

        #region c'tor

        /// <summary>
        /// The component repository goes straight to the base class. The message box is kept only
        /// for the rejection notice.
        /// </summary>
        public VerschiebeBeschriftungCommand(IComponentRepository bauteilRepository,  IMessageBox messageBox)
            : base(bauteilRepository)
        {
            _messageBox = messageBox;
        }

        #endregion

        #region ICadEntityCommand Members

        /// <summary>
        /// StartSmartMove's result is stored in the inherited ContinueSmartMove property instead of
        /// being returned, because this method is void.
        /// </summary>
        public override void ExecuteNonInteractive()
        {
            // SmartMove starten
            ContinueSmartMove = StartSmartMove();
        }

        #endregion

        #region CadEntityCommand Members

        protected override bool CheckSelectedEntity(CadEntity selectedEntity)
        {
            // The type test also accepts subclasses of BeschriftungsEntity. A null entity fails it
            // and gets the same message as a wrong type.
            if ((selectedEntity is BeschriftungsEntity))
            {
                return true;
            }
            _messageBox.Show("Dieser Befehl darf nur auf Beschriftungen angewendet werden.", "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information, StudioMessageBoxResult.None);
            // The message is shown before returning false, so the user learns why the selection
            // was refused.
            return false;
        }

        #endregion
    }
}
