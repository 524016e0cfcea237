/*
 * Wastewater section options dialog view model that passes its pipe-sequence provider factory and
 * section-type mapper unchanged to the base dialog and adds no behaviour of its own.
 */
using System;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Dialogs.Optionen;

namespace Talrovel.Studio.Abwasser.ViewModels.Dialoge
{
    public class AbwasserTeilstreckenOptionenEinstellungsDialogViewModel : TeilstreckenOptionenEinstellungsDialogViewModel
    {
        public AbwasserTeilstreckenOptionenEinstellungsDialogViewModel(
            Func<IRohrfolgeProvider> produktFolgenRepositoryFactory,
            ITeilstreckenTypToBauteilIdMapper teilstreckenTypToBauteilIdMapper) : base(
            produktFolgenRepositoryFactory,
            teilstreckenTypToBauteilIdMapper)
        {
        }
    }
}
