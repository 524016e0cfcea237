/*
 * Bit flags choosing whether implicit use covers a target, its members, or both.
 */
namespace Talrovel.Studio.Heizung.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,

        Itself = 1,

        Members = 2,

        WithMembers = Itself | Members,
    }
}
