/*
 * Registers the DeleteAllLabels command, which needs no user input: it hands the current drawing
 * to the label service kept from the constructor and lets LöscheBeschriftungsFelder do the
 * deleting.
 */
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Beschriftung.UI.Commands.Hidden
{
    [CommandRegistration("DeleteAllLabels")]
    class LöscheAlleBeschriftungsFelderCommand : CadEntityCommand
    {
        /// <summary>
        /// Set once in the constructor and used only by ExecuteNonInteractive, where null is passed
        /// as the second argument.
        /// </summary>
        private readonly IBeschriftungsService _beschriftungsService;


        public LöscheAlleBeschriftungsFelderCommand(IBeschriftungsService beschriftungsService)

        {
            _beschriftungsService = beschriftungsService;
        }



        public override void ExecuteNonInteractive()
        {
            // No entity list is given here, so every label entity in the drawing is deleted.
            _beschriftungsService.LöscheBeschriftungsFelder(CadDocument.Drawing, null);
        }
    }
}
