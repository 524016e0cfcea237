/*
 * Adapts one CAD graphic object's entity data to IBlobStore, so blobs are read from and written to
 * the binary data attached to that object.
 */
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Persistence;

namespace Talrovel.Studio.Hydraulic.Erfassung.Services.CadMerkmale
{
    internal class CadGraphicObjectBlobStore : IBlobStore
    {
        private readonly CadGraphicObject _cadGraphicObject;

        public CadGraphicObjectBlobStore(CadGraphicObject cadGraphicObject)
        {
            _cadGraphicObject = cadGraphicObject;
        }

        public byte[] TryGetBlob()
        {
            if (!_cadGraphicObject.EntityData.ContainsBinaryData())
            {
                // No binary data yields null rather than an empty array, so callers must check for
                // null.
                return null;
            }

            return _cadGraphicObject.EntityData.GetBinaryByteArray();
        }

        public void SaveBlob(byte[] bytes)
        {
            // The object type is set on every save, before the bytes are stored.
            _cadGraphicObject.EntityData.ObjectType = "BauteilUndTeilstreckenMerkmale";
            _cadGraphicObject.EntityData.SetBinaryData(bytes);
        }
    }
}
