using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Events;

namespace Talrovel.Studio.Hydraulic.Simulation.Controls
{
    public partial class SimulationObjectBox
    {
        /// <summary>
        /// Follows the active document: the box shows the simulation of the new active drawing.
        /// </summary>
        private void DocumentChange(ActiveDocumentChangedEvent e)
        {
            SetNewDocument(e.Sender as IDocument);
        }
    }
}
