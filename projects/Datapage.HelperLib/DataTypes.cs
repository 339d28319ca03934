/*
 * Declares the kinds of point information, the six plane sides and a map of numbered data fields
 * for coordinates, vectors, tolerances, dimensions, summary lines and datum shifts. The point and
 * plane sets are numbered implicitly from 0, while DataTypes pins every value.
 */
using System.Windows;

// ENumeration of type of point information.
public enum ENUM_POINT_INFO_TYPES
{
    THEO_POINT_INFO,  //theoretical point
    THEO_VECTOR_INFO, //theortical vector
    MEAS_POINT_INFO,  //measured point
    MEAS_VECTOR_INFO, // measured vector 
    DEVIATION_INFO
}

// ENumeration of plane types.
public enum ENUM_PLANE_TYPE
{
    PLANE_TOP,
    PLANE_RIGHT,
    PLANE_BACK,
    PLANE_BOTTOM,
    PLANE_LEFT,
    PLANE_FRONT
}

/// <summary>
/// Values are explicit, sparse and out of order, such as LINE2_BONUS 658 after LINE2_MIN 696. A
/// member added without a value takes the previous value plus one: placed after LINE2_FEATNAME 657,
/// it would get 658 and silently alias LINE2_BONUS.
/// </summary>
public enum DataTypes
{
    NONE = 0,
    ID = 2,
    REF_ID = 3,
    THEO_X = 7,
    THEO_Y = 8,
    THEO_Z = 9,
    THEO_SX = 10,
    THEO_SY = 11,
    THEO_SZ = 12,
    THEO_EX = 13,
    THEO_EY = 14,
    THEO_EZ = 15,
    THEO_I = 16,
    THEO_J = 17,
    THEO_K = 18,
    MEAS_X = 22,
    MEAS_Y = 23,
    MEAS_Z = 24,
    MEAS_I = 25,
    MEAS_J = 26,
    MEAS_K = 27,
    AXIS = 132,
    OUTPUT_TYPE = 165,
    NOMINAL = 166,
    F_PLUS_TOL = 167,
    F_MINUS_TOL = 168,
    NORM_RELEARN = 232,
    USE_THEO = 281,
    DIM_BONUS = 324,
    DIM_MEASURED = 328,
    DIM_MAX = 332,
    DIM_MIN = 336,
    DIM_DEVIATION = 340,
    SUMMARY_FEAT = 685,
    SUMMARY_AXIS = 690,
    SUMMARY_NOMINAL = 691,
    SUMMARY_MEAS = 692,
    SUMMARY_PLUSTOL = 777,
    SUMMARY_MINUSTOL = 778,
    SUMMARY_MAX = 779,
    SUMMARY_MIN = 780,
    SUMMARY_BONUS = 781,
    LINE1_FEATNAME = 645,
    LINE1_NOMINAL = 646,
    LINE1_MEAS = 647,
    LINE1_PLUSTOL = 648,
    LINE1_MINUSTOL = 649,
    DRF_SEGNAME = 677,
    DRF_SHIFTX = 678,
    DRF_SHIFTY = 679,
    DRF_SHIFTZ = 680,
    DRF_ROTATIONX = 681,
    DRF_ROTATIONY = 682,
    DRF_ROTATIONZ = 683,
    LINE1_MAX = 768,
    LINE1_MIN = 769,
    LINE1_BONUS = 782,
    LINE2_FEATNAME = 657,
    LINE2_AXIS = 686,
    LINE2_NOMINAL = 687,
    LINE2_MEAS = 688,
    LINE2_PLUSTOL = 693,
    LINE2_MINUSTOL = 694,
    LINE2_MAX = 695,
    LINE2_MIN = 696,
    LINE2_BONUS = 658,
    LINE3_FEATNAME = 668,
    GDT_SYMBOL = 708,
    LINE3_BONUS = 669,
    LINE3_NOMINAL = 770,
    LINE3_MEAS = 771,
    LINE3_PLUSTOL = 772,
    LINE3_MINUSTOL = 773,
    LINE3_MAX = 774,
    LINE3_MIN = 775
}
