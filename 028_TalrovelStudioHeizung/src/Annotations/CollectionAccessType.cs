/*
 * Bit flags naming kinds of access to a collection.
 */
namespace Talrovel.Studio.Heizung.Annotations
{
    using System;

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,

        Read = 1,

        ModifyExistingContent = 2,

        /// <summary>
        /// Value 6: sets ModifyExistingContent's bit plus bit 4.
        /// </summary>
        UpdatedContent = ModifyExistingContent | 4,
    }
}
