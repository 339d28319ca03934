/*
 * Plain holder for a part's name, timestamp, serial number, status and optional theoretical-part
 * ID.
 */
using System;

namespace DataServerCommon.DataContracts
{
    public class DBPartInfo
    {
        public string NAME { get; set; }
        public DateTime DATE_TIME { get; set; }
        public string SERIAL_NUMBER { get; set; }
        public string STATUS { get; set; }
        public Int64? THEORETICAL_PARTS_ID { get; set; }
    }
}
