namespace DrabeZa
{
  /// <summary>
  /// Holds the type numbers of the custom cycle messages and registers each number with its message
  /// class in the bus's cross reference.
  /// </summary>
  public class ASCustomEventMessageType
  {
    // constants
    public const  int Unknown           = -1;
    /// <summary>
    /// Custom type numbers count up from this base, so 8192 to 8195 are taken by the four messages
    /// below.
    /// </summary>
    public const  int _FirstMessageType = 8192;
    /// <summary>
    /// Passed to every custom message's base constructor along with its type number.
    /// </summary>
    public const  string CustAssemblyID = "E8B15ED7E7094CE6919479B5EAEBB74F"; // guid

    // private internal management member variables (static)
    private static bool prvIsInitialized = false;

    // constructors
    static ASCustomEventMessageType()
    {
    }
    public ASCustomEventMessageType()
		{

    }

    // public internal cross referencing items
    public static DALNEZOEventBusFoundation.EventXRefClass EventXRef;

      // EVENT MESSAGE TYPES
    public static int ASECus_HMDS_CycleStarted    { get { return _FirstMessageType       ; } } 
    /// <summary>
    /// Offsets must stay distinct, since each number is added to the cross reference once.
    /// </summary>
    public static int ASECus_HMDS_FeatureReceived { get { return _FirstMessageType + 1   ; } } 
    public static int ASECus_HMDS_CycleComplete   { get { return _FirstMessageType + 2   ; } } 
    public static int ASECus_HMDS_CycleDeleted    { get { return _FirstMessageType + 3   ; } } 

    /// <summary>
    /// Sets the cross reference before registering, so a call with a new list replaces EventXRef
    /// even after registration has already run.
    /// </summary>
    public static void Initialize(DALNEZOEventBusFoundation.EventXRefClass masterlist)
    {
      EventXRef = masterlist;
      InternalInit();
    }

    // PRIVATE METHODS
    private static void InternalInit()
    {
      // Later calls return here, so the types are added to only the first list given.
      if (prvIsInitialized) return;

      // add type, message object to private cross ref Hashlist
      EventXRef.Add(ASECus_HMDS_CycleStarted, typeof(ASECus_HMDS_CycleStarted)); 
      EventXRef.Add(ASECus_HMDS_FeatureReceived, typeof(ASECus_HMDS_FeatureReceived)); 
      EventXRef.Add(ASECus_HMDS_CycleComplete, typeof(ASECus_HMDS_CycleComplete)); 
      EventXRef.Add(ASECus_HMDS_CycleDeleted, typeof(ASECus_HMDS_CycleDeleted)); 

      // Set only after all four adds succeed; if one throws, a later call repeats the adds.
      prvIsInitialized = true;

    } // End of InternalInit()
  } // End of class



} // End of Namespace
