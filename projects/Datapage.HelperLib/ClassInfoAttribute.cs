/*
 * Class-only attribute that stores the constructor's string array as a new list; a null array
 * throws.
 */
using System;
using System.Collections.Generic;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ClassInfoAttribute:Attribute
    {
        public ClassInfoAttribute(string[] values)
        {
            this.DispAttribute = new List<string>(values);
        }
        public List<string> DispAttribute { get; set; } 
    }
}
