using System;
using System.Linq;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;

namespace Helpers
{
    /// <summary>
    /// One field on a form: holds the value the user entered in NewValue and turns it into query
    /// criteria by control type.
    /// </summary>
    public class SPFDisplayItem
    {
        #region private members
        private SPF.Client.Administration.SPFSession _spfSession = null;
        private SPF.Client.Schema.Model.StructuredObject _spfDisplayItem = null;
        private SPF.Client.Schema.Interface.ISPFSectionDisplayItem _sectionDisplayItem = null;
        private SPF.Client.Schema.Collection.ObjectDictionary mobjRelatedItems = null;
        #endregion

        #region public constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SPFDisplayItem"/> class.
        /// </summary>
        /// <param name="displayItem">Display Item.</param>
        public SPFDisplayItem(SPF.Client.Schema.Model.StructuredObject displayItem)
        {
            // The section display item interface is read from the node as given, before any "Rel"
            // node is swapped for its child.
            _sectionDisplayItem = displayItem.IObject.Interfaces["ISPFSectionDisplayItem"] as SPF.Client.Schema.Interface.ISPFSectionDisplayItem;
            // A "Rel" node is replaced by its first child, so every other member reads the display
            // item itself.
            if (displayItem.IObject.ClassDefinitionUID == "Rel")
                _spfDisplayItem = displayItem.Children[0] as SPF.Client.Schema.Model.StructuredObject;
            else
                _spfDisplayItem = displayItem;
            _spfSession = _spfDisplayItem.SPFSession;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Returns the interface containing all the properties in the display item.
        /// </summary>
        public SPF.Client.Schema.Interface.ISPFDisplayItem ISPFDisplayItem
        {
            get
            {
                return _spfDisplayItem?.IObject.Interfaces["ISPFDisplayItem"] as SPF.Client.Schema.Interface.ISPFDisplayItem;
            }
        }

        /// <summary>
        /// Returns the type of the displayItem ( property, relationship, interface, classification).
        /// </summary>
        public string ControlType
        {
            get
            {
                // This class definition UID is the value that SetQueryItems switches on, for
                // example "RELDEF" or "INTERFACEDEF".
                return ISPFDisplayItem?.DynScopedByClassDefUID;
            }
        }

        /// <summary>
        /// Returns the SPF Specific Type of the displayItem
        /// </summary>
        public string SPFDisplayItemType
        {
            get
            {
                return ISPFDisplayItem?.SPFDisplayItemType;
            }
        }

        /// <summary>
        /// Returns the GUIDisplayAs 
        /// </summary>
        public string GUIDisplayAs
        {
            get
            {
                // With internal names turned on, the label shows the internal name in place of the
                // display name.
                if (_spfDisplayItem.SPFSession.DisplayInternalNames)
                    return ISPFDisplayItem?.IObject.InternalName;
                else
                    return ISPFDisplayItem?.IObject.GUIDisplayAs;
            }
        }

        /// <summary>
        /// Returns the Underlying schema item associated with displayItem.
        /// </summary>
        public SPF.Client.Schema.Model.StructuredObject SchemaItem
        {
            // The first child of the display item holds the schema item: a RelDef, an interface or
            // a property definition.
            get
            {
                return _spfDisplayItem.Children[0] as SPF.Client.Schema.Model.StructuredObject;
            }

        }

        /// <summary>
        /// Returns the direction of relDef.
        /// </summary>
        public string RelDefDirection
        {
            get
            {
                // Gives an empty string for anything that is not a RelDef, but null when the
                // RelDef interface or property is missing.
                if (SchemaItem != null && SchemaItem.IObject.ClassDefinitionUID == "RelDef")
                {
                    return ISPFSectionDisplayItem.IObject.Interfaces["ISPFDisplayItemRelDef"]?.Properties["SPFRelDefDirection"]?.ToDisplayString();
                }
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// Returns a set of related items of the displayItem.
        /// </summary>
        public IObjectDictionary RelatedItems
        {
            get
            {
                // Stays null when the schema item has no children. It is built once, so later
                // changes to the children are not seen.
                if (mobjRelatedItems == null && SchemaItem != null && SchemaItem.Children.Count > 0)
                {
                    mobjRelatedItems = new SPF.Client.Schema.Collection.ObjectDictionary(ref _spfSession);
                    foreach (SPF.Client.Schema.Model.StructuredObject relatedItem in SchemaItem.Children)
                    {
                        mobjRelatedItems.Add(relatedItem.IObject);
                    }

                }
                return mobjRelatedItems;
            }
        }

        /// <summary>
        /// Returns the ISPFSectionDisplayItem interface.
        /// </summary>
        public SPF.Client.Schema.Interface.ISPFSectionDisplayItem ISPFSectionDisplayItem
        {
            get
            {
                return _sectionDisplayItem;
            }
        }

        /// <summary>
        /// Returns the boolean value indicating if displayItem is readOnly.
        /// </summary>
        public bool ReadOnlyIndicator
        {
            get
            {
                return ISPFSectionDisplayItem.SPFReadOnlyInd;
            }
        }

        /// <summary>
        /// Returns the boolean value indicating if displayItem is Mandatory.
        /// </summary>
        public bool MandatoryIndicator
        {
            get
            {
                return ISPFSectionDisplayItem.SPFMandatoryInd;
            }
        }

        /// <summary>
        /// Sets & gets the new value of displayItem.
        /// </summary>
        public String NewValue
        {
            // Set by the user interface; SetQueryItems reads it and leaves it as typed.
            get;
            set;
        }
        #endregion

        #region interal methods
        /// <summary>
        /// Adds the criteria for this item to pobjQueryRequest. An empty value, or the value
        /// "FALTA", adds nothing, except on an interface row.
        /// </summary>
        internal void SetQueryItems(SPF.Client.Schema.Interface.IObject pobjContextItem, SPF.Client.Schema.Collection.IObjectDictionary pcolContainer, SPF.Client.Administration.QueryRequest pobjQueryRequest, int pintComplexLevel)
        {
            SPF.Client.Schema.Interface.IObject interfaceDefObject;

            switch (ControlType)
            {
                case "RELDEF":
                    // "FALTA" is handled the same as an empty value, so no criterion is added.
                    if (!string.IsNullOrEmpty(NewValue) && NewValue != "FALTA")
                    {
                        //Apply criteria to the related item (which is RelatedItemProperty for a reverse RelDef, or a member of the Values collection for a forward RelDef
                        //Do not apply any criteria to actually display the RelDef node. (i.e. Apply criteria to the grandchild, not the child, since the child represents the node SPFDataModelItem in ISPFSectionDisplayItem_RelDef
                        if (!string.IsNullOrWhiteSpace(ISPFDisplayItem.DynRelatedItemPropertyDefUID))
                        {
                            string strSearchCriteria = ISPFDisplayItem.DynRelatedItemPropertyDefUID; //unique key of the property
                            // Throws on the next line if the schema item is missing or its class
                            // has no IRelDef.
                            SPF.Client.Schema.Interface.IRelDef myRelDef = SchemaItem?.IObject.GetClass().Interfaces["IRelDef"] as SPF.Client.Schema.Interface.IRelDef;
                            // True adds "+" as the direction and anything else adds "-". The
                            // related property is matched against the typed value.
                            if (ISPFDisplayItem.DynRelDirection == true)
                            {
                                pobjQueryRequest.AddQueryRelDef(myRelDef.IObject.UID, "+", strSearchCriteria, NewValue, pintComplexLevel);
                            }
                            else
                            {
                                pobjQueryRequest.AddQueryRelDef(myRelDef.IObject.UID, "-", strSearchCriteria, NewValue, pintComplexLevel);
                            }
                        }
                        else
                        {
                            // With no related property, the related object itself must be found
                            // and is matched on OBID.
                            SPF.Client.Schema.Interface.IObject objRelated = OnGetRelatedItemForRelDItem();
                            if (objRelated == null)
                                throw new SPF.Client.SPFException(6138); //The field was not completed
                            else
                            {
                                // An edge definition is read from the second child and is always
                                // queried in the "+" direction.
                                if (ISPFDisplayItem.SPFDisplayItemType == "e1EdgeDef") 
                                {
                                    SPF.Client.Schema.Interface.IEdgeDef myEdgeDef = ((StructuredObject)_spfDisplayItem.Children[1]).IObject.GetClass().Interfaces["IEdgeDef"] as SPF.Client.Schema.Interface.IEdgeDef;
                                    pobjQueryRequest.AddQueryRelDef(myEdgeDef.IObject.UID, "+", "OBID", objRelated.OBID, pintComplexLevel); //unique key of the object
                                }
                                else
                                {
                                    // Original processing has been retained for non-edgedefs to ensure that nothing gets broken by preventing 
                                    // apply criteria onto the node. This may need to change in future.
                                    SPF.Client.Schema.Interface.IRelDef myRelDef = ((StructuredObject)_spfDisplayItem.Children[0]).IObject.GetClass().Interfaces["IRelDef"] as SPF.Client.Schema.Interface.IRelDef;                                
                                    if (ISPFDisplayItem.DynRelDirection == true)
                                    {
                                        pobjQueryRequest.AddQueryRelDef(myRelDef.IObject.UID, "+", "OBID", objRelated.OBID, pintComplexLevel); //unique key of the object
                                    }
                                    else
                                    {
                                        pobjQueryRequest.AddQueryRelDef(myRelDef.IObject.UID, "-", "OBID", objRelated.OBID, pintComplexLevel); //unique key of the object
                                    }
                                }
                            }
                        }
                    }
                    break;
                // An empty NewValue adds no query on the interface, so the query fetches all the objects.
                case "INTERFACEDEF":
                    // Read before the check, so an item with no children throws even when no value
                    // was entered.
                    interfaceDefObject = ((SPF.Client.Schema.Model.StructuredObject)_spfDisplayItem.Children[0]).IObject;
                    // Only "TRUE", in any case, adds the interface; anything else leaves the query
                    // unfiltered by this interface.
                    if (NewValue != null && NewValue.ToUpper() == "TRUE")
                    {
                        pobjQueryRequest.AddQueryInterface(interfaceDefObject.UID);
                    }
                    break;
                case "UOMLISTTYPE":
                    if (!string.IsNullOrEmpty(NewValue) && NewValue != "FALTA")
                    {
                        if (NewValue.StartsWith(" ")) // leading space, bad
                        {
                            // the first space after the value is trimmed off in XMLDotNet for display on a screen. A leading space therefore means the user has copied and pasted the value
                            throw new SPF.Client.SPFException(6923, new String[] { ISPFDisplayItem.IObject.GUIDisplayAs }); //'{0}' has a value incompatible with the values allowed for this search item.
                        }

                        // The UOM case differs from the default only in rejecting a leading space
                        // before the conversion.
                        SPF.Client.Schema.Interface.IObject propertyDefObject = ((SPF.Client.Schema.Model.StructuredObject)_spfDisplayItem.Children[0]).IObject;
                        // NewValue keeps the typed text, so calling SetQueryItems again converts
                        // the same text.
                        string strInvariantValue = ConvertValueToInvariantFormat(NewValue, ISPFDisplayItem.DynScopedByClassDefUID, propertyDefObject);
                        pobjQueryRequest.AddQueryProperty(propertyDefObject.UID, strInvariantValue, "", pintComplexLevel);
                    }
                    break;
                default:
                    if (!string.IsNullOrEmpty(NewValue) && NewValue != "FALTA")
                    {
                        SPF.Client.Schema.Interface.IObject propertyDefObject = ((SPF.Client.Schema.Model.StructuredObject)_spfDisplayItem.Children[0]).IObject;
                        string strInvariantValue = ConvertValueToInvariantFormat(NewValue, ISPFDisplayItem.DynScopedByClassDefUID, propertyDefObject);
                        pobjQueryRequest.AddQueryProperty(propertyDefObject.UID, strInvariantValue, "", pintComplexLevel);
                    }
                    break;
            }

        }

        #endregion internal methods

        #region private methods
        /// <summary>
        /// Looks for the related object in this order: the data model children when read only, then
        /// the typed OBID, then DynValue in this container, then DynValue in the client schema.
        /// </summary>
        private SPF.Client.Schema.Interface.IObject OnGetRelatedItemForRelDItem()
        {
            SPF.Client.Schema.Interface.IObject pobjRelatedItem = null;

            //if the users picks from dropdown dont go to database
            if (this.ReadOnlyIndicator)
            {
                SPF.Client.Schema.Model.StructuredObject siObjectDef_DMObject = (SPF.Client.Schema.Model.StructuredObject)_spfDisplayItem.Children[0];  //ObjDef(ISPFGetDataModelSI) object
                if (siObjectDef_DMObject != null)
                {

                    //-------Datamodel structure for the relDef-------displayItem.children(0)
                    //RelDef
                    //and one of the following as the children
                    //    |IObject
                    //    |IPropertyDef
                    //    |Values
                    //        |IObject

                    foreach (SPF.Client.Schema.Model.StructuredObject dataModelItem in siObjectDef_DMObject.Children)
                    {
                        SPF.Client.Schema.Interface.IObject dmIObject = dataModelItem.IObject;
                        // A match on OBID, Name or UID all count; the loop does not stop, so the
                        // last matching child wins.
                        if (dmIObject.OBID == ISPFDisplayItem.DynValue)
                        {
                            pobjRelatedItem = dmIObject;
                        }
                        else if (dmIObject.Name == ISPFDisplayItem.DynValue)
                        {
                            pobjRelatedItem = dmIObject;
                        }
                        else if (dmIObject.UID == ISPFDisplayItem.DynValue)
                        {
                            pobjRelatedItem = dmIObject;
                        }
                    }
                }
            }
            // end of ReadOnlyIndicator

            if (pobjRelatedItem == null)
            {
                // following phases user may type as a text. try to fetch the value from the container and sessoin schema
                pobjRelatedItem = _spfDisplayItem.Container.ItemByObid(this.NewValue);   //lookup based on user's typed value

                if (pobjRelatedItem == null)
                {
                    // Falls back to the item's stored DynValue when the typed text is not an OBID
                    // in the container.
                    pobjRelatedItem = _spfDisplayItem.Container.ItemByObid(this.ISPFDisplayItem.DynValue);
                    if (pobjRelatedItem == null)
                    {
                        pobjRelatedItem = _spfSession.ClientSchema.Container.ItemByObid(this.ISPFDisplayItem.DynValue);
                    }
                }
            }

            // Null here makes the caller throw error 6138.
            return pobjRelatedItem;
        }

        /// <summary>
        /// Converts the string value to invariant format 
        /// </summary>
        /// <param name="pstrValue">Value to evaluate</param>
        /// <param name="pstrScopedBy">Data type of Value</param>
        /// <param name="pobjPropertyDef">Property Definition that will be updated</param>
        /// <returns>Invariant format string for the value</returns>
        private string ConvertValueToInvariantFormat(string pstrValue, string pstrScopedBy, SPF.Client.Schema.Interface.IObject pobjPropertyDef)
        {

            // Null and empty values skip conversion and come back as they are.
            if (pstrValue != null && (!String.IsNullOrEmpty(pstrValue)))
            {
                string strQueryCriteria = "";
                string strValue = "";
                int intTest;

                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 1 - Calling ConvertValueToInvariantFormat with value " + pstrValue + " with ScopedBy " + pstrScopedBy);
                // Throws if pstrScopedBy is null.
                switch ((pstrScopedBy).ToUpper())
                {
                    case "INTEGER":
                    case "INTTYPE":

                        intTest = 0;
                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 2 - Calling  NumberFormat.SplitQueryCriteria with value " + pstrValue);
                        SPF.NumberFormat.SplitQueryCriteria(pstrValue, ref strQueryCriteria, ref strValue);
                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 3 - values returned from NumberFormat.SplitQueryCriteria: Query Criteria = " + strQueryCriteria + " Value = " + strValue);

                        // If NumberFormat.SplitQueryCriteria was unable to parsethe query Criteria or Value from pstrvalue there was a problem with the format of pstrValue. eg "123.45Hello"

                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 4 - Attempting to parse value " + strValue);

                        // The value must fit in an int; a value too large for Int32, or with a
                        // fraction, fails with error 6987.
                        if (int.TryParse(strValue, SPF.NumberFormat.NumberStyles, SPF.NumberFormat.CurrentCulture_NumberFormat, out intTest))
                        {
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 5 - Successfully parsed value " + strValue);

                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 6 - Calling NumberFormat.ValidateNumberGrouping with value " + strValue);

                            // Rejects text whose thousands separators do not fit the current
                            // culture's grouping.
                            bool blnValidatedNumberGrouping = SPF.NumberFormat.ValidateNumberGrouping(intTest, strValue, SPF.NumberFormat.CurrentCulture_NumberFormat);

                            // If NumberFormat.ValidateNumberGrouping wasn't successful (most likely due to the numeric format not matching the client side culture for thousands separators) this value is excaped
                            if (!blnValidatedNumberGrouping)
                            {
                                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 - NumberFormat.ValidateNumberGrouping unable to validate number grouping on value " + strValue);
                                throw new SPF.Client.SPFException(6987, new String[] { ISPFDisplayItem.IObject.GUIDisplayAs }); //'{0}' has a value incompatible with the values allowed for this search item.
                            }

                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 -  NumberFormat.ValidateNumberGrouping successfully validated the number grouping for value " + strValue);
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 8 -  Calling  NumberFormat.ToInvariantCulture_NumberFormat to convert value " + strValue + " to invariant format");

                            //Format properly.  
                            // The SPF server should be expecting values to be in the invariant culture. Therefore we need to convert the culture specific value on the client config to its equelant invariant culture value.If this is not done the value will be interpretated incorrectly by the SPF server.
                            // e.g. The client config of 22,000 will be intrepretated by the server as 22000. 22,000 not be interpretated by the server, because it is expecting the standard US/invariant formatting for 22,000 which would 22000.
                            // To get around this issue the client specific culture value for 22,000 is converted to 22000

                            String retString = strQueryCriteria + SPF.NumberFormat.ToInvariantCulture_NumberFormat(strValue, pstrScopedBy, true);

                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 9 -  Return value after being converted to invariant format = " + retString);

                            return retString;
                        }
                        else
                        {
                            throw new SPF.Client.SPFException(6987, new String[] { ISPFDisplayItem.IObject.GUIDisplayAs }); //'{0}' has a value incompatible with the values allowed for this search item.
                        }


                    case "DOUBLE":
                    case "DOUBLETYPE":
                    case "UOMLISTTYPE":

                        strQueryCriteria = "";
                        strValue = "";

                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 2 - Calling  NumberFormat.SplitQueryCriteria with value " + pstrValue);
                        SPF.NumberFormat.SplitQueryCriteria(pstrValue, ref strQueryCriteria, ref strValue);
                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 3a - values returned from NumberFormat.SplitQueryCriteria: Query Criteria = " + strQueryCriteria + " Value = " + strValue);

                        double dblTest = 0.0;
                        // Without a UOM these stay equal to strValue, so the checks below parse
                        // the whole value.
                        string strNumberPart = strValue;    //if UOMListType is set, the Number part of the value is stored in this string
                        string strUnparsedNumber = strValue;   //the part of the value that has not yet been parsed on exit from NumberFormat.SplitUoM. if UoMListType didn't exist it stays the way it was on entry to NumberFormat.SplitUoM
                        string strUoMPart = "";   //if UOMListType is set, the UoM part of the value is stored in this string

                        if ((pstrScopedBy).ToUpper() == "UOMLISTTYPE")
                        {
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 3b - Calling NumberFormat.SplitUoM with value " + pstrValue);
                            // Splits a number and unit into their parts, and leaves in
                            // strUnparsedNumber the text still to be parsed.
                            SPF.NumberFormat.SplitUoM(strValue, ref strNumberPart, ref strUoMPart, SPF.NumberFormat.NumberStyles, System.Globalization.CultureInfo.CurrentCulture, ref strUnparsedNumber);
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 3c - NumberFormat.SplitUoM returned the following values: Number part = " + strNumberPart + " UoM part = " + strUoMPart + " UnParsed number part = " + strUnparsedNumber);
                        }

                        // If NumberFormat.SplitQueryCriteria was unable to parsethe query Criteria or Value from pstrvalue there was a problem with the format of pstrValue. e.g. "123.45Hello"

                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 4 - Attempting to parse value " + strUnparsedNumber);
                        // Parsed with the NumberFormat culture first; if that fails, a second try
                        // below uses CurrentCulture.
                        if (double.TryParse(strUnparsedNumber, SPF.NumberFormat.NumberStyles, SPF.NumberFormat.CurrentCulture_NumberFormat, out dblTest))
                        {
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 5 - Successfully parsed value " + strUnparsedNumber);
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 6 - Calling NumberFormat.ValidateNumberGrouping with value " + strUnparsedNumber);

                            bool blnValidatedNumberGrouping = SPF.NumberFormat.ValidateNumberGrouping(dblTest, strUnparsedNumber, SPF.NumberFormat.CurrentCulture_NumberFormat);

                            // If NumberFormat.ValidateNumberGrouping wasn't successful (most likely due to the numeric format not matching the client side culture for thousands separators) this value is excaped
                            if (!blnValidatedNumberGrouping)
                            {
                                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 - NumberFormat.ValidateNumberGrouping unable to validate number grouping on value " + strUnparsedNumber);
                                throw new SPF.Client.SPFException(6987, new String[] { ISPFDisplayItem.IObject.GUIDisplayAs }); //'{0}' has a value incompatible with the values allowed for this search item.
                            }

                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 -  NumberFormat.ValidateNumberGrouping successfully validated the number grouping for value " + strValue);
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 8 -  Calling  NumberFormat.ToInvariantCulture_NumberFormat to convert value " + strValue + " to invariant format");

                            //Format properly.  
                            // The SPF server should be expecting values to be in the invariant culture. Therefore we need to convert the culture specific value on the client config to its equelant invariant culture value.If this is not done the value will be interpretated incorrectly by the SPF server.
                            // e.g. The client config of 22,000 will be intrepretated by the server as 22000. 22,000 not be interpretated by the server, because it is expecting the standard US/invariant formatting for 22,000 which would 22000.
                            // To get around this issue the client specific culture value for 22,000 is converted to 22000

                            String retString = strQueryCriteria + SPF.NumberFormat.ToInvariantCulture_NumberFormat(strValue, pstrScopedBy, true);

                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 9 -  Return value after being converted to invariant format = " + retString);

                            return retString;
                        }
                        else
                        {
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 5 - Unable to parse value " + strUnparsedNumber);
                            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 6 - Calling  Utilities.ConvertUtilties.TryConvertStringToDouble to see if value " + strUnparsedNumber + " can be converted to a double, as it may have been entered as a fraction");

                            // On success this path drops the criteria operator and rebuilds the
                            // text as "invariant number + space + unit".
                            if (double.TryParse(strUnparsedNumber, SPF.NumberFormat.NumberStyles, System.Globalization.CultureInfo.CurrentCulture, out dblTest))
                            {
                                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 - Utilities.ConvertUtilties.TryConvertStringToDouble successfully converted " + strUnparsedNumber + " to a double");

                                string strDouble = "";

                                if (!string.IsNullOrEmpty(strUoMPart))
                                    strDouble = dblTest.ToString(SPF.NumberFormat.InvariantCulture_NumberFormat) + " " + strUoMPart;
                                else
                                    strDouble = dblTest.ToString(SPF.NumberFormat.InvariantCulture_NumberFormat);

                                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 8 -  Return value after being converted to invariant format = " + strDouble);

                                return strDouble;
                            }
                            else
                            {

                                SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 7 - Utilities.ConvertUtilties.TryConvertStringToDouble unable to convert " + strUnparsedNumber + " to a double");

                                // Text that is not a number is allowed only when the property
                                // definition permits UOM values as text; in that case the raw
                                // input comes back unchanged.
                                if (pobjPropertyDef != null)
                                {
                                    if (((ISPFPropertyDef)pobjPropertyDef.Interfaces["ISPFPropertyDef"]).GetAllowUoMValueAsText())
                                    {
                                        SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 8 - The extended property AllowUoMValueAsText = True. Returning value " + pstrValue);
                                        return pstrValue;
                                    }
                                }

                                throw new SPF.Client.SPFException(6987, new String[] { ISPFDisplayItem.IObject.GUIDisplayAs }); //'{0}' has a value incompatible with the values allowed for this search item.
                            }

                        }
                }
            }
            // Reached only for null or empty input, or for a scope type not listed above.
            SPF.Diagnostics.Tracing.Info(SPF.Diagnostics.TracingTypes.Query, ": ConvertValueToInvariantFormat 2 - Returning value  " + pstrValue);
            return pstrValue;
        }
        #endregion

    }
}
