/*
 * Holds one component: its id, symbol id, medium, connections and optional binary data, which the
 * serializer writes as base64. Only Data can change after construction, through SetData.
 */
using System;
using System.Collections.Generic;

namespace Talrovel.Core.Upw
{
    public class UpwComponent
    {
        public UpwMedium Medium { get; }
        public IEnumerable<UpwConnection> Connections { get; }
        public string Id { get; }
        public string SymbolId { get; }
        public byte[] Data { get; private set; }

        public UpwComponent(string id, string symbolId, UpwMedium medium,
                            IEnumerable<UpwConnection> connections, byte[] data = null)
        {
            this.Id = id;
            this.SymbolId = symbolId;
            this.Medium = medium;
            this.Connections = connections;
            this.Data = data;
        }

        public void SetData(byte[] data)
        {
            this.Data = data;
        }

        public override string ToString()
        {
            // With no symbol id, the text falls back to a fixed label. For example, id "7" gives
            // "Rohr - [7]", while symbol "V1" gives "V1 - [7]".
            if (String.IsNullOrEmpty(this.SymbolId))
            {
                return "Rohr - [" + this.Id + "]";
            }
            else
            {
                return this.SymbolId + " - [" + this.Id + "]";
            }
        }
    }
}
