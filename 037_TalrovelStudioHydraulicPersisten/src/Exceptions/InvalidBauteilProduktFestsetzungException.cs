/*
 * Specialises InvalidBauteilException without adding data: both constructors pass one or several
 * IRohrnetzBauteil objects, a DitaText message and an optional inner exception unchanged to the
 * base.
 */
using Talrovel.Common.Exceptions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;
using System;
using System.Collections.Generic;

namespace Talrovel.Studio.Hydraulic.Persistence.Exceptions
{
  [Serializable]
    public class InvalidBauteilProduktFestsetzungException : InvalidBauteilException
    {
        public InvalidBauteilProduktFestsetzungException(IRohrnetzBauteil errorObject, DitaText message, Exception innerException = null)
            : base(errorObject, message, innerException)
        {
        }

        public InvalidBauteilProduktFestsetzungException(IEnumerable<IRohrnetzBauteil> errorObjects, DitaText message, Exception innerException = null)
            : base(errorObjects, message, innerException)
        {
        }

        /// <summary>
        /// An auto-property override starts false on every new instance, so whoever throws or
        /// catches it must set it to allow deletion.
        /// </summary>
        public override bool CanDeleteBauteil { get; set; }
    }
}
