/*
 * Contract for a view model that offers BeschriftungsVorlage templates to choose from and holds
 * the one that is selected.
 */
using System.Collections.ObjectModel;
using Talrovel.Beschriftung.Alt.Contracts.Entities;
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Common.WPF.ViewModels;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.Extensions;
using Talrovel.Studio.EntityModel.Contracts.Utilities;

namespace Talrovel.Beschriftung.UI.ViewModels
{
    public interface IBeschriftungsVorlagenSelectorViewModel
    {
        /// <summary>
        /// Being observable, the collection raises change notifications that bound views receive
        /// when ResetVorlagen alters it.
        /// </summary>
        ObservableCollection<BeschriftungsVorlage> AvailableVorlagen { get; }
        BeschriftungsVorlage SelectedVorlage { get; set; }

        void ResetVorlagen();
    }
}
