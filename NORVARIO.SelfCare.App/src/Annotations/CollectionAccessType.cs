/*
 * Bit flags for how code accesses a collection; UpdatedContent is 4 | 2 = 6, so it always includes
 * ModifyExistingContent.
 */
using System;

namespace NORVARIO.SelfCare.App.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,

        Read = 1 << 0,

        /// <summary>Измененить существующее содержимое</summary>
        ModifyExistingContent = 1 << 1,

        /// <summary>Обновить контент</summary>
        UpdatedContent = 1 << 2 | ModifyExistingContent
    }
}
