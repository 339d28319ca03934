/*
 * Stores one named binary payload tied to a measured part, along with who created and last changed
 * it and when. Only the key, name, type, bytes and parent key carry DataMember, so
 * DataContractSerializer writes just those under the contract name MEASURED_BINARY. The audit
 * fields and the parent object are left out. Every property is a plain virtual accessor over its
 * own field, so a subclass can override any of them.
 */
using System;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// The contract name is singular while the class name is plural, so serialized data is tagged
    /// MEASURED_BINARY, not the class name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "MEASURED_BINARY")]
    public class MEASURED_BINARIES
    {
        private long id;
        private string name;
        private string binary_type;
        private byte[] binary_image;
        /// <summary>
        /// This is kept apart from measured_parts, and setting either one leaves the other
        /// unchanged, so callers must keep the two matching themselves.
        /// </summary>
        private long measured_parts_id;
        private Nullable<System.DateTime> date_created;
        private string created_by;
        private Nullable<System.DateTime> date_modified;
        private string modified_by;
        private MEASURED_PARTS measured_parts;

        #region Attributes & Properties
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual long ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string NAME
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual string BINARY_TYPE
        {
            get
            {
                return this.binary_type;
            }
            set
            {
                this.binary_type = value;
            }
        }
        /// <summary>
        /// The getter hands back the stored array itself, so changing its bytes changes this
        /// object's payload without going through the setter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual byte[] BINARY_IMAGE
        {
            get
            {
                return this.binary_image;
            }
            set
            {
                this.binary_image = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public virtual long MEASURED_PARTS_ID
        {
            get
            {
                return this.measured_parts_id;
            }
            set
            {
                this.measured_parts_id = value;
            }
        }
        /// <summary>
        /// Being nullable, this stays null until a creation time is assigned.
        /// </summary>
        public virtual Nullable<System.DateTime> DATE_CREATED
        {
            get
            {
                return this.date_created;
            }
            set
            {
                this.date_created = value;
            }
        }
        public virtual string CREATED_BY
        {
            get
            {
                return this.created_by;
            }
            set
            {
                this.created_by = value;
            }
        }
        public virtual Nullable<System.DateTime> DATE_MODIFIED
        {
            get
            {
                return this.date_modified;
            }
            set
            {
                this.date_modified = value;
            }
        }
        public virtual string MODIFIED_BY
        {
            get
            {
                return this.modified_by;
            }
            set
            {
                this.modified_by = value;
            }
        }
        /// <summary>
        /// This is not a data member, so after deserialization it is null and only
        /// MEASURED_PARTS_ID identifies the parent.
        /// </summary>
        public virtual MEASURED_PARTS MEASURED_PARTS
        {
            get
            {
                return this.measured_parts;
            }
            set
            {
                this.measured_parts = value;
            }
        }
        #endregion
    }
}
