/*
 * Data contract carrying two string-keyed maps of LiteObjects, serialised as Items and Rels; the
 * constructor starts both empty so callers can add without null checks.
 */
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace SPF.Common.LiteClasses
{
    [DataContract(Name = "ItemsAndRelations", Namespace = "")]
    public class ItemsAndRelations
    {
        [DataMember(Name = "Items")]
        public ConcurrentDictionary<string, LiteObject> Items;
        [DataMember(Name = "Rels")]
        public ConcurrentDictionary<string, LiteObject> Rels;

        public ItemsAndRelations()
        {
            this.Items = new ConcurrentDictionary<string, LiteObject>();
            this.Rels = new ConcurrentDictionary<string, LiteObject>();
        }

    }
}
