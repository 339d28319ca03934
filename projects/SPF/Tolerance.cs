/*
 * Wraps a tolerance object. It exposes the object itself, its UID, and the RENVATECDimensionUID
 * value of its IMMSDimension interface as a display string.
 */
using System;
using SPF.Client.Schema.Interface;

public  class Tolerance
{
    #region Members
    private readonly IObject _tolerance = null;
    #endregion

    #region Constructor
    public Tolerance(IObject tolerance)
    {
        this._tolerance = tolerance;
    }
    #endregion

    #region Get Properties
    /// <summary>
    /// Returns the SPF Object
    /// </summary>
    public IObject ToleranceObject
    {
        get
        {
            return _tolerance;
        }
    }
    /// <summary>
    /// Returns the tolerance UID
    /// </summary>
    public string UID
    {
        get
        {
            return _tolerance.UID;
        }
    }

    /// <summary>
    /// Returns the IMMSDimension ToleranceUID
    /// </summary>
    public string ToleranceUID
    {
        get
        {
            // Only a missing property is handled, and in that case string.Empty is returned. The
            // IMMSDimension interface itself is expected to be present on the object.
            if (_tolerance.Interfaces["IMMSDimension"].Properties["RENVATECDimensionUID"] != null)
                return _tolerance.Interfaces["IMMSDimension"].Properties["RENVATECDimensionUID"].ToDisplayString();
            else
                return string.Empty;
        }
    }
    #endregion
}
