/*
 * Exception type that adds no state of its own and hands every constructor argument unchanged to
 * the base Exception.
 */
using System;
using System.Runtime.Serialization;

namespace Talrovel.Core.Datanorm.Contracts
{
  [Serializable]
  public class DatanormException : Exception
  {
    public DatanormException()
    {
    }

    public DatanormException(string message) : base(message)
    {
    }

    public DatanormException(string message, Exception inner) : base(message, inner)
    {
    }

    /// <summary>
    /// Rebuilds the exception from serialized data, working with the Serializable attribute.
    /// </summary>
    protected DatanormException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
  }
}
