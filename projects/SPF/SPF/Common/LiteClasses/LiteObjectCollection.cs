/*
 * Keeps the relationships of one object in a string-keyed concurrent map, together with that
 * object's UID as the parent UID. Queries filter by relationship definition using case-sensitive,
 * culture-aware comparisons. The UID1s and UID2s queries also require the parent at the opposite
 * end and return the far end, while GetRels ignores direction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.Serialization;



namespace SPF.Common.LiteClasses
{
    [DataContract(Namespace = "")]
    public class LiteObjectCollection : ConcurrentDictionary<string, LiteObject>
    {
        /// <summary>
        /// Serialised as ParentUID; compared with each relationship's UID1 or UID2 to decide
        /// direction.
        /// </summary>
        [DataMember(Name = "ParentUID")]
        private string mstrParentUID;

        public LiteObjectCollection(string pstrParentUID)
            : base()
        {
            mstrParentUID = "";
            mstrParentUID = pstrParentUID;
        }


        /// <summary>
        /// Hides the base Remove and ignores keys that are absent.
        /// </summary>
        public new void Remove(string pstrRelUID)
        {
            LiteObject objOut = null;
            this.TryRemove(pstrRelUID, out objOut);
        }


        /// <summary>
        /// Returns the first UID1 from GetRelatedItemUID1s, or an empty string when there is none;
        /// with several matches, the pick follows the dictionary's enumeration order.
        /// GetRelatedItemUID2 does the same for UID2.
        /// </summary>
        public string GetRelatedItemUID1(string pstrDefUID)
        {
            string strReturn = "";
            IEnumerable<string> collItems = this.GetRelatedItemUID1s(pstrDefUID);
            if (collItems.Count() > 0)
                strReturn = collItems.FirstOrDefault();
            return strReturn;
        }

        public string GetRelatedItemUID2(string pstrDefUID)
        {
            string strReturn = "";
            IEnumerable<string> collItems = this.GetRelatedItemUID2s(pstrDefUID);
            if (collItems.Count() > 0)
                strReturn = collItems.FirstOrDefault();
            return strReturn;
        }


        /// <summary>
        /// Example: with parent P, a relationship with DefUID D, UID1 A and UID2 P yields [A] here.
        /// GetRelatedItemUID2s(D) ignores the same relationship because its UID1 is not P. Returns
        /// an empty list when nothing matches.
        /// </summary>
        public IEnumerable<string> GetRelatedItemUID1s(string pstrDefUID)
        {
            List<string> colObjs = new List<string>();
            var colSubset = (from lobjItem in this
                             where string.Compare(lobjItem.Value.DefUID, pstrDefUID, false
                                   ) == 0 && string.Compare(lobjItem.Value.UID2, this.mstrParentUID, false
                                   ) == 0
                             select lobjItem).ToList();

            if (colSubset != null && colSubset.Count() > 0)
                foreach (KeyValuePair<string, LiteObject> objItem in colSubset)
                    colObjs.Add(objItem.Value.UID1);
            return colObjs;
        }
        public IEnumerable<string> GetRelatedItemUID2s(string pstrDefUID)
        {
            List<string> colObjs = new List<string>();
            var colSubset = (from lobjItem in this
                             where string.Compare(lobjItem.Value.DefUID, pstrDefUID, false
                                   ) == 0 && string.Compare(lobjItem.Value.UID1, this.mstrParentUID, false
                                   ) == 0
                             select lobjItem).ToList();

            if (colSubset != null && colSubset.Count() > 0) foreach (KeyValuePair<string, LiteObject> objItem in colSubset) colObjs.Add(objItem.Value.UID2);
            return colObjs;
        }

        /// <summary>
        /// Matches on DefUID only, so relationships pointing either way are returned.
        /// </summary>
        public IEnumerable<LiteObject> GetRels(string pstrDefUID)
        {
            List<LiteObject> colObjs = new List<LiteObject>();
            foreach (KeyValuePair<string, LiteObject> objItem in this)
                if (string.Compare(objItem.Value.DefUID, pstrDefUID, false) == 0) colObjs.Add(objItem.Value);
            return colObjs;
        }



    }
}
