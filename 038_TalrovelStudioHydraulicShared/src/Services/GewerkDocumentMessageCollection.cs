/*
 * Message collection for a document that also records which Gewerk it belongs to, and appends that
 * Gewerk to the base ToString text.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Engine.DocumentModel;

namespace Talrovel.Studio.Hydraulic.Shared.Services
{
    public class GewerkDocumentMessageCollection : DocumentMessageCollection
    {
        public IGewerk Gewerk { get; }

        public GewerkDocumentMessageCollection( IGewerk gewerk )
        {
            Gewerk = gewerk;
        }

    protected override void InternalAdd(IMessage message)
        {
            base.InternalAdd(message);
        }

        public override string ToString()
        {
            // A null Gewerk yields empty brackets, [].
            return base.ToString() + $"[{Gewerk}]";
        }
    }
}
