/*
 * Holds the labels a chart coordinate system draws (column texts above the plot, X-axis labels,
 * and left and right Y-axis labels) plus their rotation angles, and writes them to or reads them
 * from a DPSerializerNode. Callers fill the four lists through the properties, which hand out the
 * lists held here, and query the longest label text. A compelled angle set through
 * CompelRotateAngel takes precedence in each angle getter until it is reset to NaN.
 */
using System;
using System.Collections.Generic;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    public class CoordinateInfo : ISerializableObject
    {
        /// <summary>
        /// The four lists are readonly and returned directly by the properties, so they are filled
        /// and emptied in place rather than replaced.
        /// </summary>
        private readonly List<SPCLabel> _upColumnTextList = new List<SPCLabel>();
        private readonly List<SPCLabel> _xAxisLabelList = new List<SPCLabel>();
        private readonly List<SPCLabel> _yAxisLabelList_Left = new List<SPCLabel>();
        private readonly List<SPCLabel> _yAxisLabelList_Right = new List<SPCLabel>();

        private Double _xAxisLabelAngle;

        private Double _yAxisLabelAngle;

        /// <summary>
        /// NaN means no override; any other value is returned by the matching angle getter instead
        /// of the plain angle.
        /// </summary>
        private Double _xCompelledRotateAngle = Double.NaN;
        private Double _yCompelledRotateAngle = Double.NaN;

        public CoordinateInfo()
        {
            IsMovingXCoordinatesAround = false;
        }

        /// <summary>
        /// Empties the label lists only; the angles and IsMovingXCoordinatesAround keep their
        /// values.
        /// </summary>
        public void Clear()
        {
            _upColumnTextList.Clear();
            _xAxisLabelList.Clear();
            _yAxisLabelList_Left.Clear();
            _yAxisLabelList_Right.Clear();
        }

        public Int32 GetMaxXLabelLength()
        {
            return GetMaxLength(_xAxisLabelList);
        }

        public Int32 GetMaxColumnTextLength()
        {
            return GetMaxLength(_upColumnTextList);
        }

        /// <summary>
        /// Passing null for an axis stores NaN, which removes that axis's override. Example: with
        /// XAxisLabelAngle set to 30, CompelRotateAngel(90, null) makes the X getter return 90
        /// while the Y getter returns its own stored angle.
        /// </summary>
        public void CompelRotateAngel(Double? xAngle, Double? yAngle)
        {
            _xCompelledRotateAngle = xAngle ?? Double.NaN;
            _yCompelledRotateAngle = yAngle ?? Double.NaN;
        }

        private Int32 GetMaxLength(IEnumerable<SPCLabel> lableList)
        {
            // Labels with null Text are skipped and an empty list yields 0; for texts "ab", null
            // and "abcd" the result is 4.
            var maxLength = 0;
            foreach (var label in lableList)
            {
                if (label.Text == null)
                {
                    continue;
                }
                maxLength = Math.Max(label.Text.Length, maxLength);
            }
            return maxLength;
        }

        #region Properties

        public Double XAxisLabelAngle
        {
            get
            {
                // The compelled angle wins whenever it is not NaN; the setter only changes the
                // plain angle, so assigning XAxisLabelAngle has no visible effect while an
                // override is active.
                if (!Double.IsNaN(_xCompelledRotateAngle))
                {
                    return _xCompelledRotateAngle;
                }

                return _xAxisLabelAngle;
            }
            set { _xAxisLabelAngle = value; }
        }

        public Double YAxisLabelAngle
        {
            get
            {
                // Same precedence as the X angle, using the Y override.
                if (!Double.IsNaN(_yCompelledRotateAngle))
                {
                    return _yCompelledRotateAngle;
                }

                return _yAxisLabelAngle;
            }
            set { _yAxisLabelAngle = value; }
        }

        public List<SPCLabel> UpColumnTextList { get { return _upColumnTextList; } }

        public List<SPCLabel> XAxisLabelList { get { return _xAxisLabelList; } }

        public List<SPCLabel> YAxisLabelList_Left { get { return _yAxisLabelList_Left; } }

        public List<SPCLabel> YAxisLabelList_Right { get { return _yAxisLabelList_Right; } }

        public Boolean IsMovingXCoordinatesAround { get; set; }

        #endregion

        #region ISerializableObject Members

        /// <summary>
        /// Gets or sets the unique object id
        /// </summary>
        public String ObjectID { get; set; }

        public void Save(DPSerializerNode serializerNode)
        {
            // Save the angles
            serializerNode.SaveData_Double("XAxisLabelAngle", XAxisLabelAngle, Double.NaN);
            serializerNode.SaveData_Double("YAxisLabelAngle", YAxisLabelAngle, Double.NaN);
            serializerNode.SaveData_Boolean("IsMovingXCoordinatesAround", IsMovingXCoordinatesAround, false);
            // The angle entries above go through the getters, so they hold the compelled values
            // when an override is set; the override fields are written separately so Load can
            // restore them.
            serializerNode.SaveData_Double("_xCompelledRotateAngle", _xCompelledRotateAngle, Double.NaN);
            serializerNode.SaveData_Double("_yCompelledRotateAngle", _yCompelledRotateAngle, Double.NaN);

            // Each list goes into its own child node, named to match the lookups in Load, and each
            // child node is disposed once its labels are saved.
            using (var upperTextNode = serializerNode.CreateSubSerializeNode("XColumnText"))
            {
                foreach (var spcLabel in _upColumnTextList)
                {
                    upperTextNode.Save(spcLabel);
                }
            }

            using (var xAxisLablesNode = serializerNode.CreateSubSerializeNode("XAxisLabels"))
            {
                foreach (var spcLabel in _xAxisLabelList)
                {
                    xAxisLablesNode.Save(spcLabel);
                }
            }

            using (var yAxisLablesNode = serializerNode.CreateSubSerializeNode("YAxisLabels"))
            {
                foreach (var spcLabel in _yAxisLabelList_Left)
                {
                    yAxisLablesNode.Save(spcLabel);
                }
            }

            // Left Y labels use the node name YAxisLabels and right ones YAxisLabels_Right; Load
            // matches on these exact names.
            using (var yAxisLablesNode = serializerNode.CreateSubSerializeNode("YAxisLabels_Right"))
            {
                foreach (var spcLabel in _yAxisLabelList_Right)
                {
                    yAxisLablesNode.Save(spcLabel);
                }
            }
        }

        public void Load(DPSerializerNode serializerNode)
        {
            // Clearing first keeps a repeated Load from appending to labels already present.
            Clear();

            XAxisLabelAngle = serializerNode.LoadData_Double("XAxisLabelAngle", Double.NaN);
            YAxisLabelAngle = serializerNode.LoadData_Double("YAxisLabelAngle", Double.NaN);
            IsMovingXCoordinatesAround = serializerNode.LoadData_Boolean("IsMovingXCoordinatesAround", false);
            // The override fields are read after the angle setters, so afterwards the getters
            // report the restored override when one was saved.
            _xCompelledRotateAngle = serializerNode.LoadData_Double("_xCompelledRotateAngle", Double.NaN);
            _yCompelledRotateAngle = serializerNode.LoadData_Double("_yCompelledRotateAngle", Double.NaN);

            // Loading the upper column text
            var upperTextNode = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "XColumnText");
            // A missing child node leaves that list empty, and child entries whose loaded object
            // is not an SPCLabel are skipped.
            if (upperTextNode != null)
            {
                foreach (var loader in upperTextNode.SubSerializerNodes)
                {
                    var loadData = loader.Load();
                    var spclabel = loadData as SPCLabel;
                    if (spclabel != null)
                    {
                        _upColumnTextList.Add(spclabel);
                    }
                }
            }

            var xAxisLabelNode = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "XAxisLabels");
            if (xAxisLabelNode != null)
            {
                foreach (var loader in xAxisLabelNode.SubSerializerNodes)
                {
                    var loadData = loader.Load();
                    var spclabel = loadData as SPCLabel;
                    if (spclabel != null)
                    {
                        _xAxisLabelList.Add(spclabel);
                    }
                }
            }

            var yAxisLabelNode = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "YAxisLabels");
            if (yAxisLabelNode != null)
            {
                foreach (var loader in yAxisLabelNode.SubSerializerNodes)
                {
                    var loadData = loader.Load();
                    var spclabel = loadData as SPCLabel;
                    if (spclabel != null)
                    {
                        _yAxisLabelList_Left.Add(spclabel);
                    }
                }
            }

            var yAxisLabelNode_Right = serializerNode.SubSerializerNodes.Find(p => p.NodeName == "YAxisLabels_Right");
            if (yAxisLabelNode_Right != null)
            {
                foreach (var loader in yAxisLabelNode_Right.SubSerializerNodes)
                {
                    var loadData = loader.Load();
                    var spclabel = loadData as SPCLabel;
                    if (spclabel != null)
                    {
                        _yAxisLabelList_Right.Add(spclabel);
                    }
                }
            }
        }

        #endregion
    }
}
