/*
 * Holds one named, typed attribute value belonging to a measured part, with audit fields and a
 * link to its parent part. Only the identifier, name, type and value are serialized, and the
 * parent key and parent reference are stored independently of each other.
 */
using System;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// Serialized under the singular contract name rather than the class name, and only members
    /// marked DataMember are included.
    /// </summary>
    [DataContract(Name = "MEASURED_PART_ATTRIBUTE")]
    public class MEASURED_PART_ATTRIBUTES
    {
        private long id;
        private string part_attribute_name;
        private string attribute_type;
        private string value;
        /// <summary>
        /// Stored apart from the measured_parts reference, so the two can disagree unless callers
        /// set both.
        /// </summary>
        private long measured_parts_id;
        /// <summary>
        /// Nullable, so an unset timestamp stays null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? date_created;
        private string created_by;
        private DateTime? date_modified;
        private string modified_by;
        private MEASURED_PARTS measured_parts;

        [DataMember]
        public virtual long ID
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember]
        public virtual string PART_ATTRIBUTE_NAME
        {
            get { return this.part_attribute_name; }
            set { this.part_attribute_name = value; }
        }

        [DataMember]
        public virtual string ATTRIBUTE_TYPE
        {
            get { return this.attribute_type; }
            set { this.attribute_type = value; }
        }

        [DataMember]
        public virtual string VALUE
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Without DataMember, this key, the audit fields and the parent reference below are all
        /// left out of serialized output.
        /// </summary>
        public virtual long MEASURED_PARTS_ID
        {
            get { return this.measured_parts_id; }
            set { this.measured_parts_id = value; }
        }

        public virtual DateTime? DATE_CREATED
        {
            get { return this.date_created; }
            set { this.date_created = value; }
        }

        public virtual string CREATED_BY
        {
            get { return this.created_by; }
            set { this.created_by = value; }
        }

        public virtual DateTime? DATE_MODIFIED
        {
            get { return this.date_modified; }
            set { this.date_modified = value; }
        }

        public virtual string MODIFIED_BY
        {
            get { return this.modified_by; }
            set { this.modified_by = value; }
        }

        /// <summary>
        /// A plain stored reference: assigning it does not update MEASURED_PARTS_ID.
        /// </summary>
        public virtual MEASURED_PARTS MEASURED_PARTS
        {
            get { return this.measured_parts; }
            set { this.measured_parts = value; }
        }
    }
}
