/*
 * Declares a marker attribute with no data that is valid only on parameters.
 */
using System;

namespace Talrovel.Studio.Abwasser.Views.Annotations
{
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InstantHandleAttribute : Attribute {}
}
