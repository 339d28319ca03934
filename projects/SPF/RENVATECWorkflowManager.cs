/*
 * Wraps workflow operations for one logged-in user, and many of its methods follow one path: build
 * a ServerRequest, add an object node or named query elements, execute it, and turn the reply's
 * Container or Objects node into an object dictionary. Most of these requests throw the server's
 * failure exception before the reply is read. The other methods make no request and walk
 * relationships already loaded on step objects: step to step definition, to step class, to step
 * type, and step to recipients, users and roles. Requests and containers use either the session
 * captured in the constructor or the session of the object passed in.
 */
using System;
using System.Windows.Forms;
using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Common;
using SPF.Common.Constants;
using SPF.Common.ExceptionHandling.ExceptionTypes;
using System.Xml;

public class RENVATECWorkflowManager
{
	#region fields

	/// <summary>
	/// The user supplies the session for requests that read mobjLoginUser.SPFSession on each call.
	/// </summary>
	private RENVATECLoginUser mobjLoginUser = null;
	/// <summary>
	/// Copied from the user at construction so it can be passed by ref to the
	/// ContainerObjectDictionary and ObjectDictionary constructors, because C# cannot pass a
	/// property by ref.
	/// </summary>
	private SPFSession mobjSPFSession = null;

	#endregion

	#region properties

	public RENVATECLoginUser RENVATECLoginUser
	{
		get{ return mobjLoginUser;}
	}
	
	#endregion

	#region constructors/destructors

	/// <summary>
	/// pobjUser must not be null. Its session is read once here, so a session later replaced on the
	/// user is seen only by methods that read mobjLoginUser.SPFSession.
	/// </summary>
	public RENVATECWorkflowManager(RENVATECLoginUser pobjUser)
	{
		mobjLoginUser = pobjUser;
		mobjSPFSession = pobjUser.SPFSession;
	}

		#endregion

	#region public methods

		/// <summary>
		/// Returns whether this object is already in a workflow.
		/// </summary>
		/// <param name="pobjIObject"></param>
		/// <returns></returns>
		public bool IsObjectInWorkflow(IObject pobjIObject)
		{
			return false;
		}

		/// <summary>
		/// Returns the workflows that can be attached to objects
		/// of the specified interface.
		/// </summary>
		/// <param name="pstrInterfaceName"></param>
		/// <returns></returns>
		public IObjectDictionary GetWorkflowsForInterface(string pstrInterfaceName)
		{
			IObjectDictionary objReturnDic = null;
			
			// The request targets the RENVATECWorkflowAPI method; the WorkflowAPI element picks
			// the GetWorkflowsForAttach operation and InterfaceDef carries the interface name.
			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, "RENVATECWorkflowAPI");
			svrReq.AddQueryElement("WorkflowAPI", "GetWorkflowsForAttach");
			svrReq.AddQueryElement("InterfaceDef", pstrInterfaceName);
			svrReq.Execute();

			// The failure check comes before the reply is read, so the caller gets the server's
			// exception instead of a dictionary.
			if (svrReq.HasFailures())
			{
				throw svrReq.GetFailureException();
			}

			objReturnDic = mobjLoginUser.SPFSession.InstantiateContainer(svrReq.Response.SelectSingleNode("Reply/Container"));

			return objReturnDic;
		}

		/// <summary>
		/// Returns the workflows that can be attached to the specified object.
		/// </summary>
		/// <param name="pobjIObject"></param>
		/// <returns></returns>
		public IObjectDictionary GetWorkflowsForObject(IObject pobjIObject)
		{
			IObjectDictionary objReturnDic = null;
						
			// A null object makes no request and returns null.
			if(pobjIObject != null)
			{
				// Unlike the interface variant, this calls GetWorkflowsForAttach directly and
				// identifies the target by its object node.
				ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, "GetWorkflowsForAttach");
				svrReq.AddQueryElement(pobjIObject.GetObjectNode());
				svrReq.Execute();

				objReturnDic = mobjLoginUser.SPFSession.InstantiateContainer(svrReq.Response.SelectSingleNode("Reply/Container"));
			}

			return objReturnDic;
		}

		/// <summary>
		/// Returns the active workflow steps of the login user's inbox.
		/// </summary>
		/// <returns></returns>
		public IObjectDictionary GetToDoListObjects()
		{
			// The third argument passes the session's QueryBySelectedConfigsOnly setting to the
			// request.
			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, "GetWorkflowStepsForLoginUser", mobjLoginUser.SPFSession.QueryBySelectedConfigsOnly);

			// The configuration filter comes from the session's inbox setting, while the step
			// status code and column set are fixed values.
			svrReq.AddQueryElement("ConfigurationFilter", mobjLoginUser.SPFSession.UserInboxConfigurationFiltering.ToString());
			svrReq.AddQueryElement("StepStatus", "RS");
			svrReq.AddQueryElement("ColumnSet", "InboxColumnSet");
			svrReq.Execute();
			
			// The inbox reply is read from Reply/Objects, not Reply/Container, through a container
			// built on the by-ref session field.
			ContainerObjectDictionary objContainer = new ContainerObjectDictionary(ref mobjSPFSession);
			return objContainer.InstantiateContainer(svrReq.Response.SelectSingleNode("Reply/Objects"));
		}

		/// <summary>
		/// Returns the workflow information of the specified object
		/// for display.
		/// </summary>
		/// <param name="pobjWFIObject"></param>
		/// <returns></returns>
		public IObjectDictionary GetWorkflowForView(IObject pobjWFIObject)
		{
			string strFuncName = string.Empty;
			IObjectDictionary objReturnDic = null;
						
			// call different function for DOC vs WORKFLOW.
			if (pobjWFIObject.Interfaces.Contains("ISPFWorkflowItem"))
			{
				// call to get the workflow, NOT the WorkflowItem
				strFuncName = "GetLatestWorkflowForView";
			}
			else
			{
				strFuncName = "GetWorkflowForView";
			}

			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, strFuncName);
			svrReq.AddQueryElement(pobjWFIObject.GetObjectNode());
			svrReq.Execute();
			
			ContainerObjectDictionary mobjContainer = new ContainerObjectDictionary(ref mobjSPFSession);

			// only when a container is returned, it is instantiated.
			if (svrReq.Response.SelectSingleNode("Reply/Container") != null)
			{
				objReturnDic = mobjContainer.InstantiateContainer(svrReq.Response.SelectSingleNode("Reply/Container"));
			}

			return objReturnDic;


		}

		/// <summary>
		/// Attaches the workflow template to the specified object.
		/// </summary>
		/// <param name="pobjObject"></param>
		/// <param name="pobjWorkflowTemplate"></param>
		public void AttachWorkflow(IObject pobjObject, IObject pobjWorkflowTemplate)
		{
			// The object node is added as is, while the template node is wrapped in a
			// WorkflowTemplate element so the two nodes stay distinct in the query.
			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, "RENVATECAttachWorkflow");
	  
			svrReq.AddQueryElement(pobjObject.GetObjectNode());

	  
			XmlElement queryParm = svrReq.Request.CreateElement("WorkflowTemplate");
			// ImportNode with deep set to true copies the template node into the request document.
			// XmlNode.AppendChild throws when it is given a node that belongs to another
			// XmlDocument.
			queryParm.AppendChild(svrReq.Request.ImportNode(pobjWorkflowTemplate.GetObjectNode(), true));
			svrReq.AddQueryElement(queryParm);
				
			svrReq.Execute();

			if(svrReq.HasFailures())
				throw svrReq.GetFailureException();
		}

		/// <summary>
		/// Returns null for a null step or a step with no SPFWorkflowStepStepDef relationship.
		/// Otherwise it returns the first end-2 object and ignores any others.
		/// </summary>
		public IObject GetStepStepDef(IObject pobjWFStep)
		{
			IObject objReturn = null;

			if(pobjWFStep != null)
			{
				IObjectDictionary objDic = pobjWFStep.GetEnd1Relationships().GetRels("SPFWorkflowStepStepDef").GetEnd2s();

				if(objDic.Count > 0)
					objReturn = objDic[0];
			}

			return objReturn;
		}

		public IObject GetStepStepClass(IObject pobjWFStep)
		{
			IObject objReturn = null;

			IObject objStepDef = GetStepStepDef(pobjWFStep);

			if (objStepDef != null)
			{
				// The relationship expanded with ExpandRelationSource.Next is tried first. Only
				// when that lookup gives null is the Prev lookup used.
				if (objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Next) == null)
				{
					objReturn = objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Prev).GetEnd2();
				}
				else
				{
					objReturn = objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Next).GetEnd2();
				}
			}

			return objReturn;

		}

		/// <summary>
		/// Retrieve the step type name of a step class
		/// 
		/// </summary>
		/// <param name="pobjStepClass"></param>
		/// <returns></returns>
		public string GetStepClassStepType(IObject pobjStepClass)
		{
			// The same Next-then-Prev lookup follows SPFStepClassStepType. A null end-2 yields an
			// empty string; otherwise the type object's name is returned, such as "W".
			IObject objReturn = null;

			if(pobjStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Next) == null)
			{
				objReturn = pobjStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Prev).GetEnd2();
			}
			else
			{
				objReturn = pobjStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Next).GetEnd2();
			}

			if(objReturn == null)
				return string.Empty;
			else
				return objReturn.Name;
		}

		/// <summary>
		/// Retrieve Step Type according to the step class of the step definition
		/// </summary>
		/// <param name="pobjWFStep"></param>
		/// <returns></returns>
		public string GetStepTypeName(IObject pobjWFStep)
		{
			// Repeats the lookups of GetStepStepDef, GetStepStepClass and GetStepClassStepType
			// inline, using only the first step definition. A step with no definition returns an
			// empty string.
			IObjectDictionary objReturn = pobjWFStep.GetEnd1Relationships().GetRels("SPFWorkflowStepStepDef").GetEnd2s();

			if(objReturn.Count > 0)
			{
				IObject objStepDef = objReturn[0];
				IObject objStepClass = null;

				if(objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Next) == null)
				{
					objStepClass = objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Prev).GetEnd2();
				}
				else
				{
					objStepClass = objStepDef.GetEnd1Relationships().GetRel("SPFStepDefStepClass", ExpandRelationSource.Next).GetEnd2();
				}

				IObject objStepType = null;
				if(objStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Next) == null)
				{
					objStepType = objStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Prev).GetEnd2();
				}
				else
				{
					objStepType = objStepClass.GetEnd1Relationships().GetRel("SPFStepClassStepType", ExpandRelationSource.Next).GetEnd2();
				}

				return objStepType.Name;
			}
			else 
				return string.Empty;
		}

		#region Auxillary Functions

		/// <summary>
		/// Chains step to type name to label, so a step with no step definition gives "".
		/// </summary>
		public string GetStepTypeDisplay(IObject pobjWFStep)
		{
			return GetStepTypeDisplay(GetStepTypeName(pobjWFStep));
		}

		public string GetStepTypeDisplay(string pstrType)
		{
			// pstrType must not be null. ToUpper makes the match case-insensitive, so "v" gives
			// "Vote", while "X" or "" gives "".
			switch(pstrType.ToUpper())
			{
				case "W":
					return "Work";
				case "P":
					return "Process";
				case "I":
					return "Information";
				case "V":
					return "Vote";
				default:
					return "";
			}
		}

		/// <summary>
		/// strReturn is shared across all recipients, not reset per recipient. If recipient 1 has
		/// users U1 and U2, the result is "U1,U2". If recipient 1 has only role R1 and recipient 2
		/// has user U3, the result is "R1,U3". A null step returns an empty string.
		/// </summary>
		public string GetAssignTo(ISPFWorkflowStep pobjWFStep)
		{
			string strReturn = string.Empty;
			
			if(pobjWFStep != null)
			{
				IObjectEnumerator enu = pobjWFStep.IObject.GetEnd1Relationships().GetRels("SPFWorkflowStepStepRecipient", ExpandRelationSource.Next).GetEnd2s().GetEnumerator();

				while(enu.MoveNext())
				{
					IObject objOneRecipient = enu.Value;

					IObjectDictionary objUserRels = objOneRecipient.GetEnd1Relationships().GetRels("SPFRecipientUser").GetEnd2s();
					IObjectEnumerator enuR = objUserRels.GetEnumerator();

					while(enuR.MoveNext())
					{
						if(string.IsNullOrEmpty(strReturn))
							strReturn = enuR.Value.Name;
						else
						{
							strReturn = strReturn + "," + enuR.Value.Name;
						}
					}

					//If assigned to Users, always use that. Don't show Roles. Only when assign to role, you should show role.
					if(string.IsNullOrEmpty(strReturn))
					{
						// Roles are read only while nothing has been collected yet. Once any user
						// or role name is present, later recipients contribute only their users.
						IObjectDictionary objRoleRels = objOneRecipient.GetEnd1Relationships().GetRels("SPFRecipientRole").GetEnd2s();
						IObjectEnumerator enuRR = objRoleRels.GetEnumerator();

						while(enuRR.MoveNext())
						{
							if(string.IsNullOrEmpty(strReturn))
								strReturn = enuRR.Value.Name;
							else
							{
								strReturn = strReturn + "," + enuRR.Value.Name;
							}
						}
					}
				} //end of while 

			}

			return strReturn;

		}
		#endregion Auxillary Functions

		public IObject GetWorkflowByStep(ISPFWorkflowStep pobjStep)
		{
			if(pobjStep != null)
			{
				// The step is on the end-2 side of SPFWorkflowWorkflowStep, so the workflow is
				// taken from the first end-1 object.
				IObjectDictionary objWFs = pobjStep.IObject.GetEnd2Relationships().GetRels("SPFWorkflowWorkflowStep", ExpandRelationSource.Next).GetEnd1s();
				return objWFs[0];
			}
			else
				return null;
		}

		public IObject GetWorkflowItemByStep(ISPFWorkflowStep pobjStep)
		{
			if(pobjStep != null)
			{
				// Returns null when the step is null or has no EDG_StepWorkflowItem relationship;
				// otherwise it returns the first related item.
				IObjectDictionary objWFIs = pobjStep.IObject.GetEnd1Relationships().GetRels("EDG_StepWorkflowItem", ExpandRelationSource.Next).GetEnd2s();

				if(objWFIs.Count > 0) 
					return objWFIs[0];
			}

			return null;			
		}

		/// <summary>
		/// Returns the check list of the step, or null if there is none
		/// </summary>
		/// <param name="pobjStep"></param>
		/// <returns></returns>
		public IObject GetCheckListForStep(ISPFWorkflowStep pobjStep)
		{
			if(pobjStep != null)
			{
				IObjectDictionary objWFIChecks = pobjStep.IObject.GetEnd1Relationships().GetRels("SPFObjectWorkflowStepWorkflowStepChkLst").GetEnd2s();
				// Only the first check list is returned when several are related.
				if(objWFIChecks.Count > 0) 
					return objWFIChecks[0];
			}

			return null;
		}
		
		
		/// <summary>
		/// Returns the step that follows the given step on success, or null if there is none.
		/// </summary>
		/// <param name="pobjWFStep"></param>
		/// <returns></returns>
		public ISPFWorkflowStep GetNextWFStep(ISPFWorkflowStep pobjWFStep)
		{
			IObjectDictionary objReturn = null;
			
			if(pobjWFStep != null)
			{
				objReturn = pobjWFStep.IObject.GetEnd1Relationships().GetRels("SPFWorkflowStepSuccessStep", ExpandRelationSource.Next).GetEnd2s();
			}

			if(objReturn != null && objReturn.Count > 0)
			{
				// When several success steps exist, only the first is returned, cast through its
				// ISPFWorkflowStep interface.
				return (ISPFWorkflowStep)objReturn[0].Interfaces["ISPFWorkflowStep"];
			}
			else 
				return null;
		}

		public void ToDoListStepAction(WorkflowActionType ptypCommand, IObjectDictionary pobjSteps, string pstrComments, string pstrMsgToNextStep)
		{
			// The enum member's name becomes the server method name. For example,
			// SaveStepChangesOnly sends a "SaveStepChangesOnly" request with only the steps node,
			// because comments and the message to the next step are added for every other command.
			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, ptypCommand.ToString());

			svrReq.AddQueryElement(pobjSteps.GetObjectsNode());

			if(ptypCommand != WorkflowActionType.SaveStepChangesOnly)
			{
				svrReq.AddQueryElement("Comments", pstrComments);
				svrReq.AddQueryElement("MessageToNextStep", pstrMsgToNextStep);
			}

			svrReq.Execute();

			if(svrReq.HasFailures())
				throw svrReq.GetFailureException();
		}

		/// <summary>
		/// Perform different workflow action on one step object.
		/// </summary>
		/// <param name="ptypCommand"></param>
		/// <param name="pobjStep"></param>
		public void ToDoListStepAction(WorkflowActionType ptypCommand, IObject pobjStep, string pstrComments, string pstrMsgToNextStep)
		{
			if(pobjStep != null)
			{
				// A single step is wrapped in a one-item dictionary built on the by-ref session
				// field, so both overloads send the same Objects node. A null step sends nothing.
				ObjectDictionary objDic = new ObjectDictionary(ref mobjSPFSession);
				objDic.Add(pobjStep);

				ToDoListStepAction(ptypCommand, objDic, pstrComments, pstrMsgToNextStep);
			}
		}
		
		/// <summary>
		/// A document version is first resolved to its document revision. The result is the first
		/// SPFItemWorkflow end-2 whose SPFWorkflowStatus display string is not "WF-C". It is null
		/// when the item lacks ISPFWorkflowItem or the SPFActiveWorkflowCount property, or when
		/// every workflow has that status.
		/// </summary>
		public IObject GetActiveWorkflow(IObject pobjWorkflowItem)
		{
			IObject objReturn = null;
			IObject objWorkflow = null;

			if(pobjWorkflowItem.Interfaces.Contains("ISPFDocumentVersion"))
			{
				ISPFDocumentVersion objVersion = (ISPFDocumentVersion)pobjWorkflowItem.Interfaces["ISPFDocumentVersion"];
				objWorkflow = objVersion.GetDocumentRevision().IObject;
			}
			else
			{
				objWorkflow = pobjWorkflowItem;
			}

			if(objWorkflow != null)
			{
				if(objWorkflow.Interfaces.Contains("ISPFWorkflowItem"))
				{
					// Only the presence of SPFActiveWorkflowCount is tested, not its value.
					if(objWorkflow.Interfaces["ISPFWorkflowItem"].Properties["SPFActiveWorkflowCount"] != null)
					{
						IObjectDictionary objWFs = objWorkflow.GetEnd1Relationships().GetRels("SPFItemWorkflow").GetEnd2s();
						IObjectEnumerator enmWF = objWFs.GetEnumerator();

						while(enmWF.MoveNext())
						{
							if(enmWF.Value.Interfaces["ISPFObjectWorkflow"].Properties["SPFWorkflowStatus"].ToDisplayString() != "WF-C")
							{
								objReturn = (IObject)enmWF.Value;
								break;
							}
						}
					}
				}
			}

			return objReturn;
		}

		/// <summary>
		/// Resolves a document version to its revision, as GetActiveWorkflow does, then asks the
		/// server for the item's related objects. It returns the first one whose class definition
		/// is SPFDesignDocMaster, or null if none has that class.
		/// </summary>
		internal IObject GetToplineProductForWFItem(IObject pobjWorkflowItem)
		{
			IObject objReturn = null;		//Project
			IObject objWorkflow = null;

			if(pobjWorkflowItem.Interfaces.Contains("ISPFDocumentVersion"))
			{
				ISPFDocumentVersion objVersion = (ISPFDocumentVersion)pobjWorkflowItem.Interfaces["ISPFDocumentVersion"];
				objWorkflow = objVersion.GetDocumentRevision().IObject;
			}
			else
			{
				objWorkflow = pobjWorkflowItem;
			}

			//This is the way you retrieve Topline Product Object ID.
			ServerRequest svrReq = new ServerRequest(mobjLoginUser.SPFSession, "RENVATECGetWFItemToplineProduct");
			svrReq.AddQueryElement(objWorkflow.GetObjectNode());
			svrReq.Execute();
			
			if(svrReq.HasFailures())
				throw svrReq.GetFailureException();

			IObjectDictionary objDic = mobjLoginUser.SPFSession.InstantiateContainer(svrReq.Response.SelectSingleNode("Reply/Container"));
			IObjectEnumerator enu = objDic.GetEnumerator();

			while(enu.MoveNext())		//it only has one topline product in the Container
			{
				if(enu.Value.ClassDefinitionUID == "SPFDesignDocMaster")		//only return Project, not PObject
				{
					objReturn = enu.Value;
					break;
				}
			}
			
			return objReturn;
		}

		#region Auxilary Workflow Action Functions

		public void StepReassign(IObject pobjWFStepObj, IObject pobjReAssignTo)
		{
			// The method name comes from WorkflowActionType.ReassignStep. The step travels as an
			// object node and the new assignee as an objects node.
			ServerRequest svrReq = new ServerRequest(mobjSPFSession, WorkflowActionType.ReassignStep.ToString());

			svrReq.AddQueryElement(pobjWFStepObj.GetObjectNode());
			svrReq.AddQueryElement(pobjReAssignTo.GetObjectsNode());
			svrReq.Execute();

			if(svrReq.HasFailures())
			{
				throw svrReq.GetFailureException();
			}
		}

		/// <summary>
		/// Returns false when the claimed indicator is missing or already true. An unclaimed step
		/// needs a claim only when SPFStepGroupAssignInd reads "e1OneUserPerStep" or
		/// "e1OneUserPerRole". A missing indicator leaves the string empty and gives false.
		/// </summary>
		public bool StepNeedsClaim(IObject pobjWFStep)
		{
			if(pobjWFStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepClaimedInd"] != null)
			{
				if(! pobjWFStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepClaimedInd"].ToBoolean())
				{
					string strWorkAssign = string.Empty;

					if(pobjWFStep.Interfaces["ISPFWorkflowStep"].Properties["SPFStepGroupAssignInd"] != null)
						strWorkAssign = pobjWFStep.Interfaces["ISPFWorkflowStep"].Properties["SPFStepGroupAssignInd"].ToDisplayString();

					if(strWorkAssign == "e1OneUserPerStep")
						return true;

					if(strWorkAssign == "e1OneUserPerRole")
					{
						IObjectDictionary objParticipants = pobjWFStep.GetEnd1Relationships().GetRels("EDG_SPFWFStepParticipant").GetEnd2s();
						IObjectEnumerator enu = objParticipants.GetEnumerator();

						while(enu.MoveNext())
						{
							if(enu.Value.ClassDefinitionUID == "SPFRole")
							{
								return true;
							}
						}

						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true only for a claimed step that has original recipients, and only when the
		/// first original recipient's SPFRecipientRole end-2 is an SPFRole. The loop returns on its
		/// first pass, so later recipients are never examined.
		/// </summary>
		public bool StepCanBeUnClaimed(IObject pobjWFStep)
		{
			if(pobjWFStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepClaimedInd"] != null)
			{
				if(pobjWFStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepClaimedInd"].ToBoolean())
				{
					if(pobjWFStep.GetEnd1Relationships().GetRels("SPFOriginalWFStepStepRecipient").Count > 0)
					{
						IObjectDictionary objOriginS = pobjWFStep.GetEnd1Relationships().GetRels("SPFOriginalWFStepStepRecipient").GetEnd2s();
						IObjectEnumerator enmO = objOriginS.GetEnumerator();

						while(enmO.MoveNext())
						{
							IObject objRole = enmO.Value.GetEnd1Relationships().GetRel("SPFRecipientRole").GetEnd2();

							return objRole != null && objRole.ClassDefinitionUID == "SPFRole";
						}
					}
				}
			}

			return false;
		}
			
		/// <summary>
		/// Removes the claiming users from the step and restores the original recipient roles.
		/// </summary>
		/// <param name="pobjWFStep"></param>
		public void UnclaimStep(IObject pobjWFStep)
		{
			// All changes are queued in one container on the step's own session and sent by the
			// single Commit at the end. The step is added after its claimed flag is reset, so that
			// flag change goes with the relationship changes.
			SPFSession objSession = pobjWFStep.SPFSession;
			ContainerObjectDictionary objContainer = new ContainerObjectDictionary(ref objSession);

			IObjectEnumerator enuR = pobjWFStep.GetEnd1Relationships().GetRels("SPFWorkflowStepStepRecipient").GetEnd2s().GetEnumerator();
			while(enuR.MoveNext())
			{
				// The enumerator runs over the relationships themselves, not their end-2 users, so
				// each value is the SPFRecipientUser relationship whose IRel interface gets a
				// "Terminated" delete instruction.
				IObjectEnumerator enu = ((IObjectDictionary)enuR.Value.GetEnd1Relationships().GetRels("SPFRecipientUser")).GetEnumerator();
				while(enu.MoveNext())
				{
						objContainer.CreateDeleteInstruction((IRel)enu.Value.Interfaces["IRel"], "Terminated");
				}

				//put back the original roles
				IObjectEnumerator enu1 = pobjWFStep.GetEnd1Relationships().GetRels("SPFOriginalWFStepStepRecipient").GetEnd2s().GetEnumerator();
				while(enu1.MoveNext())
				{
					// Each SPFRole held by any original recipient is linked back to the current
					// recipient with a new SPFRecipientRole relationship.
					IObjectEnumerator enu2 = enu1.Value.GetEnd1Relationships().GetRels("SPFRecipientRole").GetEnd2s().GetEnumerator();
					while (enu2.MoveNext())
					{
						if(enu2.Value.ClassDefinitionUID == "SPFRole")
							objContainer.CreateRel("SPFRecipientRole", enuR.Value, enu2.Value);
					}
				}
				// Only the first step recipient is processed.
				break;
			}

			pobjWFStep.Interfaces["ISPFObjectWorkflowStep"].Properties["SPFStepClaimedInd"].SetValue("False");
			objContainer.Add(pobjWFStep);
			objContainer.Commit();
		}

		public void MaintainWorkflow(string type, IObject workflowItem, string comments)
		{
			// Only DELETE, REJECT or TERMINATE, compared without regard to case, sends a request.
			// Any other type, a null item, or an item without ISPFWorkflowItem returns silently.
			if (workflowItem != null && workflowItem.Interfaces.Contains("ISPFWorkflowItem") && (type.ToUpper() == "DELETE" || type.ToUpper() == "REJECT" || type.ToUpper() == "TERMINATE"))
			{
				// The method name keeps the caller's casing, so "reject" becomes "rejectWorkflow".
				// The request runs on the workflow item's own session.
				ServerRequest svrReq = workflowItem.SPFSession.CreateRequest(type + "Workflow");
				svrReq.AddQueryElement("OBID", workflowItem.OBID);
				svrReq.AddQueryElement("Comments", comments);
				svrReq.Execute();
				if (svrReq.HasFailures()) throw svrReq.GetFailureException();
			}
		}

		private void OverdueStepsReport(IObject workflowItem, string viewDefName = "OverdueStepsReport", string outputType = "Listview", string templateName = "")
		{
			// A null item or one without ISPFWorkflowItem makes no request. Otherwise the item
			// node goes with the view definition, output type and template name, and the defaults
			// name the OverdueStepsReport view with Listview output and an empty template.
			if (workflowItem != null && workflowItem.Interfaces.Contains("ISPFWorkflowItem"))
			{
				ServerRequest svrReq = workflowItem.SPFSession.CreateRequest("OverdueStepsReport");
				svrReq.AddQueryElement(workflowItem.GetObjectNode());
				svrReq.AddQueryElement("ViewDefName", viewDefName);
				svrReq.AddQueryElement("OutputType", outputType);
				svrReq.AddQueryElement("TemplateName", templateName);
				svrReq.Execute();
				if (svrReq.HasFailures()) throw svrReq.GetFailureException();
			}
		}

		private void WorkflowDetailsReport(IObject workflowItem, string viewDefName = "WorkflowDetails", string outputType = "XHTML", string templateName = "Workflow Details Report Template")
		{
			// Built like the overdue report, but its defaults ask for the WorkflowDetails view as
			// XHTML using the named report template.
			if (workflowItem != null && workflowItem.Interfaces.Contains("ISPFWorkflowItem"))
			{
				ServerRequest svrReq = workflowItem.SPFSession.CreateRequest("WorkflowDetailsReport");
				svrReq.AddQueryElement(workflowItem.GetObjectNode());
				svrReq.AddQueryElement("ViewDefName", viewDefName);
				svrReq.AddQueryElement("OutputType", outputType);
				svrReq.AddQueryElement("TemplateName", templateName);
				svrReq.Execute();
				if (svrReq.HasFailures()) throw svrReq.GetFailureException();
			}
		}

    /// <summary>
    /// Wrapper for the RENVATECGetWorkflowsReport web request.
    /// </summary>
    /// <param name="i_completedWorkflowDays">Completed workflows equal or older than this many days from today will be returned</param>
    /// <returns>A structured object collection of workflows</returns>
		public StructuredObjectCollection RENVATECGetWorkflowsReport(int i_completedWorkflowDays)
		{
			ServerRequest wsReq = mobjSPFSession.CreateRequest("RENVATECGetWorkflowsReport");
			// The day count is sent as its decimal string, so 30 becomes "30".
			wsReq.AddQueryElement("CompletedWorkflowDays", i_completedWorkflowDays.ToString());
			wsReq.Execute();
			if (wsReq.HasFailures()) throw wsReq.GetFailureException();
			// GetElementsByTagName searches the whole response, so the first Container element at
			// any depth is used, not only Reply/Container. That container is then converted to a
			// structured collection.
			return mobjSPFSession.InstantiateContainer(wsReq.Response.GetElementsByTagName("Container").Item(0)).GetStructure();
		}
		#endregion Auxilary Workflow Action Functions

		#endregion
}
