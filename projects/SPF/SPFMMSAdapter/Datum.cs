/*
 * Wraps a datum object so callers can reach the object itself, its UID and its RENVATECDatumUID
 * value from the IMMSDatum interface, the last as an empty string when that property is absent.
 */
using SPF.Client.Schema.Interface;

namespace SPFMMSAdapter
{
    public class Datum
    {
        IObject _datum = null;
        public Datum(IObject datum)
        {
            _datum = datum;
        }

        public IObject DatumObject
        {
            get { return _datum; }
        }

        public string UID
        {
            get
            {
                return _datum.UID;
            }
        }

        public string DatumUID
        {
            get
            {
                if (_datum.Interfaces["IMMSDatum"].Properties["RENVATECDatumUID"] != null)
                    return _datum.Interfaces["IMMSDatum"].Properties["RENVATECDatumUID"].ToDisplayString();
                return string.Empty;
            }
        }
    }
}
