/*
 * Supplies labelling data for start components of both registered types. Assigning
 * ZuBeschriftendesBauteil sets the base Model. The pipe segment attached to the component is
 * resolved on first read. The flow rate comes from that segment's drinking-water design case. The
 * minimum supply pressure comes from the component's own characteristics, with a fallback to the
 * getter inherited from the editor.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Talrovel.Beschriftung.Neu.Services;
using Talrovel.Beschriftung.Neu.Services.Attributes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Fluid.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Attributes;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.ViewModels.PropertyGrid.Bauteile;

namespace Talrovel.Beschriftung.Models.Trinkwasser;

[BeschriftungsModel(typeof(StartBauteil))]
[BeschriftungsModel(typeof(StartBauteilPw))]
internal class StartBauteilBeschriftung
    : StartBauteilPwEditorViewModel, IBeschriftungsModel
{
    private readonly Lazy<Teilstrecke> _teilstrecke;
    private object? _zuBeschriftendesBauteil;

    public StartBauteilBeschriftung() : base()
    {
        // Deferred, so the cast of the start component to IRohrnetzBauteil happens only on first
        // access, after the component has been assigned.
        _teilstrecke = new(() => TryGetTeilstreckeVonBauteil((Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil)StartBauteil));
    }

    public IStartBauteil StartBauteil
        => (IStartBauteil)ZuBeschriftendesBauteil;

    private StartBauteilMerkmale StartBauteilMerkmale
        => StartBauteil.Merkmale;

    [Display(Name = "Volumenstrom", GroupName = "Hydraulische Daten")]
    [IstErgebnisProperty]
    public Volumenstrom Volumenstrom
        => ((FluidTeilstreckenErgebnis)_teilstrecke.Value.AuslegungsFall
            .GetTrinkwasserDaten())
                .Volumenstrom.Value;

    public object ZuBeschriftendesBauteil
    {
        get => _zuBeschriftendesBauteil!;
        set
        {
            _zuBeschriftendesBauteil = value;
            Model = (Talrovel.Core.PipeNetwork.Model.Bauteile.IRohrnetzBauteil)value;
        }
    }

    [Display(Name = "Festgelegter Mindestversorgungsdruck", GroupName = "Hydraulische Daten", Order = 1)]
    public Druck? FestgelegterMindestversorgungsdruck
        => StartBauteilMerkmale.MindestVersorgungsdruck
            ?? MindestVersorgungsDruckGetter();
}
