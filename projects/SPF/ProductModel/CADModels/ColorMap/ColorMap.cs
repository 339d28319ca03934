/*
 * Color maps are stored as server objects and exchanged here as plain values. ColorMap copies a
 * color map object's properties into simple fields and fills in the product and revision by
 * following the part-revision relationship back to its revision and that revision's master.
 * WebCameraState turns ten integer camera values into a single WebCameraState XML element and
 * back. ColorMapHelper.SetColorMap builds a new color map object with those values and links it to
 * a part revision. It submits everything in one WizardProcessor request, then reads the result
 * back by name through GetColorMap, so callers receive what the server stored rather than their
 * own inputs.
 */
using System;
using System.Linq;
using SPF;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using System.Xml;
using System.IO;

namespace ProductModel.CADModels.ColorMap
{
    class ColorMap
    {
        /// <summary>
        /// Stays null when the color map has no web camera state property; it is only created when
        /// that property exists.
        /// </summary>
        public WebCameraState webCameraState;

        /// <summary>
        /// A null object leaves every property at its default: null strings and zero for the two
        /// counts.
        /// </summary>
        public ColorMap(IObject colorMap)
        {
            if (colorMap != null)
            {
                this.colorMapID = colorMap.Name;
                // Values are read as display strings, so startDate and endDate hold the server's
                // display form of the dates rather than DateTime values.
                this.colorMapType = colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapType"].ToDisplayString();
                this.numberCycles = colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapNumberCycles"].ToInteger();
                this.cyclesPerSecond = colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorCyclesPerSecond"].ToInteger();
                this.startDate = colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapStartDate"].ToDisplayString();
                this.endDate = colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapEndDate"].ToDisplayString();

                if (colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapWebCamState"] != null)
                {
                    this.webCameraState = new WebCameraState();
                    this.webCameraState.FromXMLData(colorMap.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapWebCamState"].ToDisplayString());
                }

                // SetColorMap creates this relationship with the revision as End1 and the color
                // map as End2, so walking End1s from the color map's End2 side finds the owning
                // revision.
                IObjectDictionary revisions = colorMap.GetEnd2Relationships().GetRels("RENVATECPartRevisionColorMap").GetEnd1s();
                IObjectEnumerator revEnumerator = revisions.GetEnumerator();
                while (revEnumerator.MoveNext())
                {
                    // Only the first related object that is a product revision is used; if none is
                    // found, revisionID and productID stay null.
                    if (revEnumerator.Value.Interfaces.Contains("IMMSExternalProductRevision"))
                    {
                        this.revisionID = revEnumerator.Value.UID;
                        ISPFDocumentRevision revObj = (ISPFDocumentRevision)revEnumerator.Value.Interfaces["ISPFDocumentRevision"];
                        // The product ID is not stored on the color map, so it is taken from the
                        // document master that owns the revision.
                        this.productID = revObj.GetDocumentMaster().IObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].ToDisplayString();
                        break;//Document revision will always be there
                    }
                }
            }
        }

        public string colorMapID { get; set; }
        public string productID { get; set; }
        public string revisionID { get; set; }
        public string colorMapType { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public int numberCycles { get; set; }
        public int cyclesPerSecond { get; set; }
    }

    /// <summary>
    /// Holds the camera position, target and orientation as whole numbers. The values round-trip
    /// through ToXMLData and FromXMLData, which both use the attribute names pX/pY/pZ, tX/tY/tZ and
    /// oW/oX/oY/oZ.
    /// </summary>
    public class WebCameraState
    {
        public int positionX { get; set; }
        public int positionY { get; set; }
        public int positionZ { get; set; }

        public int targetX { get; set; }
        public int targetY { get; set; }
        public int targetZ { get; set; }

        public int orientationW { get; set; }
        public int orientationX { get; set; }
        public int orientationY { get; set; }
        public int orientationZ { get; set; }

        /// <summary>
        /// Empty or null input changes nothing. Attributes are read in order and any exception is
        /// swallowed, so a missing attribute stops the parse part way. For example, if tX is
        /// absent, GetNamedItem returns null and reading Value throws; the three position values
        /// are then already set, but the target and orientation fields keep their earlier values.
        /// </summary>
        public void FromXMLData(string xmlData)
        {
            if (!string.IsNullOrEmpty(xmlData))
            {
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    xmlDoc.LoadXml(xmlData);
                    // The element is found at any depth; if there is none, the object is left
                    // unchanged.
                    XmlNode wsNode = xmlDoc.SelectSingleNode(".//WebCameraState");
                    if (wsNode != null)
                    {
                        // A value that is present but not an integer, such as "1.5", fails
                        // TryParse and leaves that field as it was without stopping the remaining
                        // attributes.
                        int xNumber;
                        //Position
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("pX").Value, out xNumber))
                            this.positionX = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("pY").Value, out xNumber))
                            this.positionY = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("pZ").Value, out xNumber))
                            this.positionZ = xNumber;
                        //Target
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("tX").Value, out xNumber))
                            this.targetX = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("tY").Value, out xNumber))
                            this.targetY = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("tZ").Value, out xNumber))
                            this.targetZ = xNumber;
                        //Orientation
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("oW").Value, out xNumber))
                            this.orientationW = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("oX").Value, out xNumber))
                            this.orientationX = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("oY").Value, out xNumber))
                            this.orientationY = xNumber;
                        if (Int32.TryParse(wsNode.Attributes.GetNamedItem("oZ").Value, out xNumber))
                            this.orientationZ = xNumber;
                    }
                }
                catch { }
            }
        }

        public string ToXMLData()
        {
            // The inner using disposes the XmlWriter before stringWriter.ToString() is read, which
            // flushes the written element into the StringWriter; reading earlier could return
            // incomplete text.
            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter))
                {
                    xmlWriter.WriteStartElement("WebCameraState");

                    xmlWriter.WriteAttributeString("pX", this.positionX.ToString());
                    xmlWriter.WriteAttributeString("pY", this.positionY.ToString());
                    xmlWriter.WriteAttributeString("pZ", this.positionZ.ToString());

                    xmlWriter.WriteAttributeString("tX", this.targetX.ToString());
                    xmlWriter.WriteAttributeString("tY", this.targetY.ToString());
                    xmlWriter.WriteAttributeString("tZ", this.targetZ.ToString());

                    xmlWriter.WriteAttributeString("oW", this.orientationW.ToString());
                    xmlWriter.WriteAttributeString("oX", this.orientationX.ToString());
                    xmlWriter.WriteAttributeString("oY", this.orientationY.ToString());
                    xmlWriter.WriteAttributeString("oZ", this.orientationZ.ToString());

                    xmlWriter.WriteEndElement();
                }

                //We can create an object from the WebCameraState element
                //Now it will create a WebCameraState element with xmlns attribute
                XmlDocument xmlDoc = new XmlDocument();
                // Reparsing the output and returning only the element's OuterXml drops anything
                // the writer emitted around the element, leaving just the WebCameraState markup.
                xmlDoc.LoadXml(stringWriter.ToString());
                return xmlDoc.SelectSingleNode(".//WebCameraState").OuterXml;
            }
        }
    }

    static class ColorMapHelper
    {
        /// <summary>
        /// The UTC dates are converted with SPFDate.CreateServer, and the counts are stored as
        /// strings. The returned ColorMap is freshly read from the server and can be null if the
        /// lookup by colorMapId finds nothing.
        /// </summary>
        public static ColorMap SetColorMap(SPFSession spfSession, string partRevisionUid, string colorMapId, string colorMapType, DateTime startDateUtc, DateTime endDateUtc, int numberCycle, int cyclesPerSecond, WebCameraState webCamState)
        {
            ContainerObjectDictionary dataContainer = new ContainerObjectDictionary(ref spfSession);
            // colorMapId is used both when creating the object and later as the name GetColorMap
            // searches for, so the readback depends on that name matching.
            IObject colorMapObj = dataContainer.CreateObject("RENVATECColorMap", colorMapId, colorMapId, "");
            colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapType"].SetValue(colorMapType);
            colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapNumberCycles"].SetValue(numberCycle.ToString());
            colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorCyclesPerSecond"].SetValue(cyclesPerSecond.ToString());
            colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapStartDate"].SetValue(SPFDate.CreateServer(startDateUtc));
            colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapEndDate"].SetValue(SPFDate.CreateServer(endDateUtc));
            // With a null webCamState the property is not set, and the ColorMap read back then has
            // a null webCameraState if the property stays absent.
            if(webCamState!=null)
                colorMapObj.Interfaces["IMMSColorMap"].Properties["RENVATECColorMapWebCamState"].SetValue(webCamState.ToXMLData());

            // The revision is checked before any request is sent, so an unknown UID, or an object
            // that is not a product revision, throws and nothing is submitted.
            IObject rev = spfSession.GetObjectByUIDAndDomain(partRevisionUid, "SPFAUTHORING");
            if (rev == null || !rev.Interfaces.Contains("IMMSExternalProductRevision"))
                throw new Exception("Part Revision UID is not valid: " + partRevisionUid);
            
            // The revision is passed first so it becomes End1, which is the end the ColorMap
            // constructor reads back.
            dataContainer.CreateRel("RENVATECPartRevisionColorMap", rev, colorMapObj);

            ServerRequest sr = dataContainer.SPFSession.CreateRequest("WizardProcessor");
            // The whole container, holding the new object and its relationship, goes to the server
            // as one Reply node in a single request.
            sr.AddQueryElement(dataContainer.GetNode(NodeOutputTypes.Reply));
            sr.Execute();

            if (sr.HasFailures()) throw sr.GetFailureException();

            return GetColorMap(spfSession, colorMapId);
        }

        public static ColorMap GetColorMap(SPFSession spfSession, string colorMapId)
        {
            ColorMap colorMap = null;
            // The lookup is by name, filtered by the IMMSColorMap interface; when nothing matches,
            // null is returned instead of a ColorMap.
            IObject colorMapObj = spfSession.GetObjectByName(colorMapId, "IMMSColorMap");
            if (colorMapObj != null) colorMap = new ColorMap(colorMapObj);

            return colorMap;
        }
    }
}
