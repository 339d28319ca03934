/*
 * Holds one record of shift and rotation values along X, Y and Z, kept as strings, for a named
 * segment and output mode. It links to a measured-dimensions record by key and by reference. Data
 * contract serialization carries only the members marked DataMember, so the link and the audit
 * fields stay out.
 */
namespace MeasuredPartsDomain {
    using System.Runtime.Serialization;


/// <summary>
/// Serialized data carries the singular contract name DATA_SHIFT, not the class name.
/// </summary>
[DataContractAttribute(Name="DATA_SHIFT")]
public class DATA_SHIFTS
{
  ///<summary>
  ///Primary Key.
  ///</summary>
  [DataMemberAttribute]
  public virtual long ID
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string OUTPUT_MODE
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string SEG_NAME
  {
    get;
    set;
  }

  /// <summary>
  /// Shift and rotation values are plain strings, with no parsing or range check here.
  /// </summary>
  [DataMemberAttribute]
  public virtual string SHIFT_X
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string SHIFT_Y
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string SHIFT_Z
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string ROTATE_X
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string ROTATE_Y
  {
    get;
    set;
  }
  
  [DataMemberAttribute]
  public virtual string ROTATE_Z
  {
    get;
    set;
  }
  
  ///<summary>
  ///Foreign Key references to MEASURED_DIMENSIONS. 
  ///</summary>
  public virtual long MEASURED_DIMENSIONS_ID
  {
    get;
    set;
  }
    
  /// <summary>
  /// A missing audit date stays null rather than a default DateTime.
  /// </summary>
  public virtual System.Nullable<System.DateTime> DATE_CREATED
  {
    get;
    set;
  }
  
  public virtual string CREATED_BY
  {
    get;
    set;
  }
  
  public virtual System.Nullable<System.DateTime> DATE_MODIFIED
  {
    get;
    set;
  }
  
  public virtual string MODIFIED_BY
  {
    get;
    set;
  }

  ///<summary>
  ///Foreign Key references to MEASURED_DIMENSIONS. 
  ///</summary>
  public virtual MEASURED_DIMENSIONS MEASURED_DIMENSIONS
  {
    // This reference and MEASURED_DIMENSIONS_ID are set independently, and nothing here keeps them
    // matching.
    get;
    set;
  }
  

}

}
