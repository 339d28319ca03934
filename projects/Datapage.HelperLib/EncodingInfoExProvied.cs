/*
 * Builds one list of every encoding that Encoding.GetEncodings reports, each labelled "codepage :
 * name - display name", with an "(Auto-Detect)" entry at the top whose EncodingInfo is null. The
 * list is built once by a static initializer and shared by all callers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
    {
    /// <summary>
    /// Pairs a display label with an EncodingInfo; a null EncodingInfo marks the auto-detect
    /// choice, not a specific encoding.
    /// </summary>
    public class EncodingInfoEx
        {
            #region Data Member
        private string _displayName;
        private EncodingInfo _encodingInfo = null;
            #endregion

            #region Properties
            public string DisplayName
            {
                get { return _displayName; }
                set { _displayName = value; }
            }

            public EncodingInfo EncodingInfo
            {
                get { return _encodingInfo; }
                set { _encodingInfo = value; }
            }
            #endregion
        }

    public static class EncodingInfoExProvied
        {
          
        private static readonly ICollection<EncodingInfoEx> _defaultEncodingInfoEx = GetDefaultEncodingInfoEx();

        public static ICollection<EncodingInfoEx> DefaultEncodingInfoEx
            {
            get { return _defaultEncodingInfoEx; }
        }

        private static ICollection<EncodingInfoEx> GetDefaultEncodingInfoEx()
            {
            EncodingInfoEx[] encodingInfoEx = null;

            List<EncodingInfoEx> NewList = new List<EncodingInfoEx>();
            NewList = (from info in Encoding.GetEncodings()
                                          select new EncodingInfoEx { DisplayName = string.Format("{0} : {1} - {2}", info.CodePage, info.Name, info.DisplayName), EncodingInfo = info }).ToList();

            // Inserted at index 0, so auto-detect is the first choice; code that reads
            // EncodingInfo has to handle null for it.
            NewList.Insert(0, new EncodingInfoEx { DisplayName = "(Auto-Detect)", EncodingInfo = null });
            // Returned as an array, so the shared ICollection has a fixed size and Add or Remove
            // throws NotSupportedException.
            encodingInfoEx = NewList.ToArray();
                          
           return encodingInfoEx;
        }
        }
}
