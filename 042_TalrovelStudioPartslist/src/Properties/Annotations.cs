/*
 * Flag and condition enums for code-annotation attributes. UpdatedContent includes
 * ModifyExistingContent's bit, giving value 6. ImplicitUseKindFlags.Default is 7, combining
 * Access, Assign and InstantiatedWithFixedConstructorSignature, and ImplicitUseTargetFlags.Default
 * equals Itself.
 */
using System;

namespace Talrovel.Studio.Partslist.Properties
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1 << 0,
        ModifyExistingContent = 1 << 1,
        UpdatedContent = ModifyExistingContent | 1 << 2
    }

    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = 7,
        Access = 1 << 0,
        Assign = 1 << 1,
        InstantiatedWithFixedConstructorSignature = 1 << 2,
        InstantiatedNoFixedConstructorSignature = 1 << 3
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1 << 0,
        Members = 1 << 1,
        WithMembers = Itself | Members
    }
}
