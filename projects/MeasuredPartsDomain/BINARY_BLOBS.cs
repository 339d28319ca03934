/*
 * Each public property below reads and writes its backing field through the static
 * OpenAccessEnhanced accessors of this partial class, so an attached state manager can load
 * unloaded slots and record changes. Only ID and VALUE carry DataMember, so data-contract
 * serialization under the name BINARY_BLOB includes just those two.
 */
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
    ///<summary>
    /// Export binary and text data. For future releases.
    ///</summary>
    [DataContract(Name = "BINARY_BLOB")]
    public partial class BINARY_BLOBS
    {
    
        #region Data members
        [DataMember]
        public virtual long ID
        {
            // The ID getter returns the field directly, with no loaded-slot check.
            get { return OpenAccessEnhancedGetid(this); }
            set { OpenAccessEnhancedSetid(this, value); }
        }
        [DataMember]
        public virtual byte[] VALUE
        {
            get { return OpenAccessEnhancedGetvalue(this); }
            set { OpenAccessEnhancedSetvalue(this, value); }
        }
        public virtual System.Nullable<DateTime> DATE_CREATED
        {
            // The date and user getters ask the state manager only when OpenAccessEnhancedFlags is
            // above zero and the slot is not loaded.
            get { return OpenAccessEnhancedGetdate_created(this); }
            set { OpenAccessEnhancedSetdate_created(this, value); }
        }
        public virtual string CREATED_BY
        {
            get { return OpenAccessEnhancedGetcreated_by(this); }
            set { OpenAccessEnhancedSetcreated_by(this, value); }
        }
        public virtual System.Nullable<DateTime> DATE_MODIFIED
        {
            get { return OpenAccessEnhancedGetdate_modified(this); }
            set { OpenAccessEnhancedSetdate_modified(this, value); }
        }
        public virtual string MODIFIED_BY
        {
            get { return OpenAccessEnhancedGetmodified_by(this); }
            set { OpenAccessEnhancedSetmodified_by(this, value); }
        }
        public virtual IList<CHARACTERISTICS> CHARACTERISTICS
        {
            // This getter and VALUE's check the loaded slot whatever the flags are.
            get { return OpenAccessEnhancedGetcharacteristics(this); }
            set { OpenAccessEnhancedSetcharacteristics(this, value); }
        }
        #endregion
    }
}
