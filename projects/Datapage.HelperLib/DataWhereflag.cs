using System.Windows;

/// <summary>
/// FDATA_TARG shares the value 27 with FDATA_TYPES.FDATA_TARGET, but the two are distinct enum
/// types and need an explicit cast to compare.
/// </summary>
public enum FDATA_DATASET
{
    FDATA_THEO = 2,
    FDATA_MEAS = 3,
    FDATA_TARG = 27,
    /// <summary>
    /// 100 is a separate code, not a bitwise combination of the dataset values, since 2|3|27 gives
    /// 27.
    /// </summary>
    FDATA_ALL = 100
}

/// <summary>
/// Values are explicit with gaps (4, 5, 10, 11, 13), so new members must avoid the numbers already
/// taken.
/// </summary>
public enum FDATA_COORDSYS
{
    /// <summary>
    /// Data points are in 3D Polar coordinates
    /// R Theta Phi
    /// </summary>
    FDATA_POLAR = 4,

    /// <summary>
    /// Data points are in CADB coordinates 
    /// </summary>
    FDATA_CAD = 5,

    /// <summary>
    /// Data points are in Measure points.
    /// i.e WCS points.   
    /// This is the default coordinate system of DataPage. 
    /// </summary>
    FDATA_PARTMM3 = 10,

    /// <summary>
    /// Data points are in machine coordinate system co-ordinates.
    /// </summary>
    FDATA_MACHINE = 11,

    /// <summary>
    /// Data points are in alignment coordinate system co-ordinates ( alignment MCS Pro, NC - M 
    /// Plus Server, or MCS/Axiom PC-DMIS). 
    /// </summary>
    FDATA_PART = 13,
}

/// <summary>
/// Values jump from 80 to 2000 for width, major axis and slot vector. Numbers in between are free,
/// but none may repeat an existing one.
/// </summary>
public enum FDATA_TYPES
{
    FDATA_CENTROID = 0, ///< The (x,y,z) point was the average of all points used in the calculation
    FDATA_VECTOR = 1, ///< Normal Vector for feature. \n
    FDATA_DIAMETER = 6,
    FDATA_STARTPOINT = 7, ///< For Points, lines Scan Lines etc. \n
    FDATA_MIDPOINT = 8,
    FDATA_ENDPOINT = 9,
    FDATA_LENGTH = 14,
    FDATA_MINOR_AXIS = 15, ///< Only applies to Ellipse.
    FDATA_ANGLE = 16,
    FDATA_DEVIATION = 18, ///< Measure deviation for Ellipse, Holes and Slots.
    FDATA_SURFACE_VECTOR = 19, ///< X,Y,Z and I, J, K for vector location and direction
    FDATA_THICKNESS = 21, 
    FDATA_SPACER = 23,
    FDATA_INDENT = 24,
    FDATA_AUTO_MOVE_DISTANCE = 25,
    FDATA_DEPTH = 26,
    FDATA_TARGET = 27,
    FDATA_ANGLE_VECTOR = 29,
    FDATA_PUNCH_VECTOR = 31,
    FDATA_PIN_VECTOR = 33,
    FDATA_PIN_DIAMETER = 35,
    FDATA_REPORT_VECTOR = 36, ///< Only applies to Hole or Pin. \n
    FDATA_REPORT_SURF_VECTOR = 38,
    FDATA_HEIGHT = 40,
    FDATA_MEASURE_VECTOR = 41,
    FDATA_UPDATE_VECTOR = 43,
    FDATA_SNAP_CENTROID = 45,
    FDATA_ANALOG_DEVIATIONS = 46,
    FDATA_CORNER_RADIUS = 47,
    FDATA_AB_ANGLES = 48, 
    FDATA_ORG_HIT_VECTOR = 49,
    FDATA_ANGLE2 = 53,
    FDATA_CORNER_VECTOR2 = 58,
    FDATA_CORNER_VECTOR3 = 60,
    FDATA_INDENT2 = 62,
    FDATA_INDENT3 = 63,
    FDATA_OFFSET = 64,
    FDATA_TIPRADIUS = 65,
    FDATA_ROTAB_ANGLE = 66, 
    FDATA_SURFACEVECTOR2 = 67,
    FDATA_SURFACEVECTOR2NONORM = 68,
    FDATA_FOCUS1 = 69,
    FDATA_FOCUS2 = 70,
    FDATA_VERTEX = 71,
    FDATA_SCANSEG_START = 72,
    FDATA_SCANSEG_END = 73,
    FDATA_MANSCAN_INCR_DIST = 74,
    FDATA_MANSCAN_INCR_TIME = 75,
    FDATA_WIDTH2 = 76,
    FDATA_MIN_CIRC_SCAN_INIT = 77,
    FDATA_MIN_CIRC_SCAN_DOWN = 78,
    FDATA_FLUSH = 79,
    FDATA_GAP2 = 80,
    /// <summary>
    /// Taking width, major axis and slot vector out of the low range keeps them apart from the
    /// codes below 81.
    /// </summary>
    FDATA_WIDTH = 2000, ///< Width of a Slot (Rectangle) feature.\n 
    FDATA_MAJOR_AXIS = 2001,
    FDATA_SLOT_VECTOR = 2002, ///< Slot Vector is needed to determind the X Axis for a Slot. \n 
}

public enum FHITDATA_TYPES
{
    /// <summary>
    /// Centroid and vector use 0 and 1, the same numbers as the matching FDATA_TYPES members.
    /// </summary>
    FHITDATA_CENTROID = 0, ///< The (x,y,z) point was the average of all points used in the calculation \n
    FHITDATA_VECTOR = 1, ///< Normal Vector for feature. \n
    FHITDATA_BALLCENTER = 12,
}
