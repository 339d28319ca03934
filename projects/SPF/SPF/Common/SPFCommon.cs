using SPF.Common.Resources;
using System;
using System.Collections;
using System.Text;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace SPF.Common
{
    /// <summary>
    /// This class is used for create SPFCriteria from UI criteria parameter
    /// </summary>
    public class SPFDataListCriteriaCollection
    {
        private ArrayList mcolCriteriaCollection;
        /// <summary>
        /// Returns the list of SPF Criteria in the collection
        /// </summary>
        /// <value>ArrayList</value>
        public ArrayList Criteria { get { return mcolCriteriaCollection; } }

        /// <summary>
        /// Constructor. Pass Criteria from UI
        /// </summary>
        public SPFDataListCriteriaCollection(string pstrCriteriaString)
        {
            // Always created, so Criteria is never null, even for null or empty input.
            mcolCriteriaCollection = new ArrayList();
            if (!string.IsNullOrEmpty(pstrCriteriaString))
            {
                // Each comma separates one condition, so a value or display text holding a comma
                // will be split into two criteria.
                foreach (string strCriteria in pstrCriteriaString.Split(','))
                {
                    //Add to Criteria Collection
                    mcolCriteriaCollection.Add(new SPFDataListCrit(strCriteria));
                }
            }
        }

        /// <summary>
        /// This function returns the UI criteria as string
        /// </summary>
        public string GetCriteriaPath()
        {
            StringBuilder lstrPath = new StringBuilder();
            string lstrCriteriaPath;

            //Convert To Criteria String 'viewDefUID/edgeID/interfaceDef/propDef/op/value/display/uom/join,
            foreach (SPFDataListCrit objCriteria in mcolCriteriaCollection)
            {
                // Segment order here must match the positional parsing in SPFDataListCrit, or a
                // rebuilt path will assign values to the wrong fields.
                lstrPath.Append(objCriteria.ViewDefUID + "/");
                lstrPath.Append(objCriteria.EdgeID + "/");
                lstrPath.Append(objCriteria.InterfaceDefUID + "/");
                lstrPath.Append(objCriteria.PropertyDefUID + "/");
                lstrPath.Append(objCriteria.OperatorString + "/");
                // A value, display text or UoM holding "/" shifts every later segment when the
                // path is parsed again.
                lstrPath.Append(objCriteria.CriteriaValueString + "/");
                lstrPath.Append(objCriteria.CriteriaDisplayString + "/");
                lstrPath.Append(objCriteria.UoM + "/");
                if (objCriteria.OrJoin) lstrPath.Append("ORJOIN"); else lstrPath.Append("ANDJOIN");
                lstrPath.Append(",");
            }
            lstrCriteriaPath = lstrPath.ToString();
            // Removes the comma appended after the last condition; an empty collection yields an
            // empty string and skips this.
            if (lstrCriteriaPath.Length > 0) lstrCriteriaPath = lstrCriteriaPath.Substring(0, lstrCriteriaPath.Length - 1);
            return lstrCriteriaPath;
        }

    }

    /// <summary>
    /// This class is used for create SPF Criteria
    /// </summary>
    public class SPFDataListCrit
    {
        private string mstrViewDefUID;
        private string mstrEdgeID;
        private string mstrInterfaceDefUID;
        private string mstrPropertyDefUID;
        private string mstrOperator;
        private string mstrCriteriaDisplay;
        private string mstrCriteriaValue;
        private string mstrUoM;
        private bool mblnOrJoin;

        /// <summary>
        /// Returns UoM of Property
        /// </summary>
        /// <value>String</value>
        public string UoM { get { return mstrUoM; } }
        /// <summary>
        /// Returns Display Property value
        /// </summary>
        /// <value>String</value>
        public string CriteriaDisplayString { get { return mstrCriteriaDisplay; } }
        /// <summary>
        /// Returns Property value
        /// </summary>
        /// <value>String</value>
        public string CriteriaValueString { get { return mstrCriteriaValue; } }
        /// <summary>
        /// Returns The operator string
        /// </summary>
        /// <value>String</value>
        public string OperatorString { get { return mstrOperator; } }
        /// <summary>
        /// Returns Property Def UID
        /// </summary>
        /// <value>String</value>
        public string PropertyDefUID { get { return mstrPropertyDefUID; } }
        /// <summary>
        /// Returns Interface Def UID
        /// </summary>
        /// <value>String</value>
        public string InterfaceDefUID { get { return mstrInterfaceDefUID; } }
        /// <summary>
        /// Returns the ViewDef UID
        /// </summary>
        /// <value>String</value>
        public string ViewDefUID { get { return mstrViewDefUID; } }
        /// <summary>
        /// Returns the EdgeID
        /// </summary>
        /// <value>String</value>
        public string EdgeID { get { return mstrEdgeID; } }
        /// <summary>
        /// Returns Join of the Criteria
        /// </summary>
        /// <value>Boolean</value>
        public bool OrJoin { get { return mblnOrJoin; } }

        /// <summary>
        /// Constructor: Pass the original Criteria Path
        /// </summary>
        public SPFDataListCrit(string pstrCriteria)
        {
            //Split to get the properties
            if (pstrCriteria.Split('/').Length > 0) this.mstrViewDefUID = pstrCriteria.Split('/')[0];
            // Fields are filled by position; a missing trailing segment leaves its field null, so
            // a short path such as "A/B" sets only ViewDefUID and EdgeID.
            if (pstrCriteria.Split('/').Length > 1) this.mstrEdgeID = pstrCriteria.Split('/')[1];
            if (pstrCriteria.Split('/').Length > 2) this.mstrInterfaceDefUID = pstrCriteria.Split('/')[2];
            if (pstrCriteria.Split('/').Length > 3) this.mstrPropertyDefUID = pstrCriteria.Split('/')[3];
            if (pstrCriteria.Split('/').Length > 4) this.mstrOperator = pstrCriteria.Split('/')[4];
            if (pstrCriteria.Split('/').Length > 5) this.mstrCriteriaValue = pstrCriteria.Split('/')[5];
            if (pstrCriteria.Split('/').Length > 6) this.mstrCriteriaDisplay = pstrCriteria.Split('/')[6];
            if (pstrCriteria.Split('/').Length > 7) this.mstrUoM = pstrCriteria.Split('/')[7];
            // Only a ninth segment reading "ORJOIN" in any letter case sets OrJoin; any other
            // text, or no ninth segment, means an AND join.
            if (pstrCriteria.Split('/').Length > 8) this.mblnOrJoin = (pstrCriteria.Split('/')[8].ToUpper() == "ORJOIN");
        }

        /// <summary>
        /// This function returns a string that will be used for display on the UI criteria
        /// </summary>
        public string DisplayAs()
        {
            string lstrReturn = string.Empty;
            // Operator matching is exact and case-sensitive; any other operator, including "LIKE",
            // returns an empty string.
            if (OperatorString == "=")
                lstrReturn = "equal to '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == ">")
                lstrReturn = "greater than '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == ">=")
                lstrReturn = "greater than or equal to '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == "<")
                lstrReturn = "less than '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == "<=")
                lstrReturn = "less than or equal to '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == "!=")
                lstrReturn = "not equal to '" + this.mstrCriteriaDisplay + "'";
            else if (OperatorString == "like")
                lstrReturn = "like '" + this.mstrCriteriaDisplay + "'";
            // The text shows CriteriaDisplayString, not CriteriaValueString, so "=" with display
            // "Pump" gives "equal to 'Pump'".
            return lstrReturn;
        }
    }

    /// <summary>
    /// Common SPF Exception. Looks up the message text for the given IDs and raises the
    /// client or server exception, depending on the current resource type.
    /// </summary>
    public class SPFException : System.ApplicationException
    {
        private static Exception mobjException;

        /// <summary>
        /// The inner exception is passed on by reference, and the parameter list is null.
        /// </summary>
        public SPFException(int pintClientNumber, int pintServerNumber, Exception pobjInnerException) : this(pintClientNumber, pintServerNumber, null, ref pobjInnerException)
        {
        }

        public SPFException(int pintClientNumber, int pintServerNumber) : this(pintClientNumber, pintServerNumber, (string[])null)
        {
        }

        public SPFException(int pintClientNumber, int pintServerNumber, string[] pstrParameters) : this(pintClientNumber, pintServerNumber, pstrParameters, ref mobjException)
        {
        }

        public SPFException(int pintClientNumber, int pintServerNumber, string[] pstrParameters, ref Exception pobjInnerException)
        {
            // The message is looked up from both numbers before the client or server branch is
            // chosen.
            string lstrMessage = SPFResources.GetString(pintClientNumber, pintServerNumber);
            // Both cases throw, so the constructor never completes normally for these two resource
            // types.
            switch (SPFResources.ResourceType)
            {
                case SPFResources.eResourceTypes.CLIENT:
                    // The client exception receives only the client number, not the text already
                    // looked up.
                    throw new SPF.Client.SPFException(pintClientNumber, pstrParameters, ref pobjInnerException);
                case SPFResources.eResourceTypes.SERVER:
                    // The server exception receives the server number together with the looked-up
                    // message.
                    throw new SPF.Server.SPFException(pintServerNumber, lstrMessage, pstrParameters, pobjInnerException);
            }
        }
    }
}
