/*
 * Attribute that tags a property or class with an XPath string, which ConfigurationBase uses to
 * map settings to XML nodes. The static helpers read that string back from a PropertyInfo or a
 * Type, returning true and the XPath when exactly one attribute is found, or false and an empty
 * string otherwise.
 */
using System;
using System.Reflection;

namespace System.Configuration
{
	public class ConfigurationAttribute : Attribute
	{
		private string mstrConfigAttribute;

		// Constructors =============================================================
		public ConfigurationAttribute(string pstrConfigAttribute)
		{
			mstrConfigAttribute = "";
			mstrConfigAttribute = pstrConfigAttribute;
		}

		public virtual string ConfigAttribute
		{
			get
			{
				return mstrConfigAttribute;
			}
		}

		// Properties ===============================================================
		protected string ConfigAttributeValue
		{
			get
			{
				return mstrConfigAttribute;
			}
			set
			{
				mstrConfigAttribute = value;
			}
		}

		// Shared Methods ===========================================================
		public static bool HasConfigurationAttribute(PropertyInfo pobjProperty, ref string rstrXPath)
		{
			object[] objAttributes;

			// Passing true for inherit means an attribute declared on a base class or an
			// overridden base property also counts.
			objAttributes = pobjProperty.GetCustomAttributes(typeof(ConfigurationAttribute), true);

			// With no attribute the ref string is reset to "", so callers can test for an empty
			// XPath instead of the return value.
			if (objAttributes.Length == 1)
			{
				rstrXPath = ((ConfigurationAttribute)objAttributes[0]).ConfigAttribute;
				return true;
			}
			else
			{
				rstrXPath = "";
				return false;
			}
		}

		/// <summary>
		/// The class-level form supplies the element name for list items and the root element name
		/// when saving.
		/// </summary>
		public static bool HasConfigurationAttribute(Type pobjClass, ref string rstrXPath)
		{
			object[] objAttributes;

			objAttributes = pobjClass.GetCustomAttributes(typeof(ConfigurationAttribute), true);

			if (objAttributes.Length == 1)
			{
				rstrXPath = ((ConfigurationAttribute)objAttributes[0]).ConfigAttribute;
				return true;
			}
			else
			{
				rstrXPath = "";
				return false;
			}
		}
	}
}
