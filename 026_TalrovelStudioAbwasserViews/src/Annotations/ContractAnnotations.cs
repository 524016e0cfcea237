/*
 * Declares two marker attributes that carry no data and are valid only on methods.
 */
using System;

namespace Talrovel.Studio.Abwasser.Views.Annotations
{
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class PureAttribute : Attribute {}
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class SourceTemplateAttribute : Attribute {}
}
