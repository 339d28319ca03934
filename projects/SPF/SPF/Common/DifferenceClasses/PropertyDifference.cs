/*
 * Leaf node of the difference tree holding one property's state, its property definition UID and
 * its old and new values, both kept in the Attributes store. The "Icon" attribute is always
 * "PropertyDef", and it reports no children.
 */
using System;

namespace SPF.Common.DifferenceClasses
{
	public class PropertyDifference : DifferenceBase
	{
		#region Constructors
			/// <summary>
			/// Leaves the new value null, for records that only carry one value.
			/// </summary>
			public PropertyDifference(DifferenceState pobjState, string pstrPropertyDefinitionUID, string pstrValue) : this(pobjState, pstrPropertyDefinitionUID, pstrValue, null)
			{

			}

			public PropertyDifference(DifferenceState pobjState, string pstrPropertyDefinitionUID, string pstrValue, string pstrNewValue)
			{
				State = pobjState;
				DefUID = pstrPropertyDefinitionUID;

				Attributes.SetAttribute("Value").Value = pstrValue;
				Attributes.SetAttribute("NewValue").Value = pstrNewValue;
				Attributes.SetAttribute("Icon").Value = "PropertyDef";
			}
		#endregion

		#region Public Properties
			public string PropertyDefinitionUID
			{	
				get { return DefUID; }
			}

			/// <summary>
			/// Reads the "Value" attribute written by the constructor and returns an empty string
			/// when that attribute is absent.
			/// </summary>
			public string Value
			{	
				get	
				{ 
					string strReturn = string.Empty;

					if(Attributes.Contains("Value"))
						strReturn = Convert.ToString(Attributes["Value"].Value);

					return strReturn;
				}	
			}
			
			public string NewValue
			{	
				get	
				{ 
					string strReturn = string.Empty;

					if(Attributes.Contains("NewValue"))
						strReturn = Convert.ToString(Attributes["NewValue"].Value); 

					return strReturn;
				}	
			}
		#endregion
			
		#region Overriden Properties
			/// <summary>
			/// Returns null together with SupportsChildren false, marking this as a leaf.
			/// </summary>
			public override SPF.SmartComponentModel.ISmartComponentCollection Children
			{
				get { return null;	}
			}

			public override bool SupportsChildren
			{
				get { return false;	}
			}
		#endregion

	}
}
