/*
 * Writes persistence maps into a "Persistence" folder beneath the application directory, and does
 * this while gathering input, so the work runs only after the base command's input step succeeds.
 * Any exception from locating the folder or storing the maps is shown in a message box, and the
 * command then reports false so it goes no further.
 */
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using System;
using System.IO;
using System.Windows;

namespace Talrovel.Studio.Hydraulic.Persistence.Commands.Hidden
{
    [CommandRegistration("CreatePersistenceMaps", Hidden = true)]
    internal class CreatePersistenceMapsCommand : StudioCommand
    {
        private readonly IApplicationFolders _applicationFolders;
        private readonly PinkPersistenceMapsCreationService _pinkPersistenceMapsCreationService;

        public CreatePersistenceMapsCommand(IApplicationFolders applicationFolders, PinkPersistenceMapsCreationService pinkPersistenceMapsCreationService)
        {
            _applicationFolders = applicationFolders;
            _pinkPersistenceMapsCreationService = pinkPersistenceMapsCreationService;
        }

        public override bool GetUserInput()
        {
            // Returning before the try means the maps are not stored when the base input step is
            // refused.
            if (!base.GetUserInput())
            {
                return false;
            }
            try
            {
                var applicationDirectory = _applicationFolders.ApplicationDirectory;
                var persistenceDir = Path.Combine(applicationDirectory,"Persistence");
                _pinkPersistenceMapsCreationService.StoreMaps(persistenceDir);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        public override void ExecuteNonInteractive()
        {

        }
    }
}
