/*
 * Names the file formats a filter can select, the same list as CoreView.DataType without its two
 * VOD members.
 */
using System.Runtime.Serialization;

namespace Legacy.DataFilter
{
    /// <summary>
    /// Ordinal values diverge after Unknown, so Word is 11 here but 13 in CoreView.DataType.
    /// </summary>
    public enum DataType
    {
        [EnumMember] BMP,
        [EnumMember] CTO,
        [EnumMember] Excel,
        [EnumMember] GIF,
        [EnumMember] JPEG,
        [EnumMember] Other,
        [EnumMember] PDF,
        [EnumMember] PNG,
        [EnumMember] PowerPoint,
        [EnumMember] RAW,
        [EnumMember] Unknown,
        [EnumMember] Word
    }
}
