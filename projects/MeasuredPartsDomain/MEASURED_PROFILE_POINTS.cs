/*
 * Holds one profile point, pairing measured and theoretical values for X, Y, Z, I, J, K and a
 * deviation, plus a parent key, audit fields and a many-to-one reference to MEASURED_DIMENSIONS.
 * Every property is a plain virtual getter and setter over a private field, with no validation,
 * conversion or computation linking them. Serialization is opt-in: only the ID and the fourteen
 * measured and theoretical values carry DataMember, so the parent key, audit fields and parent
 * reference never reach the serialized form.
 */
using System;
using System.Runtime.Serialization;

namespace MeasuredPartsDomain
{
  /// <summary>
  /// The contract name is singular while the class name is plural, so serialized data uses
  /// MEASURED_PROFILE_POINT; changing this Name breaks existing payloads, renaming the class does
  /// not.
  /// </summary>
  [DataContract(Name = "MEASURED_PROFILE_POINT")]
  public class MEASURED_PROFILE_POINTS
  {
    /// <summary>
    /// Non-nullable, so a freshly constructed point reports ID 0 until one is assigned.
    /// </summary>
    private long id;
    /// <summary>
    /// Nullable decimals let an absent value stay null instead of reading as 0.
    /// </summary>
    private decimal? measured_x;
    private decimal? measured_y;
    private decimal? measured_z;
    private decimal? measured_i;
    private decimal? measured_j;
    private decimal? measured_k;
    /// <summary>
    /// Stored as given; nothing here derives it from the coordinates.
    /// </summary>
    private decimal? measured_deviation;
    private decimal? theoretical_x;
    private decimal? theoretical_y;
    private decimal? theoretical_z;
    private decimal? theoretical_i;
    private decimal? theoretical_j;
    private decimal? theoretical_k;
    private decimal? theoretical_deviation;
    /// <summary>
    /// Kept separately from measured_dimensions; setting either one leaves the other unchanged, so
    /// callers must keep them consistent.
    /// </summary>
    private long? measured_dimensions_id;
    /// <summary>
    /// Audit values are never stamped by this class; whatever the caller assigns is kept, and they
    /// stay null otherwise.
    /// </summary>
    private DateTime? date_created;
    private String created_by;
    private DateTime? date_modified;
    private String modified_by;
    private MEASURED_DIMENSIONS measured_dimensions;

    [DataMember]
    public virtual long ID
    {
      get
      {
        return id;
      }
      set
      {
        id = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_X
    {
      get
      {
        return measured_x;
      }
      set
      {
        measured_x = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_Y
    {
      get
      {
        return measured_y;
      }
      set
      {
        measured_y = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_Z
    {
      get
      {
        return measured_z;
      }
      set
      {
        measured_z = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_I
    {
      get
      {
        return measured_i;
      }
      set
      {
        measured_i = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_J
    {
      get
      {
        return measured_j;
      }
      set
      {
        measured_j = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_K
    {
      get
      {
        return measured_k;
      }
      set
      {
        measured_k = value;
      }
    }

    [DataMember]
    public virtual decimal? MEASURED_DEVIATION
    {
      get
      {
        return measured_deviation;
      }
      set
      {
        measured_deviation = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_X
    {
      get
      {
        return theoretical_x;
      }
      set
      {
        theoretical_x = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_Y
    {
      get
      {
        return theoretical_y;
      }
      set
      {
        theoretical_y = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_Z
    {
      get
      {
        return theoretical_z;
      }
      set
      {
        theoretical_z = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_I
    {
      get
      {
        return theoretical_i;
      }
      set
      {
        theoretical_i = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_J
    {
      get
      {
        return theoretical_j;
      }
      set
      {
        theoretical_j = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_K
    {
      get
      {
        return theoretical_k;
      }
      set
      {
        theoretical_k = value;
      }
    }

    [DataMember]
    public virtual decimal? THEORETICAL_DEVIATION
    {
      get
      {
        return theoretical_deviation;
      }
      set
      {
        theoretical_deviation = value;
      }
    }

    /// <summary>
    /// From here down no member has DataMember, so the serializer skips the parent key, the audit
    /// fields and the parent reference.
    /// </summary>
    public virtual long? MEASURED_DIMENSIONS_ID
    {
      get
      {
        return measured_dimensions_id;
      }
      set
      {
        measured_dimensions_id = value;
      }
    }

    public virtual DateTime? DATE_CREATED
    {
      get
      {
        return date_created;
      }
      set
      {
        date_created = value;
      }
    }

    public virtual String CREATED_BY
    {
      get
      {
        return created_by;
      }
      set
      {
        created_by = value;
      }
    }

    public virtual DateTime? DATE_MODIFIED
    {
      get
      {
        return date_modified;
      }
      set
      {
        date_modified = value;
      }
    }

    public virtual String MODIFIED_BY
    {
      get
      {
        return modified_by;
      }
      set
      {
        modified_by = value;
      }
    }

    // M-1 Relationships: association MEASURED_PROFILE_POINTS to MEASURED_DIMENSIONS
    public virtual MEASURED_DIMENSIONS MEASURED_DIMENSIONS
    {
      get
      {
        return measured_dimensions;
      }
      // Stores the reference only; it neither sets MEASURED_DIMENSIONS_ID nor touches the assigned
      // object.
      set
      {
        measured_dimensions = value;
      }
    }

    /// <summary>
    /// Leaves every field at its default: ID 0, nullable values, strings and the parent reference
    /// null.
    /// </summary>
    public MEASURED_PROFILE_POINTS()
    {
    }
  }
}
