using System;

namespace DataServerCommon
{
	/// <summary>
	/// This class contains all constants used throughout the CMMDS  Framework.
	/// </summary>
	public class DSConstants
	{
		#region Service Wide Constants
        /// <summary>
        /// The data server domain ID.
        /// </summary>
        public const string dataServerDomainID = "0x000001";
        /// <summary>
        /// The measured parts domain ID.
        /// </summary>
        public const string measuredPartsDomainID = "0x000002";
        /// <summary>
        /// The theoretical parts domain ID.
        /// </summary>
        public const string theoreticalPartsDomainID = "0x000003";
        //the maximum fetch depth, which is currently 10000 rows.
        public const int maxFetchDepth = 10000;

        // default database connect name
        public const string databaseDefaultConnectionName = "Oracle";
        // Oracle database connect name
        public const string oracleBackendName = "Oracle";
        // Oracle provider name 
        public const string oracleProviderName = "Oracle.DataAccess.Client";
        // Microsoft Sql Server database connect name
        public const string sqlServerBackendName = "MsSql";
        // Microsoft Sql Server .NET provider name 
        public const string sqlServerProviderName = "System.Data.SqlClient";
		/// <summary>
		/// The minimum allowable ID.
		/// </summary>
		public const long minimumID = 1L;
		/// <summary>
		/// The IMAGE type for a result
		/// </summary>
		public const string binaryImageType = "IMAGE";
		/// <summary>
		/// The Index for an image result
		/// </summary>
		public const int binaryImageIndex = 0;
        /// <summary>
        /// The OPERATOR is the value of TEMPLATE_NAME in the DMIS_MEAS_TEMPLATE table
        /// </summary>
        public const string Operator = "OPERATOR";
        /// <summary>
        /// The MASTER_DATA is the value of TEMPLATE_NAME in the DMIS_MEAS_TEMPLATE table
        /// </summary>
        public const string master = "Master";
        /// <summary>
        /// The LOCAL is the value of TEMPLATE_NAME in the DMIS_MEAS_TEMPLATE table
        /// </summary>
        public const string local = "Local";
        /// <summary>
        /// The CTN is the value of TEMPLATE_NAME in the DMIS_MEAS_TEMPLATE table
        /// </summary>
        public const string ctn = "CTN";
        /// <summary>
        /// The CAD is the value of OBJ_TYPE in the DMIS_THEO_OBJECT table
        /// </summary>
        public const string CadType = "CAD";
        /// <summary>
        /// The CTN is the value of OBJ_TYPE in the DMIS_THEO_OBJECT table
        /// </summary>
        public const string ObjType = "CTN";
        /// <summary>
        /// The Inspection Plan Guid
        /// </summary>
        public const string InspectionPlanGuid = "Inspection Plan GUID";
        /// <summary>
        /// The Inspection Plan Type
        /// </summary>
        public const string InspectionPlanType = "InspectionPlan";
		/// <summary>
		/// The date comparison error value.
		/// </summary>
		public const int dateComparisonError = 0;
        /// <summary>
        /// The min Number Of Transactions to be uploaded in a Batch
        /// </summary>
        public const int minNumberOfTransactions = 1;
        /// <summary>
        /// The max number of processing applications.
        /// </summary>
        public const int maxProcessingApplications = 2;
		#endregion

		#region MeasuredParts Constants
		/// <summary>
		/// The PartName.
		/// </summary>
		public const string PartName = "PartName";
        /// <summary>
        /// The SerialNumber.
        /// </summary>
        public const string SerialNumber = "SerialNumber";
	    /// <summary>
	    /// The RevisionNumber.
	    /// </summary>
	    public const string RevisionNumber = "RevisionNumber";
        /// <summary>
        /// The Value.
        /// </summary>
        public const string Value = "Value";
        /// <summary>
        /// The Deviation.
        /// </summary>
        public const string Deviation = "Deviation";
        /// <summary>
        /// The Id.
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// The Type, used by Feature object.
        /// </summary>
        public const string Type = "Type";
        /// <summary>
        /// The Nominal.
        /// </summary>
        public const string Nominal = "Nominal";
        /// <summary>
        /// The Name, used by Feature Object.
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// The Comment.
        /// </summary>
        public const string Comment = "Comment";
        /// <summary>
        /// The Max Comment.
        /// </summary>
        public const int maxCommentLength = 2000;
        /// <summary>
        /// The Point.
        /// </summary>
        public const string Point = "Point";
        /// <summary>
        /// The Vector.
        /// </summary>
        public const string Vector = "Vector";
        /// <summary>
        /// The Normal.
        /// </summary>
        public const string Normal = "Normal";
        /// <summary>
        /// The MeasuredParts.
        /// </summary>
        public const string MeasuredParts = "MEASURED_PART";
        /// <summary>
        /// The Theoretical Parts.
        /// </summary>
        public const string TheoreticalParts = "THEORETICAL_PART";
        /// <summary>
        /// The Units.
        /// </summary>
        public const string Units = "Units";
        /// <summary>
        /// The count of statistics.
        /// </summary>
        public const string StatsCount = "StatsCount";
        /// <summary>
        /// The MinusTolerancesShowNegative.
        /// </summary>
        public const string MinusTolerancesShowNegative = "MinusTolerancesShowNegative";
        /// <summary>
        /// The PartData.
        /// </summary>
        public const string PartData = "PartData";
		/// <summary>
		/// The DimensionCmDataShift.
		/// </summary>
		public const string DimensionCmdDataShift = "DimensionCmdDataShift";
        /// <summary>
        /// The OutputMode.
        /// </summary>
        public const string OutputMode = "OutputMode";
        /// <summary>
        /// The SegName.
        /// </summary>
        public const string SegName = "SegName";
        /// <summary>
        /// The ShiftX.
        /// </summary>
        public const string ShiftX = "ShiftX";
        /// <summary>
        /// The ShiftY.
        /// </summary>
        public const string ShiftY = "ShiftY";
        /// <summary>
        /// The ShiftZ.
        /// </summary>
        public const string ShiftZ = "ShiftZ";
        /// <summary>
        /// The RotateX.
        /// </summary>
        public const string RotateX = "RotateX";
        /// <summary>
        /// The RotateY.
        /// </summary>
        public const string RotateY = "RotateY";
        /// <summary>
        /// The RotateZ.
        /// </summary>
        public const string RotateZ = "RotateZ";
        /// <summary>
        /// The Theoretical.
        /// </summary>
        public const string Theoretical = "Theoretical";
        /// <summary>
        /// The TheoreticalVector.
        /// </summary>
        public const string TheoreticalVector = "TheoreticalVector";
        /// <summary>
        /// The Measured.
        /// </summary>
        public const string Measured = "Measured";
        /// <summary>
        /// The MeasuredVector.
        /// </summary>
        public const string MeasuredVector = "MeasuredVector";
        /// <summary>
        /// The X for the Point element.
        /// </summary>
        public const string X = "X";
        /// <summary>
        /// The Y for the Point element.
        /// </summary>
        public const string Y = "Y";
        /// <summary>
        /// The Z for the Point element.
        /// </summary>
        public const string Z = "Z";
        /// <summary>
        /// The I for the Vector element.
        /// </summary>
        public const string I = "I";
        /// <summary>
        /// The J for the Vector element.
        /// </summary>
        public const string J = "J";
        /// <summary>
        /// The K for the Vector element.
        /// </summary>
        public const string K = "K"; 
        /// <summary>
        /// The Dimension.
        /// </summary>
        public const string DimensionCmd = "DimensionCmd";
        /// <summary>
        /// The ProfilePoint.
        /// </summary>
        public const string ProfilePoint = "ProfilePoint";
        /// <summary>
        /// The FeatureID.
        /// </summary>
        public const string FeatureID = "FeatureID";
        /// <summary>
        /// The DimensionID.
        /// </summary>
        public const string DimensionID = "DimensionID";
	    /// <summary>
	    /// The Axis.
	    /// </summary>
	    public const string Axis = "Axis";
	    /// <summary>
	    /// The GDT_SYMBOL.
	    /// </summary>
	    public const string GDT_SYMBOL = "GDT_SYMBOL";
        /// <summary>
        /// The Bonus.
        /// </summary>
        public const string Bonus = "Bonus";
	    /// <summary>
	    /// The Max.
	    /// </summary>
	    public const string Max = "Max";
	    /// <summary>
	    /// The Min.
	    /// </summary>
	    public const string Min = "Min";
	    /// <summary>
	    /// The MinusTol.
	    /// </summary>
	    public const string MinusTol = "MinusTol";
	    /// <summary>
	    /// The PlusTol.
	    /// </summary>
	    public const string PlusTol = "PlusTol";
        /// <summary>
        /// The CommentCmd.
        /// </summary>
        public const string CommentCmd = "CommentCmd";
        /// <summary>
        /// The CommentType.
        /// </summary>
        public const string CommentType = "CommentType";
        /// <summary>
        /// The TraceFieldCommandData/FeatureCommand.
        /// </summary>
        public const string TraceFieldCmd = "TraceFieldCmd";
        /// <summary>
        /// The FeatureCommand.
        /// </summary>
        public const string FeatureCmd = "FeatureCmd";
        /// <summary>
        /// The HitPoint.
        /// </summary>
        public const string HitPoint = "HitPoint";
        /// <summary>
        /// The MeasCentroid.
        /// </summary>
        public const string MeasCentroid = "MeasCentroid";
        /// <summary>
        /// The TheoCentroid.
        /// </summary>
        public const string TheoCentroid = "TheoCentroid";
        /// <summary>
        /// The TheoVector element.
        /// </summary>
        public const string TheoVector = "TheoVector";
        /// <summary>
        /// The TheoStartPoint element.
        /// </summary>
        public const string TheoStartPoint = "TheoStartPoint";
        /// <summary>
        /// The TheoEndPoint element.
        /// </summary>
        public const string TheoEndPoint = "TheoEndPoint";
	    /// <summary>
	    /// The PrimaryAxis.
	    /// </summary>
	    public const string PrimaryAxis = "PrimaryAxis";
	    /// <summary>
	    /// The SecondaryAxis.
	    /// </summary>
	    public const string SecondaryAxis = "SecondaryAxis";
	    /// <summary>
	    /// The TertiaryAxis.
	    /// </summary>
	    public const string TertiaryAxis = "TertiaryAxis";
	    /// <summary>
	    /// The Offset.
	    /// </summary>
	    public const string Offset = "Offset";
	    /// <summary>
	    /// The AlignmentCmd.
	    /// </summary>
	    public const string AlignmentCmd = "AlignmentCmd";
        /// <summary>
        /// The AlignmentID.
        /// </summary>
        public const string AlignmentID = "AlignmentID";
        /// <summary>
        /// The MachineToPartMatrix.
        /// </summary>
        public const string MachineToPartMatrix = "MachineToPartMatrix";
        /// <summary>
        /// The CadToPartMatrix.
        /// </summary>
        public const string CadToPartMatrix = "CadToPartMatrix";
        /// <summary>
        /// The THEORETICAL_TYPE.
        /// </summary>
        public const string THEORETICAL_TYPE = "THEORETICAL_TYPE"; 
		#endregion

		#region MeasurementInformation Constants
        /// <summary>
        /// The ExecutionTransaction.
        /// </summary>
        public const string ExecutionTransaction = "ExecutionTransaction";
        /// <summary>
        /// The DateTime.  
        /// </summary>
        public const string DateTime = "DateTime";
        /// <summary>
        /// The 'Y' indicator.
        /// </summary>
        public const Char Yes = 'Y';
        /// <summary>
        /// The 'N' indicator.
        /// </summary>
        public const Char No = 'N';
        /// <summary>
        /// The ProcessingApplications.
        /// </summary>
        public const string ProcessingApplications = "ProcessingApplications";
        /// <summary>
        /// The ProcessingApplication.
        /// </summary>
        public const string ProcessingApplication = "ProcessingApplication";
        /// <summary>
        /// The ApplicationName.
        /// </summary>
        public const string ApplicationName = "ApplicationName";
        /// <summary>
        /// The Time.
        /// </summary>
        public const string Time = "Time";
        /// <summary>
        /// The MeasurementComponent.
        /// </summary>
        public const string MeasurementComponent = "Measurement Component";
        /// <summary>
        /// The RulesManager.
        /// </summary>
        public const string RulesManager = "Rule Manager";
		/// <summary>
		/// The MeasurementInformation element name for XML.
		/// </summary>
		public const string MeasurementInformation = "MeasurementInformation";
		/// <summary>
		/// The ProjectName.
		/// </summary>
		public const string ProjectName = "ProjectName";
		/// <summary>
		/// The CadName.
		/// </summary>
		public const string CadName = "CadName";
		/// <summary>
		/// The CadVersion.
		/// </summary>
		public const string CadVersion = "CadVersion";
        /// <summary>
        /// The ProgramType.
        /// </summary>
        public const string ProgramType = "ProgramType";
		/// <summary>
		/// The SplitNumber.
		/// </summary>
		public const string SplitNumber = "SplitNumber";
		/// <summary>
		/// The VisualSetupName.
		/// </summary>
		public const string VisualSetupName = "VisualSetupName";
	    /// <summary>
	    /// The BundleSetupName.
	    /// </summary>
	    public const string BundleSetupName = "BundleSetupName";
        /// <summary>
        /// The MeasurementCycleStatus.
        /// </summary>
        public const string MeasurementCycleStatus = "MeasurementCycleStatus";
        /// <summary>
        /// The NumberPointMeasured.
        /// </summary>
        public const string NumberPointMeasured = "NumberPointMeasured";
        /// <summary>
        /// The NumberPointFailedToMeasure.
        /// </summary>
        public const string NumberPointFailedToMeasure = "NumberPointFailedToMeasure";
        /// <summary>
        /// The NumberPointRejected.
        /// </summary>
        public const string NumberPointRejected = "NumberPointRejected";
		/// <summary>
		/// The CtoFullPath.
		/// </summary>
		public const string CtoFullPath = "CtoFullPath";
        /// <summary>
        /// The CellInformation.
        /// </summary>
        public const string CellInformation = "CellInformation";
        /// <summary>
        /// The MeasurementType.
        /// </summary>
        public const string MeasurementType = "MeasurementType";
		/// <summary>
		/// The ResultHeader.
		/// </summary>
		public const string ResultHeader = "ResultHeader";
		/// <summary>
		/// The RoundHole.
		/// </summary>
		public const string RoundHole = "RoundHole";
		/// <summary>
		/// The FlangedRndHole.
		/// </summary>
		public const string FlangedRndHole = "FlangedRndHole";
		/// <summary>
		/// The EdgePoint.
		/// </summary>
		public const string EdgePoint = "EdgePoint";
		/// <summary>
		/// The RoundEdgePoint.
		/// </summary>
		public const string RoundEdgePoint = "RoundEdgePoint";
		/// <summary>
		/// The HemPoint.
		/// </summary>
		public const string HemPoint = "HemPoint";
		/// <summary>
		/// The HemLinePoint.
		/// </summary>
		public const string HemLinePoint = "HemLinePoint";
		/// <summary>
		/// The SurfacePoint.
		/// </summary>
		public const string SurfacePoint = "SurfacePoint";
		/// <summary>
		/// The TrimPoint.
		/// </summary>
		public const string TrimPoint = "TrimPoint";
		/// <summary>
		/// The TrimLinePoint.
		/// </summary>
		public const string TrimLinePoint = "TrimLinePoint";
		/// <summary>
		/// The Actual.
		/// </summary>
		public const string Actual = "Actual";
		/// <summary>
		/// The CenterPoint.
		/// </summary>
		public const string CenterPoint = "CenterPoint";
		/// <summary>
		/// The Diameter.
		/// </summary>
		public const string Diameter = "Diameter";
		/// <summary>
		/// The Direction.
		/// </summary>
		public const string Direction = "Direction";
		/// <summary>
		/// The SymmetryLine.
		/// </summary>
		public const string SymmetryLine = "SymmetryLine";
		/// <summary>
		/// The ConstructedPoint.
		/// </summary>
		public const string ConstructedPoint = "ConstructedPoint";
		/// <summary>
		/// The NominalsCalculated.
		/// </summary>
		public const string NominalsCalculated = "NominalsCalculated";
		/// <summary>
		/// The Method.
		/// </summary>
		public const string Method = "Method";
		/// <summary>
		/// The BaseFeetList.
		/// </summary>
		public const string BaseFeetList = "BaseFeetList";
		/// <summary>
		/// The Feet.
		/// </summary>
		public const string Feet = "Feet";
		/// <summary>
		/// The Using.
		/// </summary>
		public const string Using = "Using";
		/// <summary>
		/// The BaseFeet.
		/// </summary>
		public const string BaseFeet = "BaseFeet";
		/// <summary>
		/// The Slot.
		/// </summary>
		public const string Slot = "Slot";
		/// <summary>
		/// The RectangularHole.
		/// </summary>
		public const string RectangularHole = "RectangularHole";
		/// <summary>
		/// The FlangedSlot.
		/// </summary>
		public const string FlangedSlot = "FlangedSlot";
		/// <summary>
		/// The ActualNormal.
		/// </summary>
		public const string ActualNormal = "ActualNormal";
		/// <summary>
		/// The MajorDir.
		/// </summary>
		public const string MajorDir = "MajorDir";
		/// <summary>
		/// The MajorLength.
		/// </summary>
		public const string MajorLength = "MajorLength";
		/// <summary>
		/// The MinorLength.
		/// </summary>
		public const string MinorLength = "MinorLength";
		/// <summary>
		/// The ComboPoint.
		/// </summary>
		public const string ComboPoint = "ComboPoint";
		/// <summary>
		/// The TornadoPoint.
		/// </summary>
		public const string TornadoPoint = "TornadoPoint";
		/// <summary>
		/// The Point1.
		/// </summary>
		public const string Point1 = "Point1";
		/// <summary>
		/// The Point2.
		/// </summary>
		public const string Point2 = "Point2";
		/// <summary>
		/// The Normal1.
		/// </summary>
		public const string Normal1 = "Normal1";
		/// <summary>
		/// The Normal2.
		/// </summary>
		public const string Normal2 = "Normal2";
		/// <summary>
		/// The HexHole.
		/// </summary>
		public const string HexHole = "HexHole";
		/// <summary>
		/// The Circle.
		/// </summary>
		public const string Circle = "Circle";
		/// <summary>
		/// The Sphere.
		/// </summary>
		public const string Sphere = "Sphere";
		/// <summary>
		/// The CircleSphere.
		/// </summary>
		public const string CircleSphere = "CircleSphere";
		/// <summary>
		/// The Cylinder.
		/// </summary>
		public const string Cylinder = "Cylinder";
		/// <summary>
		/// The Stud.
		/// </summary>
		public const string Stud = "Stud";
		/// <summary>
		/// The CylinderFeature.
		/// </summary>
		public const string CylinderFeature = "CylinderFeature";
		/// <summary>
		/// The Height.
		/// </summary>
		public const string Height = "Height";
		/// <summary>
		/// The Plane.
		/// </summary>
		public const string Plane = "Plane";
		/// <summary>
		/// The PlanePoint.
		/// </summary>
		public const string PlanePoint = "PlanePoint";
		/// <summary>
		/// The PlaneNormal.
		/// </summary>
		public const string PlaneNormal = "PlaneNormal";
		/// <summary>
		/// The Corners.
		/// </summary>
		public const string Corners = "Corners";
		/// <summary>
		/// The Flatness.
		/// </summary>
		public const string Flatness = "Flatness";
		/// <summary>
		/// The KeyHole.
		/// </summary>
		public const string KeyHole = "KeyHole";
		/// <summary>
		/// The KeyNormal.
		/// </summary>
		public const string KeyNormal = "KeyNormal";
		/// <summary>
		/// The LCenter.
		/// </summary>
		public const string LCenter = "LCenter";
		/// <summary>
		/// The SCenter.
		/// </summary>
		public const string SCenter = "SCenter";
		/// <summary>
		/// The LRadius.
		/// </summary>
		public const string LRadius = "LRadius";
		/// <summary>
		/// The SRadius.
		/// </summary>
		public const string SRadius = "SRadius";
		/// <summary>
		/// The SubType Element.
		/// </summary>
		public const string iType = "i:type";
        /// <summary>
        /// The EndType.
        /// </summary>
        public const string EndType = "Endtype";
        /// <summary>
        /// The Status.
        /// </summary>
        public const string Status = "Status";
        /// <summary>
        /// The Location.
        /// </summary>
        public const string Location = "Location";
        /// <summary>
        /// The UpperDelta.
        /// </summary>
        public const string UpperDelta = "UpperDelta";
        /// <summary>
        /// The LowerDelta.
        /// </summary>
        public const string LowerDelta = "LowerDelta";
        /// <summary>
        /// The Limits.
        /// </summary>
        public const string Limits = "Limits";
        /// <summary>
        /// The Tolerance.
        /// </summary>
        public const string Tolerance = "Tolerance";
        /// <summary>
        /// The Ok.
        /// </summary>
        public const string Ok = "Ok";
        /// <summary>
        /// The Trending.
        /// </summary>
        public const string Trending = "Trending";
        /// <summary>
        /// The OutOfTolerance.
        /// </summary>
        public const string OutOfTolerance = "OutOfTolerance";
        /// <summary>
        /// The FailedToMeasure.
        /// </summary>
        public const string FailedToMeasure = "FailedToMeasure";
        /// <summary>
        /// The MeasuredNextCycle.
        /// </summary>
        public const string MeasuredNextCycle = "MeasuredNextCycle";
        /// <summary>
        /// The Rejected.
        /// </summary>
        public const string Rejected = "Rejected";
		/// <summary>
		/// The FeatureCommandData element.
		/// </summary>
		public const string Feature = "Feature";
        /// <summary>
        /// The DimensionCommandData element.
        /// </summary>
        public const string Dimension = "Dimension";
        /// <summary>
        /// The DimensionCommandDatas element.
        /// </summary>
        public const string Dimensions = "Dimensions";
        /// <summary>
        /// The UserAttribute element.
        /// </summary>
        public const string UserAttribute = "UserAttribute";
		/// <summary>
		/// The Key element.
		/// </summary>
		public const string Key = "Key";
		/// <summary>
		/// The UserAttributes element.
		/// </summary>
		public const string UserAttributes = "UserAttributes";
        /// <summary>
        /// The UserAttributesGeneral element.
        /// </summary>
        public const string UserAttributesGeneral = "UserAttributesGeneral";
        /// <summary>
        /// The UserAttributesPart element.
        /// </summary>
        public const string UserAttributesPart = "UserAttributesPart";
        /// <summary>
        /// The UserAttributesOutput element.
        /// </summary>
        public const string UserAttributesOutput = "UserAttributesOutput";
		/// <summary>
		/// The ResultFile element.
		/// </summary>
		public const string ResultFile = "ResultFile";
		/// <summary>
		/// The PartID element.
		/// </summary>
		public const string PartID = "PartID";
		/// <summary>
		/// The Setup element.
		/// </summary>
		public const string Setup = "Setup";
		/// <summary>
		/// The MeasurementRoutine element.
		/// </summary>
		public const string MeasurementRoutine = "MeasurementRoutine";
		/// <summary>
		/// The MeasurementRoutineHeader element.
		/// </summary>
		public const string MeasurementRoutineHeader = "MeasurementRoutineHeader";
        /// <summary>
        /// The XMLSchema element.
        /// </summary>
        public const string XMLSchema = "XMLSchema";
        /// <summary>
        /// The schema element.
        /// </summary>
        public const string schema = "schema";
		/// <summary>
		/// The MeasurementRoutineData element.
		/// </summary>
		public const string MeasurementRoutineData = "MeasurementRoutineData";
        /// <summary>
        /// The FileHeader element.
        /// </summary>
        public const string FileHeader = "FileHeader";
        /// <summary>
        /// The value element.
        /// </summary>
        public const string value = "value";
        /// <summary>
        /// The MeasurementTime element.
        /// </summary>
        public const string MeasurementTime = "MeasurementTime";
        /// <summary>
        /// The InputCommentString element.
        /// </summary>
        public const string InputCommentString = "InputCommentString";
        /// <summary>
        /// The CoordinateSystem element.
        /// </summary>
        public const string CoordinateSystem = "CoordinateSystem";
        /// <summary>
        /// The SurfaceVector element.
        /// </summary>
        public const string SurfaceVector = "SurfaceVector";
        /// <summary>
        /// The Origin element.
        /// </summary>
        public const string Origin = "Origin";
        /// <summary>
        /// The AngleVector element.
        /// </summary>
        public const string AngleVector = "AngleVector";
        /// <summary>
        /// The type element.
        /// </summary>
        public const string type = "type";
        /// <summary>
        /// The surface element.
        /// </summary>
        public const string surface = "surface";
        /// <summary>
        /// The angle element.
        /// </summary>
        public const string angle = "angle";

        // HoleFeatures
        /// <summary>
        /// The MaxDiameter element.
        /// </summary>
        public const string MaxDiameter = "MaxDiameter";
        /// <summary>
        /// The MinDiameter element.
        /// </summary>
        public const string MinDiameter = "MinDiameter";
        /// <summary>
        /// The StartAngle element.
        /// </summary>
        public const string StartAngle = "StartAngle";
        /// <summary>
        /// The EndAngle element.
        /// </summary>
        public const string EndAngle = "EndAngle";
        /// <summary>
        /// The StartAngle2 element.
        /// </summary>
        public const string StartAngle2 = "StartAngle2";
        /// <summary>
        /// The EndAngle2 element.
        /// </summary>
        public const string EndAngle2 = "EndAngle2";
        /// <summary>
        /// The Angle element.
        /// </summary>
        public const string Angle = "Angle";
        /// <summary>
        /// The Length element.
        /// </summary>
        public const string Length = "Length";
        /// <summary>
        /// The SmallLength element.
        /// </summary>
        public const string SmallLength = "SmallLength";

		#endregion
    }
}
