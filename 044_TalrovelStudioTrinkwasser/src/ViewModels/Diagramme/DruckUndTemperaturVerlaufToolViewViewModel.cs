using Talrovel.Common.ViewModels;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Diagramme
{
    /// <summary>
    /// View model of the pressure and temperature profile tool views; the views hold their charts
    /// themselves.
    /// </summary>
    public class DruckUndTemperaturVerlaufToolViewViewModel : ViewModelBase
    {
    }
}
