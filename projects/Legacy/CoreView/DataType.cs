/*
 * Names the file formats a stored item can have.
 */
using System.Runtime.Serialization;


namespace Legacy.CoreView
{
    /// <summary>
    /// Values count from zero in declared order, so inserting a member shifts every later one; Word
    /// is 13.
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
        [EnumMember] JSON_VOD,
        [EnumMember] ZIP_VOD,
        [EnumMember] Word
    }
}
