/*
 * Lets an implementer expose the active selection view model for the Ergebnis grid style.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.Views.Contracts
{
    public interface ISupportsErgebnisGridStyle
    {
        IAktivesSelectionViewModel AktivesSelectionViewModel { get; }
    }
}
