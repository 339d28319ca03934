/*
 * Defines four bus messages that derive from GenericEventMessageObject, each passing its own type
 * code from ASCustomEventMessageType (8192 to 8195) and the shared CustAssemblyID to the base
 * constructor. ASCustomEventMessageType.InternalInit registers each code against its class in
 * EventXRef, so a received code maps back to one of these types. String setters replace null with
 * an empty string, and fields start empty, so string getters never return null.
 */
using System;

namespace DrabeZa
{
/// <summary>
/// Base type code is _FirstMessageType, 8192.
/// </summary>
public class ASECus_HMDS_CycleStarted : DALNEZOEventBusFoundation.GenericEventMessageObject
{
    // constructor
  public ASECus_HMDS_CycleStarted() : base(ASCustomEventMessageType.ASECus_HMDS_CycleStarted,ASCustomEventMessageType.CustAssemblyID)
    {
      // noop
    }

    // Private Member Variables
    private DateTime _DateTime = DateTime.Now;
    /// <summary>
    /// Start empty rather than null so an unset message still reads as "".
    /// </summary>
    private string _ID = "";
    private string _SerialNumber = "";

    // public properites
    public DateTime DateTime
    {
        // _DateTime is stamped with local DateTime.Now when the message object is constructed, not
        // when it is sent.
        get { return _DateTime; }
        set { _DateTime = value; }
    }

    public string ID
    {
        get { return _ID; }
        // Null is stored first and then swapped for "", so setting ID = null and reading it back
        // yields "".
        set { _ID = value; if (_ID == null) _ID = ""; }
    }

    public string SerialNumber
    {
        get { return _SerialNumber; }
        set { _SerialNumber = value; if (_SerialNumber == null) _SerialNumber = ""; }
    }

}



/// <summary>
/// Base type code is 8192 + 1 = 8193.
/// </summary>
public class ASECus_HMDS_FeatureReceived : DALNEZOEventBusFoundation.GenericEventMessageObject
{
    // constructor
    public ASECus_HMDS_FeatureReceived() : base(ASCustomEventMessageType.ASECus_HMDS_FeatureReceived, ASCustomEventMessageType.CustAssemblyID)
    {
        // noop
    }

    // Private Member Variables
    private string _SerialNumber = "";
    private System.DateTime _DateTime = System.DateTime.Now;
    private string _ID = "";
    /// <summary>
    /// FeatureName and FeatureStatus take any text; the only check applied is null-to-empty.
    /// </summary>
    private string _FeatureName = "";
    private string _FeatureStatus = "";

    // public properites
    public string SerialNumber
    {
        get { return _SerialNumber; }
        set { _SerialNumber = value; if (_SerialNumber == null) _SerialNumber = ""; }
    }
    public System.DateTime DateTime
    {
        get { return _DateTime; }
        set { _DateTime = value; }
    }
    public string ID
    {
        get { return _ID; }
        set { _ID = value; if (_ID == null) _ID = ""; }
    }
    public string FeatureName
    {
        get { return _FeatureName; }
        set { _FeatureName = value; if (_FeatureName == null) _FeatureName = ""; }
    }
    public string FeatureStatus
    {
        get { return _FeatureStatus; }
        set { _FeatureStatus = value; if (_FeatureStatus == null) _FeatureStatus = ""; }
    }

}


/// <summary>
/// Base type code is 8192 + 2 = 8194.
/// </summary>
public class ASECus_HMDS_CycleComplete : DALNEZOEventBusFoundation.GenericEventMessageObject
{
    // constructor
    public ASECus_HMDS_CycleComplete() : base(ASCustomEventMessageType.ASECus_HMDS_CycleComplete, ASCustomEventMessageType.CustAssemblyID)
    {
        // noop
    }

    // Private Member Variables
    private string _SerialNumber = "";
    private System.DateTime _DateTime = System.DateTime.Now;
    private string _ID = "";
    /// <summary>
    /// CycleStatus is free text with the same null-to-empty rule as the other strings.
    /// </summary>
    private string _CycleStatus = "";

    // public properites
    public string SerialNumber
    {
        get { return _SerialNumber; }
        set { _SerialNumber = value; if (_SerialNumber == null) _SerialNumber = ""; }
    }
    public System.DateTime DateTime
    {
        get { return _DateTime; }
        set { _DateTime = value; }
    }
    public string ID
    {
        get { return _ID; }
        set { _ID = value; if (_ID == null) _ID = ""; }
    }
    public string CycleStatus
    {
        get { return _CycleStatus; }
        set { _CycleStatus = value; if (_CycleStatus == null) _CycleStatus = ""; }
    }

}


/// <summary>
/// Base type code is 8192 + 3 = 8195.
/// </summary>
public class ASECus_HMDS_CycleDeleted : DALNEZOEventBusFoundation.GenericEventMessageObject
{
    // constructor
    public ASECus_HMDS_CycleDeleted() : base(ASCustomEventMessageType.ASECus_HMDS_CycleDeleted, ASCustomEventMessageType.CustAssemblyID)
    {
        // noop
    }

    // Private Member Variables
    private string _ID = "";
    private string _SerialNumber = "";
    /// <summary>
    /// Local time at construction; the setter replaces it without any check.
    /// </summary>
    private System.DateTime _DateTime = System.DateTime.Now;

    // public properites
    public string ID
    {
        get { return _ID; }
        set { _ID = value; if (_ID == null) _ID = ""; }
    }
    public string SerialNumber
    {
        get { return _SerialNumber; }
        set { _SerialNumber = value; if (_SerialNumber == null) _SerialNumber = ""; }
    }
    public System.DateTime DateTime
    {
        get { return _DateTime; }
        set { _DateTime = value; }
    }

}

}
