/*
 * Marks a class, possibly several times and not inherited by subclasses, with the component type
 * passed to the constructor.
 */
namespace Talrovel.Beschriftung.Neu.Services.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public class BeschriftungsModelAttribute : Attribute
    {
        public Type BauteilType { get; }

        public BeschriftungsModelAttribute(Type bauteilType)
        {
            this.BauteilType = bauteilType;
        }
    }
}
