/*
 * Handles editing of a selected label. It resolves the labeled entity and lets the user change
 * that entity's label settings through an IEntityBeschriftungsEditor resolved at call time. A
 * non-null result is stored on the target, the target is redrawn, and the label is rebuilt with
 * text from the injected data provider. If the target no longer exists, the user may delete the
 * label instead. Edit returns false on every path.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Common.UiServices;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio;
using Talrovel.Studio.EntityModel.Editors;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Beschriftung.Alt.Contracts.Entities
{
    public class BeschriftungsEntityEditor: ICadEntityEditor
    {
        private readonly IBeschriftungsDatenProviderAlt _beschriftungsDatenProvider;

        public BeschriftungsEntityEditor(
            IBeschriftungsDatenProviderAlt beschriftungsDatenProvider)
        {
            _beschriftungsDatenProvider = beschriftungsDatenProvider;
        }

        public bool Edit(IDrawing cadDocument, IEnumerable<CadEntity> entities)
        {
            // Only the first entity in the selection is edited, and it is cast to the label type.
            var selectedEntity = entities.First() as BeschriftungsEntity;
            var targetEntity = selectedEntity.EntityRepository.GetEntity(selectedEntity.BeschrifteteEntityHandle);
            var beschriftbareEntity = targetEntity as IBeschriftbareEntity;

            if (targetEntity == null)
            {
                if (StudioDialogs.ShowMessageBox("Das beschriftete Objekt existiert nicht mehr. Soll das Beschriftungsfeld jetzt gelöscht werden?",
                    "Hinweis",
                    MessageBox.StudioMessageBoxButton.OKCancel,
                    MessageBox.StudioMessageBoxImage.Error,
                    MessageBox.StudioMessageBoxResult.Cancel) == MessageBox.StudioMessageBoxResult.OK)
                    selectedEntity.Erase();
                return false;
            }

            var editor = GewerkServiceLocator.Resolve<IEntityBeschriftungsEditor>();
            var setting = editor.EditBeschriftungsSetting(beschriftbareEntity);
            // A null setting leaves the target and the label unchanged.
            if (setting != null)
            {
                beschriftbareEntity.Beschriftung.Settings = setting;
                targetEntity.UpdateDrawing(true);
                // Runs after the new settings are stored and the target redrawn. The text is
                // computed from the new Merkmale and MerkmalFormat, and UpdateSymbol then replaces
                // the label block.
                selectedEntity.UpdateSymbol(_beschriftungsDatenProvider.GetBeschriftungsText(targetEntity, setting.Merkmale, setting.MerkmalFormat));
            }
            return false;
        }
    }
}
