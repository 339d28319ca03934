/*
 * Holds one comment record that can point, by nullable id and by object reference, to a measured
 * part, feature or dimension, with creation and change audit fields.
 */
using System;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
    /// <summary>
    /// The data contract uses the name COMMENT rather than the class name.
    /// </summary>
    [DataContract(Name="COMMENT")]
    public class COMMENTS
    {
         [DataMember()]
public virtual long 	ID { get; set; }

 [DataMember()]
public virtual string 	COMMENT_TYPE { get; set; }

 [DataMember()]
public virtual string 	COMMENT_TEXT { get; set; }

 [DataMember()]
public virtual DateTime? 	COMMENT_TIME { get; set; }

/// <summary>
/// This and the members below lack DataMember, so the data contract serializer skips them.
/// </summary>
public virtual long? 	MEASURED_PARTS_ID { get; set; }

public virtual long? 	MEASURED_FEATURES_ID { get; set; }

public virtual long? 	MEASURED_DIMENSIONS_ID { get; set; }

public virtual DateTime? 	DATE_CREATED { get; set; }

public virtual string 	CREATED_BY { get; set; }

public virtual DateTime? 	DATE_MODIFIED { get; set; }

public virtual string 	MODIFIED_BY { get; set; }

public virtual MEASURED_DIMENSIONS 	MEASURED_DIMENSIONS { get; set; }

public virtual MEASURED_FEATURES 	MEASURED_FEATURES { get; set; }

public virtual MEASURED_PARTS 	MEASURED_PARTS { get; set; }
    }
}
