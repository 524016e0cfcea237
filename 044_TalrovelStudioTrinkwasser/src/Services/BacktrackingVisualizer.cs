using Talrovel.Core.Hydraulic.Trinkwasser.Kernel;
using Talrovel.Studio.CadApi.Services;

namespace Talrovel.Studio.Trinkwasser.Services
{
    /// <summary>
    /// Shows the kernel's search for the balancing of circulation circuits in the drawing, through
    /// the accentuation service of the drawing.
    /// </summary>
    public class BacktrackingVisualizer : IBacktrackingVisualizer
    {
        private readonly ICadAccentuationService _cadAccentuationService;

        public BacktrackingVisualizer(ICadAccentuationService cadAccentuationService)
        {
            _cadAccentuationService = cadAccentuationService;
        }
    }
}
