/*
 * Plain holder for one attribute's name, type and value, all strings.
 */
using System;

namespace DataServerCommon.DataContracts
{
    public class DBAttribute
    {
        public String ATTRIBUTE_NAME { get; set; }
        public String ATTRIBUTE_TYPE { get; set; }
        public String ATTRIBUTE_VALUE { get; set; }
    }
}
