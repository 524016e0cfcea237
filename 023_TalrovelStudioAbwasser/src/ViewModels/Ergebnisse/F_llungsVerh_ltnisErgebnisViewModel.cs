/*
 * Turns three fill ratios of a pipe result into plain doubles for display, together with a fixed
 * layer colour. All values are only set in the constructor.
 */
using System.Runtime.CompilerServices;
using DomainTypes = Talrovel.Common.Domaintypes;
using System.Windows.Media;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Studio.Abwasser.ViewModels.Ergebnisse
{
    public class FüllungsVerhältnisErgebnisViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public double MinimalerFüllgrad { get; private set; }

        public double Füllgrad {get; }
        public double MaximalerFüllgrad { get; }

        public Color LayerColor { get; }

        /// <summary>
        /// Each Verhältnis is unwrapped through Value, so the view receives raw ratios with no unit
        /// handling. The arguments are taken in the order minimum, actual, maximum.
        /// </summary>
        public FüllungsVerhältnisErgebnisViewModel(Verhältnis minimalerFüllgrad, Verhältnis füllgrad, Verhältnis maximalerFüllgrad)
        {
            MinimalerFüllgrad = minimalerFüllgrad.Value;
            Füllgrad = füllgrad.Value;
            MaximalerFüllgrad = maximalerFüllgrad.Value;
            // Constant and fully opaque (alpha 255), independent of the ratios passed in.
            LayerColor = new Color { R = 127, G = 96, B = 63, A = 255 };
        }
    }
}
