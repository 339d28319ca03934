/*
 * Holds one record as an Int64 key and a string value, each kept in a private field behind a plain
 * virtual property, so WCF data contract serialization can carry the whole record.
 */
namespace DataServerDomain
{
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.Metadata.Fluent;
    using Telerik.OpenAccess.Metadata.Fluent.Advanced;
    using System.Runtime.Serialization;
	
	/// <summary>
	/// The explicit Name keeps the serialized contract name fixed even if the namespace changes;
	/// only the DataMember properties are serialized.
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "CONNECTION_CHECK")]
	public class CONNECTION_CHECK
	{
	    private global::System.Int64 id;

	    private global::System.String dummy_field;

	    /// <summary>
	    /// Marked DataMember, so the data contract serializer carries the key and a received
	    /// record keeps its ID.
	    /// </summary>
	    [DataMember()] 
	    public virtual global::System.Int64 ID 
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

	    /// <summary>
	    /// The value is stored and returned without checks, so null passes through unchanged.
	    /// </summary>
	    [DataMember()] 
	    public virtual global::System.String DUMMY_FIELD 
	    {
	        get
            {
                return this.dummy_field;
            }
        	set
            {
                this.dummy_field = value;
            }
	    }
	}
}
