/*
 * Holds one point of a target chart in two-element arrays, with index 0 for the first axis and
 * index 1 for the second. The arrays hold the deviation, nominal, tolerance and valid flag. A
 * label and an in-tolerance flag sit beside them.
 */
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region *****************    Target data structure    *****************
    public class SPCTargetData
    {
        public string _label;
        public bool _inTol;
        public double[] _value = new double[2];
        public double[] _nominal = new double[2];
        public double[] _tolerance = new double[2];
        public int[] _valid = new int[2];

        public SPCTargetData()
        {
        }

        /// <summary>
        /// The source must not be null. The copy fills this object's own arrays element by element,
        /// so it shares no array with the source; a null label stays null.
        /// </summary>
        public SPCTargetData (SPCTargetData data)
        {
            if (data._label == null)
                _label = null;
            else
                _label = new string(data._label.ToCharArray());
            _inTol = data._inTol;
            _value[0] = data._value[0];
            _value[1] = data._value[1];
            _nominal[0] = data._nominal[0];
            _nominal[1] = data._nominal[1];
            _tolerance[0] = data._tolerance[0];
            _tolerance[1] = data._tolerance[1];
            _valid[0] = data._valid[0];
            _valid[1] = data._valid[1];
        }
    }
    #endregion

}
