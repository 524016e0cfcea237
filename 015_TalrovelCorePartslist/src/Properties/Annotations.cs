using System;

namespace Talrovel.Core.Partslist.Properties
{
  [Flags]
  public enum CollectionAccessType
  {
    /// <summary>
    /// Indicates that the marked method is not using elements of collection
    /// </summary>
    None = 0,

    /// <summary>
    /// Indicates that the marked method is only reading collection elements
    /// </summary>
    Read = 1,

    /// <summary>
    /// Indicates that the marked method is updating elements of collection,
    /// for example, assigns element by index 
    /// </summary>
    ModifyExistingContent = 2,

    /// <summary>
    /// Updating content also sets the modify bit, so UpdatedContent has the value 6.
    /// </summary>
    UpdatedContent = ModifyExistingContent | 4
  }

  public enum AssertionConditionType
  {
      IS_TRUE = 0,
      IS_FALSE = 1,
      IS_NULL = 2,
      IS_NOT_NULL = 3
  }

  [Flags]
  public enum ImplicitUseKindFlags
  {
      /// <summary>
      /// Default is Access, Assign and fixed-signature instantiation together, the value 7.
      /// </summary>
      Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
      /// <summary>Only entity marked with attribute considered used</summary>
      Access = 1,
      /// <summary>Indicates implicit assignment to a member</summary>
      Assign = 2,
      /// <summary>
      /// Indicates implicit instantiation of a type with fixed constructor signature.
      /// That means any unused constructor parameters won't be reported as such.
      /// </summary>
      InstantiatedWithFixedConstructorSignature = 4,
      /// <summary>Indicates implicit instantiation of a type</summary>
      InstantiatedNoFixedConstructorSignature = 8,
  }

  [Flags]
  public enum ImplicitUseTargetFlags
  {
      /// <summary>
      /// Default targets only the marked entity itself, not its members.
      /// </summary>
      Default = Itself,
      Itself = 1,
      /// <summary>Members of entity marked with attribute are considered used</summary>
      Members = 2,
      /// <summary>Entity marked with attribute and all its members considered used</summary>
      WithMembers = Itself | Members
  }
}
