/*
 * Bit flags naming the kinds of implicit use.
 */
namespace Talrovel.Studio.Heizung.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Value 7: Access, Assign and fixed-signature instantiation, without the
        /// no-fixed-signature flag 8.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        Access = 1,

        Assign = 2,

        InstantiatedWithFixedConstructorSignature = 4,

        InstantiatedNoFixedConstructorSignature = 8,
    }
}
