/*
 * Specialises InvalidTeilstreckenException for Teilstrecke objects, adding no state of its own;
 * each constructor forwards its arguments unchanged to the base.
 */
using Talrovel.Common.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;
using System;
using System.Collections.Generic;

namespace Talrovel.Studio.Hydraulic.Persistence.Exceptions
{
  [Serializable]
    public class InvalidDämmungsProduktFestsetzungException : InvalidTeilstreckenException
    {
        /// <summary>
        /// Omitting innerException passes null on, for failures found directly rather than wrapped
        /// from another exception.
        /// </summary>
        public InvalidDämmungsProduktFestsetzungException(Teilstrecke errorObject, DitaText message, Exception innerException = null)
            : base(errorObject, message, innerException)
        {
        }

        public InvalidDämmungsProduktFestsetzungException(IEnumerable<Teilstrecke> errorObjects, DitaText message, Exception innerException = null)
            : base(errorObjects, message, innerException)
        {
        }
    }
}
