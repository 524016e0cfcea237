using System;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.UI.Views;
using Talrovel.Core.EntityModel.Beschriftung;

namespace Talrovel.Beschriftung.UI
{
    /// <summary>
    /// Opens the label editor dialog for one drawing object and hands back the edited settings.
    /// </summary>
    public class EntityBeschriftungsEditor : IEntityBeschriftungsEditor
    {
        private readonly Func<BeschriftungsEditorDialog> _dialogFactory;

        public EntityBeschriftungsEditor(Func<BeschriftungsEditorDialog> dialogFactory)
        {
            _dialogFactory = dialogFactory;
        }

        /// <summary>
        /// Öffnet den Beschriftungseditor für die übergebene Entity.
        /// </summary>
        /// <param name="zuBeschriftendeEntity">Die Entity, deren Beschriftungeinstellungen bearbeitet werden sollen</param>
        /// <returns>Die von der View modifizierten Einstellungen</returns>
        public BeschriftungsSetting EditBeschriftungsSetting(IBeschriftbareEntity zuBeschriftendeEntity)
        {
            // A fresh dialog per call, since a closed WPF window cannot be shown again.
            var view = this._dialogFactory();
            view.ViewModel.SetzeZuBeschriftendeEntity(zuBeschriftendeEntity);
            // A null result (closed without a decision) counts as cancel.
            if (view.ShowDialog().GetValueOrDefault() == true)
            {
                return view.ViewModel.BeschriftungsSettings;
            }

            // Null means cancelled; callers must keep their previous settings.
            return null;
        }
    }
}
