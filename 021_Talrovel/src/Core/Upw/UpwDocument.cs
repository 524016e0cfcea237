/*
 * Wraps the component sequence that recognition and saving enumerate, stored as it was passed in.
 */
using System.Collections.Generic;

namespace Talrovel.Core.Upw
{
    public class UpwDocument
    {
        public IEnumerable<UpwComponent> Components { get; }

        public UpwDocument(IEnumerable<UpwComponent> components)
        {
            this.Components = components;
        }
    }
}
