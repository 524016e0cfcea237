/*
 * Older UPW export: builds the document directly from the drawing for the active trade through
 * Drawing2UpwDocumentConverter, then asks for a target path and saves it there. The conversion
 * runs before the dialog, so it happens even when the user cancels, and an exception from parsing,
 * converting or saving is not caught here.
 */
using System;
using Talrovel.Core.Upw.Persistence;
using Talrovel.Core.EntityModel.Pipework.GewerkModel;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Microsoft.Win32;
using Talrovel.Core.Upw.CadApi;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.UpwExport.Commands
{
    [CommandRegistration("ExportUpwOld", Hidden = true)]
    public class ExportUpwOldCommand : CadEntityCommand
    {
        private readonly IGewerkController _gewerkController;

        public ExportUpwOldCommand(IGewerkController gewerkController)
        {
            this._gewerkController = gewerkController;
        }

        public override void ExecuteNonInteractive()
        {
            // An unknown trade id makes Enum.Parse throw before any dialog appears.
            GewerkId gewerkId = (GewerkId)Enum.Parse(typeof(GewerkId), _gewerkController.AktivesGewerk.OldId, ignoreCase: true);
            var doc = Drawing2UpwDocumentConverter.ToUpwDocument(CadDocument.Drawing, gewerkId);
            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".upw",
                AddExtension = true,
                Filter = "Universal-Pipe-Work-Dateien (*.upw)|*.upw"
            };
            var result = saveFileDialog.ShowDialog();
            if (true == result)
            {
                UpwXmlSerializer.SaveUpw(saveFileDialog.FileName, doc);
            }
        }
    }
}
