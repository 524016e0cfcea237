/*
 * Specialises InvalidTeilstreckenException without extra members, so catch blocks can tell this
 * case apart from other Teilstrecke errors by type alone.
 */
using System;
using System.Collections.Generic;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;

namespace Talrovel.Studio.Hydraulic.Persistence.Exceptions
{
  [Serializable]
    public class InvalidTeilstreckenProduktFestsetzungException : InvalidTeilstreckenException
    {
        public InvalidTeilstreckenProduktFestsetzungException(Teilstrecke errorObject, DitaText message, Exception innerException = null)
            : base(errorObject, message, innerException)
        {
        }

        /// <summary>
        /// Use this overload when several Teilstrecke objects fail together, so that one exception
        /// reports them all.
        /// </summary>
        public InvalidTeilstreckenProduktFestsetzungException(IEnumerable<Teilstrecke> errorObjects, DitaText message, Exception innerException = null)
            : base(errorObjects, message, innerException)
        {
        }
    }
}
