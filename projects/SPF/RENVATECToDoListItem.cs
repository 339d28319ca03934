/*
 * Represents one to-do entry that ties a workflow step to a workflow object and the item being
 * worked on, and builds display text from them. The step class and step definition are fetched
 * through the workflow manager on first read and then cached. The result object is looked up again
 * from the workflow object's relationships on every read. Revision and version start empty and are
 * set by the caller; when set, they are appended to the item name in WFItemtDisplay and ToString.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Modeling;
using SPF.Client.Schema.Relation;

    /// <summary>
    /// To do list item
    /// </summary>
    public class RENVATECToDoListItem
    {
        #region Private

        /// <summary>
        /// Used only to resolve StepClass and StepDef from the step's underlying object.
        /// </summary>
        private RENVATECWorkflowManager mobjWFManager = null;
        private ISPFWorkflowStep mobjWFStep = null;
        private IObject mobjWFObject = null;
        private IObject mobjWFItem = null;
        /// <summary>
        /// Empty until a caller sets it; an empty value is left out of the display strings.
        /// </summary>
        private string mstrWFItemRevision = string.Empty;
        private string mstrWFItemVersion = string.Empty;
        /// <summary>
        /// Caches for StepClass and StepDef, where null means not fetched yet, so a null answer
        /// from the manager causes a new lookup on every read.
        /// </summary>
        private IObject mobjWFStepClass = null;
        private IObject mobjWFStepStepDef = null;
        /// <summary>
        /// Holds the last result found; it is only overwritten when a result relationship exists,
        /// so an earlier value keeps being returned if later reads find none.
        /// </summary>
        private IObject mobjWFObjectResult = null;

        #endregion

        #region Constructors
        /// <summary>
        /// Revision, version and the cached lookups are not set here and keep their defaults.
        /// </summary>
        public RENVATECToDoListItem(RENVATECWorkflowManager pobjWFManager, ISPFWorkflowStep pobjWFStep, IObject pobjWFObject, IObject pobjWFItem)
        {
            this.mobjWFManager = pobjWFManager;
            this.mobjWFStep = pobjWFStep;
            this.mobjWFObject = pobjWFObject;
            this.mobjWFItem = pobjWFItem;
        }
        #endregion

        #region Properties
        
        public ISPFWorkflowStep WFStep
        {
            get
            {
                return this.mobjWFStep;
            }
            set
            {
                this.mobjWFStep = value;
            }
        }

        
        /// <summary>
        /// Returns null when the step object does not carry the ISPFObjectWorkflowStep interface,
        /// so callers must handle null as well as an empty list.
        /// </summary>
        public List<IObject> CheckListItems
        {
            get
            {
                if (this.mobjWFStep.IObject.Interfaces.Contains("ISPFObjectWorkflowStep"))
                {
                    ISPFObjectWorkflowStep objWFS = (ISPFObjectWorkflowStep)mobjWFStep.IObject.Interfaces["ISPFObjectWorkflowStep"];
                    return objWFS.CheckListItems;
                }
                else return null;
            }
        }

        
        public IObject WFObject
        {
            get
            {
                return this.mobjWFObject;
            }
            set
            {
                this.mobjWFObject = value;
            }
        }

        
        public IObject WFItem
        {
            get
            {
                return this.mobjWFItem;
            }
            set
            {
                this.mobjWFItem = value;
            }
        }

        
        /// <summary>
        /// Replacing WFStep after the first read does not clear this cache, so the value still
        /// reflects the step that was current at first access.
        /// </summary>
        public IObject StepClass
        {
            get
            {
                if (this.mobjWFStepClass == null)
                {
                    // Only the step's underlying IObject is passed to the manager, not the step
                    // wrapper.
                    this.mobjWFStepClass = this.mobjWFManager.GetStepStepClass(this.mobjWFStep.IObject);
                }
                return this.mobjWFStepClass;
            }
        }

        
        public IObject StepDef
        {
            get
            {
                if (this.mobjWFStepStepDef == null)
                {
                    this.mobjWFStepStepDef = this.mobjWFManager.GetStepStepDef(this.mobjWFStep.IObject);
                }
                return this.mobjWFStepStepDef;
            }
        }

        
        public string WFItemRevision
        {
            get
            {
                return mstrWFItemRevision;
            }
            set
            {
                mstrWFItemRevision = value;
            }
        }

        
        public string WFItemVersion
        {
            get
            {
                return mstrWFItemVersion;
            }
            set
            {
                mstrWFItemVersion = value;
            }
        }

        
        /// <summary>
        /// Follows MMSWFResult relationships from the workflow object's End1 side and takes the
        /// End2 object at index 0; with no workflow object, the cached field is returned unchanged.
        /// </summary>
        public IObject WFObjectResult
        {
            get
            {
                if (this.mobjWFObject != null)
                {
                    IObjectDictionary objResultsObjs = this.mobjWFObject.GetEnd1Relationships().GetRels("MMSWFResult").GetEnd2s();
                    if (objResultsObjs.Count > 0)
                    {
                        this.mobjWFObjectResult = objResultsObjs[0];
                    }
                }
                return this.mobjWFObjectResult;
            }
        }

        
        /// <summary>
        /// Example: item name "P100", revision "B" and version "03" give "P100/B,03"; with only the
        /// version set, the text is "P100,03".
        /// </summary>
        public string WFItemtDisplay
        {
            get
            {
                string strData = WFItem.Name;
                if (!string.IsNullOrEmpty(WFItemRevision))
                {
                    strData = strData + "/" + WFItemRevision;
                }
                if (!string.IsNullOrEmpty(WFItemVersion))
                {
                    strData = strData + "," + WFItemVersion;
                }

                return strData;
            }
        }

        
        /// <summary>
        /// With no result object the text is empty; results of other classes show only their name.
        /// </summary>
        public string WFResultObjectDisplay
        {
            get
            {
                string strData = string.Empty;
                IObject objResult = this.WFObjectResult;
                if (objResult != null)
                {
                    strData = objResult.Name;
                    // Inspection plans append their plan revision and planner revision, and
                    // programs append their program revision and version, using the same "/" and
                    // "," separators as the item text.
                    if (objResult.ClassDefinitionUID == "RENVATECInspectionPlan")
                    {
                        strData = strData + "/" + objResult.Interfaces["IMMSInspectionPlan"].Properties["RENVATECInspectionPlanRevision"].ToDisplayString()  + "," + objResult.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"].ToDisplayString();
                    }
                    else if (objResult.ClassDefinitionUID == "RENVATECProgram")
                    {
                        strData = strData + "/" + objResult.Interfaces["IMMSProgram"].Properties["RENVATECProgramRevision"].ToDisplayString() + "," + objResult.Interfaces["IMMSProgram"].Properties["RENVATECProgramVersion"].ToDisplayString();
                    }
                }

                return strData;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prefixes the item text with the workflow object's description, for example "Review -
        /// P100/B,03".
        /// </summary>
        public override string ToString()
        {
            string strData = this.WFObject.Description + " - " + this.WFItem.Name;
            if (!string.IsNullOrEmpty(WFItemRevision))
            {
                strData = strData + "/" + WFItemRevision;
            }
            if (!string.IsNullOrEmpty(WFItemVersion))
            {
                strData = strData + "," + WFItemVersion;
            }

            return strData;
        }
        #endregion
    }
