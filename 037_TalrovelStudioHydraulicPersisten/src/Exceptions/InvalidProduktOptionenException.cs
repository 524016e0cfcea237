/*
 * Derives from TalrovelException and carries only the DitaText message handed to the base.
 */
using Talrovel.Common.Exceptions;
using System;

namespace Talrovel.Studio.Hydraulic.Persistence.Exceptions
{
  [Serializable]
    public class InvalidProduktOptionenException : TalrovelException
    {
        public InvalidProduktOptionenException(DitaText ditaText)
            : base(ditaText)
        {
        }
    }
}
