#region Namespaces

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using System.Windows.Media.Media3D;

#endregion

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    // Class for performing Target Chart mathamatics.
    public class SPCTargetChartMath : SPCMathBase
    {
        #region Private Members

        // Calculated coordinate info for the ChartData Collection.
        private int _outTol;

        //Coordinates fields
        private double _xCentroid;
        private double _yCentroid;
        private double _meanXTol;
        private double _meanYTol;
        private double _angle;
        private double _distance;

        #endregion

        #region Protected Members

        /// <summary>
        /// True when the target points do not all share the same tolerance pair.
        /// </summary>
        protected bool _weighted;
        protected List<SPCChartData> _datas;
        protected SPCTargetChartParameters _targetParams;
        protected List<SPCTargetData> _targetDataList = new List<SPCTargetData>();

        /// <summary>
        /// For plane;
        /// 0th is the 1st axis of this kind of Target chart; 
        /// 1th is the 2nd axis。
        /// </summary>
        protected string[] _valmap = new string[2];
        /// <summary>
        /// _valMult is the limit direction of the plane, 
        /// expands from its nominal value；
        /// -1 means that direction is less than 0.
        /// 1 means that direction is more than 0.
        /// </summary>
        protected int[] _valMult = new int[2];

        protected string IDS_TGT_ERR1 = DPApplication.GetAppResource("IDS_TGT_ERR1");
        protected string IDS_TGT_ERR2 = DPApplication.GetAppResource("IDS_TGT_ERR2");
        protected string IDS_TGT_ERR3 = DPApplication.GetAppResource("IDS_TGT_ERR3");
        protected string IDS_TGT_ERR4 = DPApplication.GetAppResource("IDS_TGT_ERR4");

        #endregion

        #region Constructor

        public SPCTargetChartMath(List<SPCChartData> datas, SPCTargetChartParameters targetParams) : base(datas != null && datas.Count != 0 ? datas[0]:null)
        {
            this._datas = datas;

            this._targetParams = targetParams;

            this._outTol = 0;

            this._xCentroid = this._yCentroid = 0.0;
            this._meanXTol = this._meanYTol = 0.0;
            this._angle = this._distance = 0.0;
            this._weighted = false;
        }
        #endregion

        #region Protected Method

        /// <summary>
        /// Resets all results and parses the plane. Returns false if there is no data or no plane
        /// can be determined. A subgroup size of 0 is forced to 1 so that later modulo and division
        /// work.
        /// </summary>
        protected bool Initial()
        {
            if (this._datas == null)
            {
                return false;
            }

            this._outTol = 0;

            this._xCentroid = this._yCentroid = 0.0;
            this._meanXTol = this._meanYTol = 0.0;
            this._angle = this._distance = 0.0;
            this._weighted = false;

            //initial X and Y plane information.
            if (!this.ParsePlane(_targetParams.RegReferencePlane.Value))
            {
                ExceptionHandler.ThrowException(IDS_TGT_ERR1, true);
                return false;
            }

            if (_targetParams.RegSubgroupSize.Value == 0)
            {
                _targetParams.RegSubgroupSize.Value = 1;
            }

            _targetDataList.Clear();

            return true;
        }

        /// <summary>
        /// According to the reference chart,
        /// parse the direction and of X, Y axis.
        /// </summary>
        /// <param name="planeString"></param>
        /// <returns></returns>
        protected bool ParsePlane(string planeString)
        {
            // Parses strings such as "X-Y". A '-' flips the sign of the next axis letter only.
            // Parsing stops after two axis letters.
            int sign = 1;
            int row = -1;
            for (int i = 0; i < 2; i++)
            {
                this._valMult[i] = 0;
                this._valmap[i] = "";
            }
            if (!string.IsNullOrEmpty(planeString))
            {
                for (int i = 0; i < planeString.Length && row < 1; i++)
                {
                    switch (planeString[i])
                    {
                        case '-':
                            sign = -1;
                            break;
                        case 'X':
                        case 'x':
                            row++;
                            this._valMult[row] = sign;
                            this._valmap[row] = "X";
                            sign = 1;
                            break;
                        case 'Y':
                        case 'y':
                            row++;
                            this._valMult[row] = sign;
                            this._valmap[row] = "Y";
                            sign = 1;
                            break;
                        case 'Z':
                        case 'z':
                            row++;
                            this._valMult[row] = sign;
                            this._valmap[row] = "Z";
                            sign = 1;
                            break;
                        default:
                            break;
                    }
                }
            }

            // If the string did not yield two distinct axes, the plane is derived from the feature
            // vector. This only happens when the vector lies along a single coordinate axis. Both
            // axes then take that vector's sign.
            if (row != 1 || _valmap[0] == _valmap[1])
            {
                //Get the direction of the plane according its plane vector.
                DBHandler.Vector3D vector3d = this._chartData.Variable.GetFeatureVector3D();
                if (vector3d == null || vector3d.IsZero())
                {
                    return false;
                }

                System.Windows.Media.Media3D.Vector3D vector = vector3d.Convert();
                vector.Normalize();

                // Checks whether the normalized component has magnitude 1, meaning the vector lies
                // along that axis. For example, (0, 0, -2) normalizes to Z = -1, which gives the
                // X/Y axes with multiplier -1.
                if (DPApplication.IsZero(Math.Abs(vector.X) - 1.0))
                {
                    this._valMult[0] = this._valMult[1] = vector.X>0.0 ? 1 : -1;
                    this._valmap[0] = "Y";//the 1st axis of this kind of Target chart. 
                    this._valmap[1] = "Z";//the 2nd axis
                }
                else if (DPApplication.IsZero(Math.Abs(vector.Y) - 1.0))
                {
                    this._valMult[0] = this._valMult[1] = vector.Y > 0.0 ? 1 : -1;
                    this._valmap[0] = "X";//the 1st axis of this kind of Target chart. 
                    this._valmap[1] = "Z";//the 2nd axis
                }
                else if (DPApplication.IsZero(Math.Abs(vector.Z) - 1.0))
                {
                    this._valMult[0] = this._valMult[1] = vector.Z > 0.0 ? 1 : -1;
                    this._valmap[0] = "X";//the 1st axis of this kind of Target chart. 
                    this._valmap[1] = "Y";//the 2nd axis
                }

            }

            // Fails when both axes are still equal, including when both are empty.
            return this._valmap[0] != this._valmap[1];
        }

        /// <summary>
        /// Drops points with no valid samples, then points with a zero tolerance, since Calculate
        /// divides by tolerance. Returns false if either step leaves the list empty.
        /// </summary>
        protected bool Filter()
        {
            if (this._targetDataList == null)
            {
                return false;
            }

            //If a variable value is null, its neighbor variable value is abandoned, 
            //too.
            //That means when compute SPCTargetData, 
            //its valid[0] and valid[1] must equal to the count number.
            for (int i = this._targetDataList.Count - 1; i >= 0; i--)
            {
                if (_targetDataList[i]._valid[0] == 0 ||
                    _targetDataList[i]._valid[1] == 0)
                {
                    _targetDataList.RemoveAt(i);
                }
            }
            if (_targetDataList.Count < 1)
            {
                ExceptionHandler.ThrowException(IDS_TGT_ERR2, true);
                return false;
            }

            for (int i = this._targetDataList.Count - 1; i >= 0; i--)
            {
                if (_targetDataList[i]._tolerance[0] == 0 ||
                    _targetDataList[i]._tolerance[1] == 0)
                {
                    _targetDataList.RemoveAt(i);
                }
            }
            if (_targetDataList.Count < 1)
            {
                ExceptionHandler.ThrowException(IDS_TGT_ERR3, true);
                return false;
            }

            return true;
        }

        // Calculate coordinate point information.
        protected void Calculate()
        {
            // Accumulates the out-of-tolerance count, the tolerance-normalized centroid and the
            // mean tolerances. The caller must ensure the list is non-empty and all tolerances are
            // non-zero.
            SPCTargetData spcTargetData = new SPCTargetData();

            for (int i = 0; i < this._targetDataList.Count; i++)
            {
                spcTargetData = this._targetDataList[i];
                
                if (this._targetParams.RegToleranceType.Value == TargetToleranceType.Rectangular)
                {
                    spcTargetData._inTol = this.RectInTol(spcTargetData._value[0], spcTargetData._value[1],
                        spcTargetData._tolerance[0], spcTargetData._tolerance[1]);
                }
                else
                {
                    spcTargetData._inTol = this.InTol(spcTargetData._value[0], spcTargetData._value[1],
                        spcTargetData._tolerance[0], spcTargetData._tolerance[1]);
                }

                if (!spcTargetData._inTol)
                {
                    this._outTol++;
                }

                //calculate the distance from Centroid to nominal value.

                this._xCentroid += spcTargetData._value[0] / spcTargetData._tolerance[0];
                this._yCentroid += spcTargetData._value[1] / spcTargetData._tolerance[1];
                this._meanXTol += spcTargetData._tolerance[0];
                this._meanYTol += spcTargetData._tolerance[1];

            }

            this._xCentroid /= this._targetDataList.Count;
            this._yCentroid /= this._targetDataList.Count;
            this._meanXTol /= this._targetDataList.Count;
            this._meanYTol /= this._targetDataList.Count;

            if (this._xCentroid == 0.0 && this._yCentroid == 0.0)
            {
                this._angle = 0.0;
                this._distance = 0.0;
                return;
            }

            // Angle in degrees, in the range [0, 360). For example, a centroid of (-1, -1) gives
            // -135, which is stored as 225.
            this._angle = Math.Atan2(this._yCentroid, this._xCentroid);
            this._angle = _angle * 180.0 / Math.PI;
            if (this._angle < 0.0)
            {
                this._angle += 360.0;
            }

            //the distance is relative to tolerance.
            //so we have to multiply meanXTol or meanYTol by xCentroid And yCentroid.
            this._distance = Math.Sqrt(this._meanXTol * this._xCentroid * this._meanXTol * this._xCentroid +
                this._meanYTol * this._yCentroid * this._meanYTol * this._yCentroid);
        }

        //------------------------------------------------------------------
        // Sort data by chart type.
        protected void SortData(SPCChartData data)
        {
            data.SortDataObj.Set(data.ValidMeasuredTDList, data.Count, false);
        }

        #endregion

        #region Private Method

        // Determine if the point is inside of a rectangular tolerance zone, 
        // using the given deviation magnitudes and tolerances.
        protected bool RectInTol(double delx, double dely, double xrad, double yrad)
        {
            // Strict comparison: a point exactly on the boundary counts as out of tolerance.
            if (Math.Abs(delx) < xrad && Math.Abs(dely) < yrad)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine if point (delx, dely) is inside of a symmetrical, elliptical tolerance zone, 
        /// using specified magnitude and tolerance radius values.
        /// </summary>
        /// <param name="delx"></param>
        /// <param name="dely"></param>
        /// <param name="xrad"></param>
        /// <param name="yrad"></param>
        /// <returns></returns>
        protected bool InTol(double delx, double dely, double xrad, double yrad)
        {
            // The origin is always in tolerance. This also avoids Atan2(0, 0).
            if (delx == 0.0 && dely == 0.0)
            {
                return true;
            }
            // whether the point in the ellipse.
            double theta = Math.Atan2(xrad * dely, yrad * delx);
            double x = xrad * Math.Cos(theta);
            double y = yrad * Math.Sin(theta);
            if (Math.Sqrt(delx * delx + dely * dely) < Math.Sqrt(x * x + y * y))
            {
                return true;
            }
            return false;
        }
        #endregion

          #region Public Properties

        public SPCTargetChartParameters TargetParams
        {
            get { return _targetParams; }
            set { _targetParams = value; }
        }

        public List<SPCTargetData> TargetDataList
        {
            get { return _targetDataList; }
        }

        public double YCentroid
        {
            get { return this._yCentroid; }
        }

        public double XCentroid
        {
            get { return this._xCentroid; }
        }

        public double MeanXTol
        {
            get
            {
                return this._meanXTol;
            }
        }

        public double MeanYTol
        {
            get
            {
                return this._meanYTol;
            }
        }

        public bool Weighted
        {
            get { return _weighted; }
        }

        public int[] ValMult
        {
            get { return this._valMult; }
        }

        public string[] ValMap
        {
            get { return this._valmap; }
        }

        public double Distance
        {
            get { return this._distance; }
        }

        public double Angle
        {
            get { return this._angle; }
        }

        public int OutTol
        {
            get { return this._outTol; }
        }
        #endregion
    }
}
