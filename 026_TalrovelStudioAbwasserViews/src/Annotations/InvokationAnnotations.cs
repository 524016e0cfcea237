/*
 * Declares attributes for parameters; ValueProviderAttribute also stores a name and may appear
 * more than once on the same member.
 */
using System;

namespace Talrovel.Studio.Abwasser.Views.Annotations
{
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class InvokerParameterNameAttribute : Attribute {}
  [AttributeUsage(AttributeTargets.Property |
                  AttributeTargets.Field |
                  AttributeTargets.Parameter,
    AllowMultiple = true)]
  public sealed class ValueProviderAttribute : Attribute
  {
    /// <summary>
    /// The name is stored as given, and nothing here enforces the NotNull marking.
    /// </summary>
    public ValueProviderAttribute([NotNull] string name) => Name = name;
    [NotNull] public string Name { get; }
  }
}
