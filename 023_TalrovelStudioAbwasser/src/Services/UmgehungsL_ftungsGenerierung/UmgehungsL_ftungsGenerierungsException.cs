/*
 * Keeps its constructor's string in ExceptionGrund; the base Exception is built without taking a
 * message from it.
 */
using System;

namespace Talrovel.Studio.Abwasser.Services.UmgehungsLüftungsGenerierung
{
    public class UmgehungsLüftungsGenerierungsException : Exception
    {
        public UmgehungsLüftungsGenerierungsException(string exceptionGrund)
        {
            ExceptionGrund = exceptionGrund;
        }

        public string ExceptionGrund { get; }
    }
}
