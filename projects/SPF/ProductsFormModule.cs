/*
 * Turns the result of a products form into server changes for inspection plans, routines and CAD
 * files. It creates new plan or routine objects with version containers, replaces or attaches
 * files, and links objects to part revisions, factories, machines, users and workflow items. Every
 * public handler validates its input, queues creates, relationships and delete instructions into
 * one ContainerObjectDictionary, and ends with CommitChanges, which sends the whole container in
 * one WizardProcessor request. File contents go to a vault as each file object is made, before
 * that commit. Uploads, the commit and plan-file processing each run on a worker thread while the
 * UI thread pumps messages behind a wait dialog kept in a static field, and CloseWaitDialog
 * rethrows any exception that dialog holds once the worker has ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Administration;
using System.Threading;
using RENVATEC;

internal static class ProductsFormModule
{
    #region Process File Upload
    /// <summary>
    /// Holds the one wait dialog shown during a worker task. DisplayWaitDialog replaces it and
    /// CloseWaitDialog closes it, so each Display must be followed by its Close before the next one
    /// starts; every caller here runs the two as a pair around a single thread.
    /// </summary>
    private static SPF.WaitDialog mfrmWait;
    /// <summary>
    /// Static events the worker threads raise for progress text and errors. DisplayWaitDialog
    /// subscribes the current dialog's handlers and CloseWaitDialog removes them, so a message
    /// raised while no dialog is shown reaches no one, because of the null checks at each raise.
    /// </summary>
    private delegate void SubTaskStatusChangedEventHandler(object sender, SPF.MessageEventArgs e);
    private static event SubTaskStatusChangedEventHandler SubTaskStatusChanged;
    private delegate void SubTaskErrorRaisedEventHandler(object sender, SPF.ErrorEventArgs e);
    private static event SubTaskErrorRaisedEventHandler SubTaskErrorRaised;
    #endregion

    #region Form Validation

    /// <summary>
    /// Saves into an existing plan or routine. Execute only links mini routines to the .PRG files
    /// already there. Edit replaces all RENVATECFile children with the chosen files. Configuration is
    /// ignored for the duration and restored afterwards.
    /// </summary>
    public static void HandleProductsFormSave(SPF.ProductsFormResult pobjProductsFormResult)
    {
        RENVATECLogger.Verbose("Entering HandleProductsFormSave.");
        SPFSession currSession = pobjProductsFormResult.SPFSession;

        // IgnoreConfig is set to true for the whole save and put back in the finally block, so the
        // caller's value survives both a normal return and an exception from any step, including
        // the validation throws below.
        bool bOriginalIgnoreConfig = currSession.IgnoreConfig;
        currSession.IgnoreConfig = true;
        try
        {
            StructuredObject selStructObj = null;

            // Only the two edit actions and RoutineExecute choose a target. Any other FormAction
            // leaves selStructObj null, so the method returns without building a container or
            // calling CommitChanges.
            if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.InspectionPlanEdit)
            {
                selStructObj = pobjProductsFormResult.SelectedIP;
                
            }
            else if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
            {
                selStructObj = pobjProductsFormResult.SelectedRoutine;
            }
            else if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineExecute)
            {
                selStructObj = pobjProductsFormResult.SelectedRoutine;
            }
            if (selStructObj != null) //Save files to existing IP or Routine
            {
                ContainerObjectDictionary container = null;
                // Execute uploads no program files. It gathers the target's existing children that
                // carry IMMSFile and whose local file name ends in .PRG in any case, e.g.
                // OP10.prg. It passes false, so HandleMiniFilesForRoutine first queues deletion of
                // that .PRG's older RENVATECRefFile references. With no such child, or no
                // MiniRoutines auxiliary file, nothing is queued and the commit sends nothing.
                if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineExecute)
                {
                    container = new ContainerObjectDictionary(ref currSession);
                    List<IObject> lstMiniFiles = new List<IObject>();
                    foreach (StructuredObject structObj in selStructObj.Children)
                    {
                        if (structObj.IObject.Interfaces.Contains("IMMSFile"))
                        {
                            ISPFFile spfFile = (ISPFFile)structObj.IObject.Interfaces["ISPFFile"];
                            if (spfFile.SPFLocalFileName.EndsWith(".PRG", StringComparison.InvariantCultureIgnoreCase))
                            {
                                lstMiniFiles.Add(structObj.IObject);
                            }
                        }
                    }
                    HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstMiniFiles, false);
                }
                else
                {
                    // Edit needs a non-null FilesToSave list, and every path in it must exist on
                    // disk before anything is queued or uploaded. The first missing path stops the
                    // save, with that path appended to the message. An empty list passes this
                    // check: the old files are removed and none are added.
                    if (pobjProductsFormResult.FilesToSave == null)
                    {
                        throw new Exception(Resources.SPFMMSResources.ProductSaveNoFileAdded);
                    }
                    //Check if the files to save exist
                    foreach (string strFile in pobjProductsFormResult.FilesToSave)
                    {
                        if (!File.Exists(strFile))
                        {
                            throw new Exception(Resources.SPFMMSResources.SPFMMSFileNotExist + ":" + strFile);
                        }
                    }
                    // Deletes of the old RENVATECFile children are queued before the new files are
                    // attached, and both travel in this one container, so the server gets the
                    // removal and the additions in the same commit. Each AttachPartFile call
                    // uploads its file to the general vault right away, not at commit time.
                    container = new ContainerObjectDictionary(ref currSession);
                    
                    
                    //First remove file
                    RemovePartFile(container, selStructObj);

                    //Add new files
                    List<IObject> lstNewAttachedFiles = new List<IObject>();
                    foreach (string strFileName in pobjProductsFormResult.FilesToSave)
                    {
                        //Program files
                        IObject iobjFile = AttachPartFile(pobjProductsFormResult.RENVATECLoginUser, container, selStructObj.IObject, new FileInfo(strFileName));
                        lstNewAttachedFiles.Add(iobjFile);
                    }
                    // HandleRoutineAssignment is also reached for InspectionPlanEdit, but its
                    // switch has no case for that action, so only RoutineEdit changes factory,
                    // machine and access assignments here. Mini routines are linked only for
                    // RoutineEdit, with true, because the .PRG is one of the files just attached
                    // and has no older references to look up.
                    HandleRoutineAssignment(container, pobjProductsFormResult, selStructObj.IObject);
                    if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
                        HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstNewAttachedFiles, true);
                }
                // Both branches end here. CommitChanges returns at once when the container is
                // empty; otherwise it blocks behind the wait dialog until the server request has
                // finished.
                CommitChanges(pobjProductsFormResult, container);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            currSession.IgnoreConfig = bOriginalIgnoreConfig;
        }
    }
    #endregion

    #region Routine Handling
    /// <summary>
    /// Creates a new version of the selected plan or routine instead of changing it. The new object
    /// copies the selected object's class, name and description, gets the next version number,
    /// joins its version container, receives the chosen files and is linked to a part revision,
    /// while the selected object itself is left as it is. Only InspectionPlanEdit and RoutineEdit
    /// do anything; other actions pass validation and then return without a commit.
    /// </summary>
    public static void HandleProductsFormSaveNewVersion(SPF.ProductsFormResult pobjProductsFormResult)
    {
        RENVATECLogger.Verbose("Entering HandleProductsFormSaveNewVersion");
        // Validation runs before any object is created: a null FilesToSave list or any missing
        // path throws, so nothing is uploaded for a selection that is only partly valid.
        if (pobjProductsFormResult.FilesToSave == null)
        {
            throw new Exception(Resources.SPFMMSResources.ProductSaveNoFileAdded);
        }
        //Check if the files to save exist
        foreach (string strFile in pobjProductsFormResult.FilesToSave)
        {
            if (!File.Exists(strFile))
            {
                throw new Exception(Resources.SPFMMSResources.SPFMMSFileNotExist + ":" + strFile);
            }
        }

        StructuredObject currStructObj = null;
        IObject parentObj = null;
        VersioningType type = VersioningType.RENVATECProgramVersions;
        string strNewRevision = string.Empty;
        string strInterfaceName = string.Empty;
        try
        {
            if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.InspectionPlanEdit)
            {
                currStructObj = pobjProductsFormResult.SelectedIP;
                // IsCurrentPart picks the single part document that supplies the parent revision
                // object, the product ID and the revision together, so all three always come from
                // the same document. The revision becomes the new object's revision and, with the
                // name and product ID, the key passed to GetNextVersion.
                if (pobjProductsFormResult.IsCurrentPart)
                {
                    parentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject;
                    strInterfaceName = pobjProductsFormResult.CurrentPartComplexDocument.ProductID;
                    strNewRevision = pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision;
                }
                else
                {
                    parentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentRevision.IObject;
                    strInterfaceName = pobjProductsFormResult.PreviousPartComplexDocument.ProductID;
                    strNewRevision = pobjProductsFormResult.PreviousPartComplexDocument.ProductRevision;
                }
                type = VersioningType.RENVATECInspectionPlanVersions;
            }
            else if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
            {
                currStructObj = pobjProductsFormResult.SelectedRoutine;
                if (pobjProductsFormResult.IsCurrentPart)
                {
                    parentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject;
                    strInterfaceName = pobjProductsFormResult.CurrentPartComplexDocument.ProductID;
                    strNewRevision = pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision;
                }
                else
                {
                    parentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentRevision.IObject;
                    strInterfaceName = pobjProductsFormResult.PreviousPartComplexDocument.ProductID;
                    strNewRevision = pobjProductsFormResult.PreviousPartComplexDocument.ProductRevision;
                }
                type = VersioningType.RENVATECProgramVersions;
            }
            if (currStructObj != null) //Save files to existing IP or Routine
            {
                List<IObject> lstNewAttachedObject = new List<IObject>();
                SPFSession clSession = pobjProductsFormResult.SPFSession;

                ContainerObjectDictionary container = new ContainerObjectDictionary(ref clSession);
                IObject newAttachedObject = null;
                // GetNextVersion is keyed by the selected object's name, the product ID and the
                // revision. Its NextVersion is written on the new object, and its
                // VersionContainer, when present, decides whether HandleVersioning extends that
                // container or creates a fresh one.
                RENVATECUtilsVersioning versionUtils = new RENVATECUtilsVersioning(pobjProductsFormResult.RENVATECLoginUser);
                //Get versioning
                VersioningResult versionResult = versionUtils.GetNextVersion(type, currStructObj.IObject.Name, strInterfaceName, strNewRevision);
                newAttachedObject = CreateNewAttachedObject(container, currStructObj, strNewRevision, versionResult.NextVersion);
                HandleVersioning(container, versionResult, newAttachedObject, strInterfaceName, strNewRevision);

                //Add new files
                foreach (string strFileName in pobjProductsFormResult.FilesToSave)
                {
                    //Program files
                    IObject iobjFile = AttachPartFile(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, new FileInfo(strFileName));
                    lstNewAttachedObject.Add(iobjFile);
                }
                //Connect new version object with current part revision
                ConnectNewObjectToPart(container, parentObj, newAttachedObject);
                //Handle new machine model

                if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit && pobjProductsFormResult.Machine != null)
                {
                    // For routines, the machine chosen on the form is stored as two text
                    // properties, factory name and machine name, on the new object's
                    // IMMSProgramMachineModel interface rather than as a relationship. A null
                    // Machine leaves both unset.
                    newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].SetValue(pobjProductsFormResult.Machine.FactoryName);
                    newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].SetValue(pobjProductsFormResult.Machine.Name);
                }
                // The first .PRG among the newly attached files receives the MiniRoutines
                // references; true means no earlier references are searched for, since the file
                // objects were just created.
                if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
                    HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstNewAttachedObject, true);
                CommitChanges(pobjProductsFormResult, container);
            }
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Creates a brand-new plan or routine for the chosen FormAction. Each case keeps the same
    /// order: get the next version, create the object, file it in a version container, attach and
    /// upload the files, link it to a part revision, then add the routine-only links and the
    /// workflow result link. InspectionPlanCreateFrom and RoutineCreateFromRoutine copy the
    /// selected object's class, name and description; the other cases use pstrName. pobjCreatedCAD
    /// is read only by the from-file and CAD cases.
    /// </summary>
    public static void HandleProductsFormCreate(SPF.ProductsFormResult pobjProductsFormResult, string pstrName, CADPart pobjCreatedCAD = null)
    {
        RENVATECLogger.Verbose("Entering HandleProductsFormCreate");
        //Check if the file to save
        if (pobjProductsFormResult.FilesToSave == null)
        {
            throw new Exception(Resources.SPFMMSResources.ProductSaveNoFileAdded);
        }
        foreach (string strFile in pobjProductsFormResult.FilesToSave)
        {
            if (!File.Exists(strFile))
            {
                throw new Exception(Resources.SPFMMSResources.SPFMMSFileNotExist + ":" + strFile);
            }
        }

        IObject newAttachedObject = null;
        SPFSession clSession = pobjProductsFormResult.SPFSession;
        //Create container and new object
        ContainerObjectDictionary container = new ContainerObjectDictionary(ref clSession);
        // The original IgnoreConfig value is saved before the try, so the finally block can
        // restore it whichever step fails.
        bool originalIgnoreConfig = container.SPFSession.IgnoreConfig;

        RENVATECUtilsVersioning versionUtils = new RENVATECUtilsVersioning(pobjProductsFormResult.RENVATECLoginUser);
        VersioningResult versionResult = null;


        try
        {
            container.SPFSession.IgnoreConfig = true;
            string strNewProductRevision = string.Empty;
            IObject parentObj = null;
            switch (pobjProductsFormResult.FormAction)
            {
                case SPF.ProductFormAction.InspectionPlanCreateFrom:
                    // FromSelectedRevision takes both the revision and the parent revision object
                    // from PreviousPartComplexDocument; any other choice takes them from
                    // CurrentPartComplexDocument. The product ID always comes from the current
                    // document, so, for example, revision B of the previous document is paired
                    // with the current document's product ID in the version lookup and in a new
                    // version container.
                    if (pobjProductsFormResult.CreateFromRevision == SPF.ProductFormCreateFromRevisions.FromSelectedRevision)
                    {
                        strNewProductRevision = pobjProductsFormResult.PreviousPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentRevision.IObject;
                    }
                    else
                    {
                        strNewProductRevision = pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject;
                    }
                    // The version lookup uses the selected plan's name, and the new plan copies
                    // that plan's class, name and description through the StructuredObject
                    // overload.
                    versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECInspectionPlanVersions, pobjProductsFormResult.SelectedIP.IObject.Name, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);
                    newAttachedObject = CreateNewAttachedObject(container, pobjProductsFormResult.SelectedIP, strNewProductRevision, versionResult.NextVersion);
                    HandleVersioning(container, versionResult, newAttachedObject, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);

                    AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                    ConnectNewObjectToPart(container, parentObj, newAttachedObject);
                    HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    break;
                case SPF.ProductFormAction.InspectionPlanCreateNew:
                    // A new plan is named by pstrName, gets the current part's revision and an
                    // empty description, and is always attached to the current part's revision
                    // object.
                    versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECInspectionPlanVersions, pstrName, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision);
                    newAttachedObject = CreateNewAttachedObject(container, "RENVATECInspectionPlan", pstrName, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision, versionResult.NextVersion, "");
                    HandleVersioning(container, versionResult, newAttachedObject, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision);

                    AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                    ConnectNewObjectToPart(container, pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject, newAttachedObject);
                    HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    break;

                case SPF.ProductFormAction.RoutineCreateFromInspectionPlan:
                    if (pobjProductsFormResult.CreateFromRevision == SPF.ProductFormCreateFromRevisions.FromSelectedRevision)
                    {
                        strNewProductRevision = pobjProductsFormResult.PreviousPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentRevision.IObject;
                    }
                    else
                    {
                        strNewProductRevision = pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject;
                    }
                    // A routine made from a plan is a new RENVATECProgram named pstrName. The
                    // selected plan supplies only the RENVATECPlanRoutines link below, not the
                    // name or description.
                    versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECProgramVersions, pstrName, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);
                    newAttachedObject = CreateNewAttachedObject(container, "RENVATECProgram", pstrName, strNewProductRevision, versionResult.NextVersion, "");
                    HandleVersioning(container, versionResult, newAttachedObject, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);

                    // The list of attached file objects is kept because HandleMiniFilesForRoutine
                    // looks in it for the .PRG that receives the MiniRoutines references.
                    List<IObject> lstNewFiles = AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                    ConnectNewObjectToPart(container, parentObj, newAttachedObject);
                    // Only a routine created from a plan gets a RENVATECPlanRoutines link, and it
                    // points to the selected plan.
                    ConnectRoutineToPlan(container, pobjProductsFormResult, newAttachedObject);
                    if (pobjProductsFormResult.Machine != null)
                    {
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].SetValue(pobjProductsFormResult.Machine.FactoryName);
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].SetValue(pobjProductsFormResult.Machine.Name);
                    }
                    // Factory, machine and user assignments from the routine assignment form are
                    // queued for the new routine; when the form result holds no assignment form
                    // this call does nothing.
                    HandleRoutineAssignment(container, pobjProductsFormResult, newAttachedObject);
                    HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstNewFiles, true);
                    HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    break;
                case SPF.ProductFormAction.RoutineCreateFromRoutine:
                    if (pobjProductsFormResult.CreateFromRevision == SPF.ProductFormCreateFromRevisions.FromSelectedRevision)
                    {
                        strNewProductRevision = pobjProductsFormResult.PreviousPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentRevision.IObject;
                    }
                    else
                    {
                        strNewProductRevision = pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision;
                        parentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject;
                    }
                    // Copying a routine asks GetNextVersion about the selected routine's name and
                    // keeps that routine's class, name and description on the new object. Unlike
                    // the plan-based case above, no plan link is made.
                    versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECProgramVersions, pobjProductsFormResult.SelectedRoutine.IObject.Name, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);
                    newAttachedObject = CreateNewAttachedObject(container, pobjProductsFormResult.SelectedRoutine, strNewProductRevision, versionResult.NextVersion);
                    HandleVersioning(container, versionResult, newAttachedObject, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, strNewProductRevision);

                    lstNewFiles = AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                    ConnectNewObjectToPart(container, parentObj, newAttachedObject);
                    if (pobjProductsFormResult.Machine != null)
                    {
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].SetValue(pobjProductsFormResult.Machine.FactoryName);
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].SetValue(pobjProductsFormResult.Machine.Name);
                    }
                    HandleRoutineAssignment(container, pobjProductsFormResult, newAttachedObject);
                    HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstNewFiles, true);
                    HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    break;
                case SPF.ProductFormAction.RoutineCreateNew:
                    // pstrName and the current part's revision name the new routine, and it is
                    // always attached to the current part's revision object, whatever
                    // CreateFromRevision says.
                    versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECProgramVersions, pstrName, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision);
                    newAttachedObject = CreateNewAttachedObject(container, "RENVATECProgram", pstrName, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision, versionResult.NextVersion, "");
                    HandleVersioning(container, versionResult, newAttachedObject, pobjProductsFormResult.CurrentPartComplexDocument.ProductID, pobjProductsFormResult.CurrentPartComplexDocument.ProductRevision);

                    lstNewFiles = AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                    ConnectNewObjectToPart(container, pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject, newAttachedObject);
                    if (pobjProductsFormResult.Machine != null)
                    {
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].SetValue(pobjProductsFormResult.Machine.FactoryName);
                        newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].SetValue(pobjProductsFormResult.Machine.Name);
                    }
                    HandleRoutineAssignment(container, pobjProductsFormResult, newAttachedObject);
                    HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    HandleMiniFilesForRoutine(container, pobjProductsFormResult, lstNewFiles, true);
                    break;
                case SPF.ProductFormAction.RoutineCreateFromFile:
                case SPF.ProductFormAction.CADCreate:
                case SPF.ProductFormAction.CADInsert:
                case SPF.ProductFormAction.CADRevise:
                    // These four actions act only when a CAD part is passed in; without one they
                    // queue nothing and CommitChanges returns without contacting the server. The
                    // part's own complex document supplies the product ID and revision, and the
                    // parent is the SPFDesignDocRevision found for the part name, product ID and
                    // revision. Mini routine files are not linked in this group.
                    if (pobjCreatedCAD != null)
                    {
                        versionResult = versionUtils.GetNextVersion(VersioningType.RENVATECProgramVersions, pstrName, pobjCreatedCAD.ComplexDocument.ProductID, pobjCreatedCAD.ComplexDocument.ProductRevision);
                        newAttachedObject = CreateNewAttachedObject(container, "RENVATECProgram", pstrName, pobjCreatedCAD.ComplexDocument.ProductRevision, versionResult.NextVersion, "");
                        HandleVersioning(container, versionResult, newAttachedObject, pobjCreatedCAD.ComplexDocument.ProductID, pobjCreatedCAD.ComplexDocument.ProductRevision);

                        lstNewFiles = AttachPartFiles(pobjProductsFormResult.RENVATECLoginUser, container, newAttachedObject, pobjProductsFormResult.FilesToSave);
                        IObject iobjExternalProductRevision = GetRevisionByNameIDAndRevision(clSession, "IMMSExternalProductRevision", pobjCreatedCAD.PartName, pobjCreatedCAD.ProductID, pobjCreatedCAD.ComplexDocument.ProductRevision);
                        ConnectNewObjectToPart(container, iobjExternalProductRevision, newAttachedObject);
                        if (pobjProductsFormResult.Machine != null)
                        {
                            newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].SetValue(pobjProductsFormResult.Machine.FactoryName);
                            newAttachedObject.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].SetValue(pobjProductsFormResult.Machine.Name);
                        }
                        HandleRoutineAssignment(container, pobjProductsFormResult, newAttachedObject);
                        HandleResultOfToDoListItem(container, pobjProductsFormResult, newAttachedObject);
                    }
                    break;
                // CADEdit and any other action create nothing, and the empty container makes
                // CommitChanges return at once.
                case SPF.ProductFormAction.CADEdit:
                    break;
                default:
                    break;
            }
            // Every case shares this single commit, so the new object, its version container, its
            // files and its links reach the server in one request.
            CommitChanges(pobjProductsFormResult, container);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            container.SPFSession.IgnoreConfig = originalIgnoreConfig;
        }
    }

    /// <summary>
    /// The first auxiliary .xml that is not a MiniRoutines file is taken as the plan file. On
    /// create, the UID of the last created RENVATECProgram is used. RoutineCreateFromFile never
    /// processes it.
    /// </summary>
    public static void HandlePlanFileForRoutine(SPF.ProductsFormResult pobjProductsFormResult, bool pbCreateNew)
    {
        RENVATECLogger.Verbose("Entering HandlePlanFileForRoutine");
        string strMiniRoutineName = string.Empty;
        string strPlanUID = string.Empty;
        // Only files that exist are considered. The extension is compared in upper case, so
        // plan.xml and PLAN.XML both match. The loop stops at the first match, so for a list of
        // A_MiniRoutines.xml, Plan.xml, Other.xml the plan file is Plan.xml and Other.xml is
        // ignored.
        if (pobjProductsFormResult.AuxiliaryFiles != null && pobjProductsFormResult.AuxiliaryFiles.Count > 0)
        {
            foreach (string strAddFile in pobjProductsFormResult.AuxiliaryFiles)
            {
                if (File.Exists(strAddFile))
                {
                    string strFileName = Path.GetFileNameWithoutExtension(strAddFile);
                    string strFileExt = Path.GetExtension(strAddFile);
                    if (strFileExt.ToUpper() == ".XML")
                    {
                        if (strFileName.ToUpper().EndsWith("MiniRoutines".ToUpper()))
                        {
                            continue;
                        }
                        else
                        {
                            strMiniRoutineName = strAddFile;
                            break;
                        }
                    }
                }
            }
        }
        if (!string.IsNullOrEmpty(strMiniRoutineName))
        {
            if (pbCreateNew)
            {
                // On create the UID comes from CreatedItems. If the list is null or empty, or
                // holds no RENVATECProgram, strPlanUID stays empty and nothing is processed. On
                // edit the selected routine's UID is used.
                if (pobjProductsFormResult.CreatedItems != null && pobjProductsFormResult.CreatedItems.Count > 0)
                {
                    IObjectEnumerator enuCreatedItem = pobjProductsFormResult.CreatedItems.GetEnumerator();
                    while (enuCreatedItem.MoveNext())
                    {
                        if (enuCreatedItem.Value.ClassDefinitionUID == "RENVATECProgram")
                        {
                            strPlanUID = enuCreatedItem.Value.UID;
                        }
                    }
                }
            }
            else
            {
                strPlanUID = pobjProductsFormResult.SelectedRoutine.IObject.UID;
            }
            if (!string.IsNullOrEmpty(strPlanUID))
            {
                // Inspection plan actions and RoutineExecute fall to default, so a plan file is
                // sent to the server only for the routine create and edit actions and the three
                // CAD actions.
                switch (pobjProductsFormResult.FormAction)
                {
                    case SPF.ProductFormAction.RoutineCreateFromInspectionPlan:
                    case SPF.ProductFormAction.RoutineCreateFromRoutine:
                    case SPF.ProductFormAction.RoutineCreateNew:
                    case SPF.ProductFormAction.RoutineEdit:
                    case SPF.ProductFormAction.CADCreate:
                    case SPF.ProductFormAction.CADInsert:
                    case SPF.ProductFormAction.CADRevise:
                        ProcessPlanFileForRoutine(pobjProductsFormResult.SPFSession, strPlanUID, strMiniRoutineName);
                        break;
                    case SPF.ProductFormAction.RoutineCreateFromFile:
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Runs the server-side plan-file processing on a worker thread while the UI thread keeps
    /// pumping messages, so the form still paints but this call blocks until the thread ends. The
    /// dialog is shown before the status event is raised, so its handler is already subscribed and
    /// receives the message.
    /// </summary>
    private static void ProcessPlanFileForRoutine(SPFSession pobjSPFSession, string pstrRoutineUID, string pstrPlanFile)
    {
        DisplayWaitDialog();

        if (SubTaskStatusChanged != null)
        {
            SubTaskStatusChanged(pobjSPFSession, new SPF.MessageEventArgs(Resources.SPFMMSResources.ProcessingPlanFile));
        }

        Thread thProgressMonitor = new Thread(new ParameterizedThreadStart(OnProcessPlanFileForRoutine));
        // The arguments travel as a List of object in a fixed order: session, routine UID, plan
        // file path. OnProcessPlanFileForRoutine reads them back at indexes 0, 1 and 2, so both
        // sides must change together.
        List<object> arguments = new List<object>();
        arguments.Add(pobjSPFSession);
        arguments.Add(pstrRoutineUID);
        arguments.Add(pstrPlanFile);
        thProgressMonitor.Start(arguments);
        // Application.DoEvents inside the IsAlive loop keeps the wait dialog painting; it also
        // lets other UI events of the application run during the wait.
        while (thProgressMonitor.IsAlive)
        {
            Application.DoEvents();
        }

        // After the thread has ended, CloseWaitDialog throws the dialog's SubTaskException if it
        // holds one, so a worker error reaches this method's caller on the calling thread.
        CloseWaitDialog();
    }

    private static void OnProcessPlanFileForRoutine(object pobjArg)
    {
        RENVATECLogger.Verbose("Entering OnProcessPlanFileForRoutine");
        List<object> arguments = (List<object>)pobjArg;
        SPFSession pobjSPFSession = (SPFSession)arguments[0];
        string pstrRoutineUID = System.Convert.ToString(arguments[1]);
        string pstrPlanFile = System.Convert.ToString(arguments[2]);
        try
        {
            // The plan file is first uploaded through the session, and only its bare file name
            // comes back and is sent as FileName; C:\Work\Plan.xml, for example, is sent as
            // Plan.xml.
            string strPlanFilePathOnServer = UploadFileToServer(pobjSPFSession, pstrPlanFile);
            ServerRequest svrRequest = pobjSPFSession.CreateRequest("RENVATECProcessPlanFileForRoutine");
            svrRequest.AddQueryElement("RoutineUID", pstrRoutineUID);
            svrRequest.AddQueryElement("FileName", strPlanFilePathOnServer);
            HelperModule.ExecuteServerRequest(svrRequest);
        }
        catch (Exception ex)
        {
            // Exceptions are not rethrown on the worker thread. They go to SubTaskErrorRaised,
            // which the wait dialog has subscribed to, and can reach the caller only through
            // CloseWaitDialog.
            if (SubTaskErrorRaised != null)
            {
                SubTaskErrorRaised(pobjSPFSession, new SPF.ErrorEventArgs(ex));
            }
        }
    }

    #endregion

    #region CAD
    /// <summary>
    /// Replaces the CAD file of a part document. It queues deletion of each existing CAD
    /// composition link, creates and uploads the new file, links it to the document and to a vault,
    /// and commits. Unlike the program files, the parent here is the DocumentVersion object, not
    /// the DocumentRevision.
    /// </summary>
    public static void HandleProductsFormCADSave(SPF.ProductsFormResult pobjProductsFormResult, string pstrFileName)
    {
        RENVATECLogger.Verbose("Entering HandleProductsFormCADSave");
        //Check if the file to save
        if(!File.Exists(pstrFileName))
        {
            throw new Exception(Resources.SPFMMSResources.SPFMMSFileNotExist + " : " + pstrFileName);
        }

        SPFSession clSession = pobjProductsFormResult.SPFSession;
        ContainerObjectDictionary container = new ContainerObjectDictionary(ref clSession);
        IObject objVault = null;
        IObject oParentObj = pobjProductsFormResult.CurrentPartComplexDocument.DocumentVersion.IObject;
        // For the two edit actions with IsCurrentPart false, the previous part's document version
        // is the parent; every other case keeps the current part's version.
        if (pobjProductsFormResult.FormAction == SPF.ProductFormAction.InspectionPlanEdit || 
            pobjProductsFormResult.FormAction == SPF.ProductFormAction.RoutineEdit)
        {
            if (!pobjProductsFormResult.IsCurrentPart)
            {
                oParentObj = pobjProductsFormResult.PreviousPartComplexDocument.DocumentVersion.IObject;
            }
        }
        //Find and delete the old CAD file
        IRelDictionary iRelDict = oParentObj.GetEnd2Relationships().GetRels("SPFFileComposition");
        IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
        while (iobjEnum.MoveNext())
        {
            IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
            IObject iFileObjectToDelete = rel.GetEnd1();
            if (iFileObjectToDelete.Interfaces.Contains("IMMSCADFile"))
            {
                if (objVault == null)
                {
                    objVault = iFileObjectToDelete.GetEnd1Relationships().GetRel("SPFFileVault").GetEnd2();    
                }
                container.CreateDeleteInstruction(rel, "Deleted");
            }
        }
        //Add the new CAD file
        SPF.Client.Schema.FileCreationResult attFileFileType = CreateFileObject(clSession, "RENVATECFile", new FileInfo(pstrFileName));
        // IMMSCADFile is added when the new file object lacks it, so the next CAD save finds this
        // file with the same check and replaces it.
        if (!attFileFileType.File.Interfaces.Contains("IMMSCADFile"))
            attFileFileType.File.Interfaces.Add("IMMSCADFile");
        container.Add(attFileFileType.File);
        container.Add(attFileFileType.RelFileFileType.IObject);
        ISPFFile ispfFileAdded = (ISPFFile)attFileFileType.File.Interfaces["ISPFFile"];
        // With no earlier CAD file to take a vault from, the vault of the login user's current
        // configuration is used; if there is none, the save throws before anything is uploaded,
        // naming the configuration item.
        if (objVault == null)
        {
            objVault = pobjProductsFormResult.RENVATECLoginUser.GetVaultForCurrentConfiguration();
            if (objVault == null)
            {
                throw new Exception(Resources.SPFMMSResources.SPFNoVaultConfigured + " " + pobjProductsFormResult.RENVATECLoginUser.CreateConfigurationItem.Name);
            }
        }
        // The vault upload runs now, on its own worker thread and ahead of CommitChanges, so the
        // file content is sent before the object and its relationships are.
        UploadFileToVault(ispfFileAdded, objVault);
        //Associate the file with the object
        IRel relFileComposition = SPF.Client.Schema.Utilities.CreateRel(clSession, "SPFFileComposition", ispfFileAdded.IObject, oParentObj);
        container.Add(relFileComposition.IObject);
        IRel relFileVault = SPF.Client.Schema.Utilities.CreateRel(clSession, "SPFFileVault", ispfFileAdded.IObject, objVault);
        container.Add(relFileVault.IObject);
        //Save to server
        CommitChanges(pobjProductsFormResult, container);
    }
    #endregion

    #region Utilities
    /// <summary>
    /// Looks up the IMMSInspectionPlanVersions container by the plan's name, product ID and
    /// revision, and returns the last plan in its RENVATECInspectionPlanVersionsPlan list after
    /// Sort(). If no container matches, or it lists no plans, the plan passed in is returned
    /// unchanged.
    /// </summary>
    private static IObject GetLatestPlan(string pstrProductID, string pstrCurrentRevision, IObject pobjPlan)
    {

        IObject latestRevisionVersion = pobjPlan;
        IObject latestVersion = GetRevisionByNameIDAndRevision(pobjPlan.SPFSession, "IMMSInspectionPlanVersions", pobjPlan.Name, pstrProductID, pstrCurrentRevision);
        if (latestVersion != null)
        {
            IObjectDictionary revisionPlanDict = latestVersion.GetEnd1Relationships().GetRels("RENVATECInspectionPlanVersionsPlan").GetEnd2s();
            revisionPlanDict.Sort();
            IObjectEnumerator ienumVersions = revisionPlanDict.GetEnumerator();
            while (ienumVersions.MoveNext())
            {
                latestRevisionVersion = ienumVersions.Value;
            }
        }
        return latestRevisionVersion;
    }

    /// <summary>
    /// Finds the plan a routine was made from through RENVATECPlanRoutines, where
    /// ConnectRoutineToPlan puts the plan at End1. It takes the first such plan and returns the
    /// latest plan for the given product ID and revision, or null when the routine has no plan
    /// link.
    /// </summary>
    internal static IObject GetCurrentPlanFromOldRoutine(string pstrProductID, string pstrCurrentRevision, StructuredObject pobjOldRoutine)
    {
        IObject currentUniRevision = null;
        IObjectDictionary relatedObjects = pobjOldRoutine.IObject.GetEnd2Relationships().GetRels("RENVATECPlanRoutines").GetEnd1s();
        if (relatedObjects.Count > 0)
        {
            IObject potentialPlanVersion = relatedObjects.get_Item(0);
            currentUniRevision = GetLatestPlan(pstrProductID, pstrCurrentRevision, potentialPlanVersion);
        }
        return currentUniRevision;
    }

    /// <summary>
    /// Queues a delete by UID for each direct child whose class is RENVATECFile; children of any
    /// other class stay in place. Nothing is removed on the server until the container is
    /// committed.
    /// </summary>
    private static void RemovePartFile(ContainerObjectDictionary pobjContainer, StructuredObject pobjAttached)
    {
        RENVATECLogger.Verbose("Entering RemovePartFile");
        foreach (StructuredObject soChild in pobjAttached.Children)
        {
            if (soChild.IObject.ClassDefinitionUID == "RENVATECFile")
            {
                pobjContainer.CreateDeleteInstruction(soChild.IObject.UID, "Deleted", soChild.IObject.ClassDefinitionUID);
            }
        }
    }

    /// <summary>
    /// Only the first RENVATECProgramMachineModel relationship is looked at, because of the break. A
    /// relationship to another model is deleted and the new one created. A relationship that
    /// already points to this model leaves everything as it is, even though the flag name suggests
    /// otherwise.
    /// </summary>
    private static void UpdateMachineModelForRoutine(ContainerObjectDictionary pobjContainer, IObject pobjRoutine, IObject pobjMachineModel)
    {
        // The flag starts true, so a routine with no RENVATECProgramMachineModel relationship at
        // all also gets one created.
        bool bHasMachineModel = true;
        IRelDictionary relDict = pobjRoutine.GetEnd1Relationships().GetRels("RENVATECProgramMachineModel");
        IObjectEnumerator ienumReldict = relDict.GetEnumerator();
        while (ienumReldict.MoveNext())
        {
            IRel rel = (IRel)ienumReldict.Value.Interfaces["IRel"];
            if (rel.GetEnd2().UID != pobjMachineModel.UID)
            {
                pobjContainer.CreateDeleteInstruction(rel, "Deleted");
            }
            else
            {
                bHasMachineModel = false;
            }
            break;
        }

        if (bHasMachineModel)
            pobjContainer.CreateRel("RENVATECProgramMachineModel", pobjRoutine, pobjMachineModel);
    }

    /// <summary>
    /// Attaches each path in order through AttachPartFile and returns the file objects in the same
    /// order. An empty list gives an empty result; a null list throws in the foreach.
    /// </summary>
    internal static List<IObject> AttachPartFiles(RENVATECLoginUser pobjLoginUser, ContainerObjectDictionary pobjContainer, IObject pobjAttached, List<string> pobjFiles)
    {
        List<IObject> lstNewAttachedObjects = new List<IObject>();
        foreach (string strFileName in pobjFiles)
        {
            IObject iobjFile = AttachPartFile(pobjLoginUser, pobjContainer, pobjAttached, new FileInfo(strFileName));            
            lstNewAttachedObjects.Add(iobjFile);
        }
        return lstNewAttachedObjects;
    }

    /// <summary>
    /// Queues the target object, a new RENVATECFile with its file type link, an SPFFileComposition
    /// link from the file to the target and an SPFFileVault link from the file to the general
    /// vault. The file content is uploaded to that vault before this method returns, so the upload
    /// never waits for the commit.
    /// </summary>
    private static IObject AttachPartFile(RENVATECLoginUser pobjLoginUser, ContainerObjectDictionary pobjContainer, IObject pobjAttached, FileInfo pobjFileInfo)
    {
        RENVATECLogger.Verbose("Entering AttachPartFile");
        pobjContainer.Add(pobjAttached);
        FileCreationResult result = CreateFileObject(pobjLoginUser.SPFSession, "RENVATECFile", pobjFileInfo);
        pobjContainer.Add(result.File);
        pobjContainer.Add(result.RelFileFileType.IObject);
        IObject vaultObject = pobjLoginUser.GetVaultGeneral();
        ISPFFile ispfFileAdded = (ISPFFile)result.File.Interfaces["ISPFFile"];
        UploadFileToVault(ispfFileAdded, vaultObject);
        IRel relFileComposition = SPF.Client.Schema.Utilities.CreateRel(pobjLoginUser.SPFSession, "SPFFileComposition", ispfFileAdded.IObject, pobjAttached);
        pobjContainer.Add(relFileComposition.IObject);
        IRel relFileVault = SPF.Client.Schema.Utilities.CreateRel(pobjLoginUser.SPFSession, "SPFFileVault", ispfFileAdded.IObject, vaultObject);
        pobjContainer.Add(relFileVault.IObject);
        return result.File;
    }

    /// <summary>
    /// Uploads every existing "*MiniRoutines.xml" auxiliary file as an RENVATECRefFile and links it to
    /// the first .PRG file of the routine. If either is missing, nothing is done.
    /// </summary>
    private static void HandleMiniFilesForRoutine(ContainerObjectDictionary pobjContainer, SPF.ProductsFormResult pobjProductsFormResult, List<IObject> pobjFiles, bool pbNewRoutineFiles = true)
    {
        List<string> lstMiniRoutineName = null;
        if (pobjProductsFormResult.AuxiliaryFiles != null && pobjProductsFormResult.AuxiliaryFiles.Count > 0)
        {
            foreach (string strAddFile in pobjProductsFormResult.AuxiliaryFiles)
            {
                if (File.Exists(strAddFile))
                {
                    string strFileName = Path.GetFileNameWithoutExtension(strAddFile);
                    string strFileExt = Path.GetExtension(strAddFile);
                    // Every existing auxiliary file whose extension is .xml in any case and whose
                    // name without extension ends in MiniRoutines is collected, e.g.
                    // Part1_MiniRoutines.xml and miniroutines.XML, while Plan.xml is left to
                    // HandlePlanFileForRoutine.
                    if (strFileExt.ToUpper() == ".XML")
                    {
                        if (strFileName.EndsWith("MiniRoutines", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (lstMiniRoutineName == null)
                                lstMiniRoutineName = new List<string>();
                            lstMiniRoutineName.Add(strAddFile);
                        }
                    }
                }
            }
        }

        IObject iobjPlanFile = null;
        // Only the first file whose local name ends in .PRG in any case receives the references; a
        // second .PRG in the same list gets none.
        foreach (IObject iobjAdded in pobjFiles)
        {
            ISPFFile spfFile = (ISPFFile)iobjAdded.Interfaces["ISPFFile"];
            if (spfFile.SPFLocalFileName.EndsWith(".PRG", StringComparison.InvariantCultureIgnoreCase))
            {
                iobjPlanFile = iobjAdded;
                break;
            }
        }

        if (lstMiniRoutineName != null && iobjPlanFile != null)
        {
            // When existing files are reused (execute), earlier RENVATECRefFile mini routines of the
            // .PRG file are deleted first so they are replaced, not added twice.
            if (!pbNewRoutineFiles)
            {
                //delete existing mini routine files
                IObjectDictionary iObjectDict = iobjPlanFile.GetEnd1Relationships().GetRels("RENVATECRoutineMiniRoutines").GetEnd2s();
                IObjectEnumerator iObjenum = iObjectDict.GetEnumerator();
                while (iObjenum.MoveNext())
                {
                    if (iObjenum.Value.ClassDefinitionUID == "RENVATECRefFile")
                    {
                        pobjContainer.CreateDeleteInstruction(iObjenum.Value.UID, "Deleted", iObjenum.Value.ClassDefinitionUID);
                    }
                }
            }
            
            // Each reference file becomes a RENVATECRefFile uploaded to the general vault, linked
            // from the .PRG by RENVATECRoutineMiniRoutines and to the vault by SPFFileVault. It
            // gets no SPFFileComposition link.
            foreach (string strAddFile in lstMiniRoutineName)
            {
                FileInfo fileinfo = new FileInfo(strAddFile);
                FileCreationResult result = CreateFileObject(pobjProductsFormResult.SPFSession, "RENVATECRefFile", fileinfo);
                pobjContainer.Add(result.File);
                pobjContainer.Add(result.RelFileFileType.IObject);
                IObject vaultObject = pobjProductsFormResult.RENVATECLoginUser.GetVaultGeneral();
                ISPFFile ispfFileAdded = (ISPFFile)result.File.Interfaces["ISPFFile"];
                UploadFileToVault(ispfFileAdded, vaultObject);

                IRel relMiniRoutine = SPF.Client.Schema.Utilities.CreateRel(pobjProductsFormResult.SPFSession, "RENVATECRoutineMiniRoutines", iobjPlanFile, result.File);
                pobjContainer.Add(relMiniRoutine.IObject);
                IRel relFileVault = SPF.Client.Schema.Utilities.CreateRel(pobjProductsFormResult.SPFSession, "SPFFileVault", ispfFileAdded.IObject, vaultObject);
                pobjContainer.Add(relFileVault.IObject);
            }
        }
    }

    /// <summary>
    /// Only "RENVATECInspectionPlan" and "RENVATECProgram" are created. For any other class null is returned,
    /// and the caller's later property calls then throw.
    /// </summary>
    internal static IObject CreateNewAttachedObject(ContainerObjectDictionary pobjContainer, string pstrClassDefinitionUID, string pstrName, string pstrRevision, string pstrVersion, string strDesc)
    {
        // The version string goes into RENVATECPlannerRevision for plans and
        // RENVATECProgramVersion for programs, the same properties GetObjectVersion reads back.
        // ISPFFileComposition is added to both, and GetObjectFileName checks for that interface
        // before it looks for attached files.
        IObject newObj = null;
        switch (pstrClassDefinitionUID)
        {
            case "RENVATECInspectionPlan":
                newObj = pobjContainer.CreateObject("RENVATECInspectionPlan", pstrName, strDesc);
                newObj.Interfaces["IMMSInspectionPlan"].Properties["RENVATECInspectionPlanRevision"].SetValue(pstrRevision);
                newObj.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"].SetValue(pstrVersion);

                newObj.Interfaces.Add("ISPFFileComposition");
                break;
            case "RENVATECProgram":
                newObj = pobjContainer.CreateObject("RENVATECProgram", pstrName, strDesc);
                newObj.Interfaces["IMMSProgram"].Properties["RENVATECProgramRevision"].SetValue(pstrRevision);
                newObj.Interfaces["IMMSProgram"].Properties["RENVATECProgramVersion"].SetValue(pstrVersion);

                newObj.Interfaces.Add("ISPFFileComposition");
                break;
        }
        return newObj;
    }

    /// <summary>
    /// Copies class, name and description from an existing object, so the new object differs from
    /// it only in revision and version; a selected object of any other class yields null.
    /// </summary>
    private static IObject CreateNewAttachedObject(ContainerObjectDictionary pobjContainer, StructuredObject pobjAttached, string pstrRevision, string pstrVersion)
    {
        return CreateNewAttachedObject(pobjContainer, pobjAttached.IObject.ClassDefinitionUID, pobjAttached.IObject.Name, pstrRevision, pstrVersion, pobjAttached.IObject.Description);
    }

    /// <summary>
    /// Returns the revision property that CreateNewAttachedObject writes, chosen by class:
    /// RENVATECInspectionPlanRevision for plans, RENVATECProgramRevision for programs. A null
    /// object, another class or a missing property gives an empty string.
    /// </summary>
    public static string GetObjectRevision(IObject pobjIObject)
    {
        string strRevision = "";
        if (pobjIObject != null)
        {
            switch (pobjIObject.ClassDefinitionUID)
            {
                case "RENVATECInspectionPlan":
                    if (pobjIObject.Interfaces["IMMSInspectionPlan"].Properties["RENVATECInspectionPlanRevision"] != null)
                    {
                        strRevision = pobjIObject.Interfaces["IMMSInspectionPlan"].Properties["RENVATECInspectionPlanRevision"].DisplayValue;
                    }
                    break;
                case "RENVATECProgram":
                    if (pobjIObject.Interfaces["IMMSProgram"].Properties["RENVATECProgramRevision"] != null)
                    {
                        strRevision = pobjIObject.Interfaces["IMMSProgram"].Properties["RENVATECProgramRevision"].DisplayValue;
                    }
                    break;
            }
        }
        return strRevision;
    }

    /// <summary>
    /// Reads the version that CreateNewAttachedObject writes: RENVATECPlannerRevision for a plan,
    /// RENVATECProgramVersion for a program, each as DisplayValue. Null input, other classes or an
    /// absent property give an empty string.
    /// </summary>
    public static string GetObjectVersion(IObject pobjIObject)
    {
        string strVersion = "";
        if (pobjIObject != null)
        {
            switch (pobjIObject.ClassDefinitionUID)
            {
                case "RENVATECInspectionPlan":
                    if (pobjIObject.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"] != null)
                    {
                        strVersion = pobjIObject.Interfaces["IMMSInspectionPlan"].Properties["RENVATECPlannerRevision"].DisplayValue;
                    }
                    break;
                case "RENVATECProgram":
                    if (pobjIObject.Interfaces["IMMSProgram"].Properties["RENVATECProgramVersion"] != null)
                    {
                        strVersion = pobjIObject.Interfaces["IMMSProgram"].Properties["RENVATECProgramVersion"].DisplayValue;
                    }
                    break;
            }
        }
        return strVersion;
    }

    /// <summary>
    /// Returns the name of the first file linked to the object by SPFFileComposition, with the file
    /// at End1 as AttachPartFile creates it. Objects without ISPFFileComposition or without files
    /// give an empty string. The argument is used without a null check, so it must not be null.
    /// </summary>
    public static string GetObjectFileName(IObject pobjIObject)
    {
        string strFileName = string.Empty;
        if (pobjIObject.Interfaces.Contains("ISPFFileComposition"))
        {
            IObjectDictionary objDict = pobjIObject.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
            if (objDict.Count > 0)
            {
                strFileName = objDict.get_Item(0).Name;
            }
        }
        return strFileName;
    }

    /// <summary>
    /// Finds one object by interface and name. The product ID and revision filters are added only
    /// when non-empty, and only for the three known interface names, each with its own property
    /// names; any other interface name is matched on Name alone.
    /// </summary>
    public static IObject GetRevisionByNameIDAndRevision(SPFSession pobjSPFSession, string pstrInterfaceName, string pstrName,string pstrProductID, string pstrProductRevision)
    {
        RENVATECLogger.Verbose("Entering GetRevisionByNameIDAndRevision");
        //Load the existing product by ID AND revision
        IObject iobjRev = null;
        QueryRequest qrRev = new QueryRequest(pobjSPFSession, false);
        qrRev.AddQueryInterface(pstrInterfaceName);
        qrRev.AddQueryProperty("Name", pstrName);

        if (pstrInterfaceName== "IMMSInspectionPlanVersions")
        {
            if (!string.IsNullOrEmpty(pstrProductID))
            {
                qrRev.AddQueryProperty("RENVATECInspectionPlanProductID", pstrProductID);
            }
            if (!string.IsNullOrEmpty(pstrProductRevision))
            { 
                qrRev.AddQueryProperty("RENVATECPlanVersionsRevision", pstrProductRevision);
            }
        }
        else if (pstrInterfaceName == "IMMSProgramVersions")
        {
            if (!string.IsNullOrEmpty(pstrProductID))
            {
                qrRev.AddQueryProperty("RENVATECProgramProductID", pstrProductID);
            }
            if (!string.IsNullOrEmpty(pstrProductRevision))
            {
                qrRev.AddQueryProperty("RENVATECProgramVersionsRevision", pstrProductRevision);
            }
        }
        else if (pstrInterfaceName == "IMMSExternalProductRevision")
        {
            if (!string.IsNullOrEmpty(pstrProductID))
            {
                qrRev.AddQueryProperty("ProductID", pstrProductID);
            }
            if (!string.IsNullOrEmpty(pstrProductRevision))
            {
                qrRev.AddQueryProperty("ProductRevisionRevision", pstrProductRevision);
            }
        }

        // For IMMSExternalProductRevision a hit must be of class SPFDesignDocRevision, and the
        // first such hit wins; other interfaces take the first result as returned. No result or no
        // match returns null.
        QueryResult queryRes = qrRev.ExecuteQuery();
        if (queryRes != null)
        {
            IObjectDictionary iObjDict = queryRes.IObjectDictionary;
            if (iObjDict != null && iObjDict.Count > 0)
            {
                if (pstrInterfaceName == "IMMSExternalProductRevision")
                {
                    IObjectEnumerator ienumerator = iObjDict.GetEnumerator();
                    while (ienumerator.MoveNext())
                    {
                        if (ienumerator.Value.ClassDefinitionUID == "SPFDesignDocRevision")
                        {
                            iobjRev = ienumerator.Value;
                            break;
                        }
                    }
                }
                else
                {
                    iobjRev = iObjDict.get_Item(0);
                }
            }
        }
        return iobjRev;
    }

    /// <summary>
    /// Adds the new plan or program to the version container found by GetNextVersion when there is
    /// one; otherwise it creates a new container keyed by product ID and revision. Either way, the
    /// same relationship type links container to object.
    /// </summary>
    internal static void HandleVersioning(ContainerObjectDictionary pobjContainer, VersioningResult pobjVersioningResult, IObject pobjNewAttachedObject, string pstrProductID, string pstrProductRevision)
    {
        if (pobjVersioningResult.VersionContainer != null)
        {
            //Add to existing version container
            AddToExistingVersionContainer(pobjContainer, pobjVersioningResult, pobjNewAttachedObject);
        }
        else
        {
            AddToNewVersionContainer(pobjContainer, pobjNewAttachedObject, pstrProductID, pstrProductRevision);
        }
    }

    private static void AddToExistingVersionContainer(ContainerObjectDictionary pobjContainer, VersioningResult pobjVersionResult,IObject pobjNewAttachedObject)
    {
        RENVATECLogger.Verbose("Entering AddToExistingVersionContainer");

        string strRelType = string.Empty;
        string strContainerClassDef = string.Empty;
        string strIFName = string.Empty;
        string strPropName = string.Empty;

        // The new object's class selects the relationship type, the container class and the
        // interface and property that hold the last version. Any other class leaves strRelType
        // empty, and the check below then queues nothing.
        switch (pobjNewAttachedObject.ClassDefinitionUID)
        {
            case "RENVATECInspectionPlan":
                strRelType = "RENVATECInspectionPlanVersionsPlan";
                strContainerClassDef = "RENVATECInspectionPlanVersions";
                strIFName = "IMMSInspectionPlanVersions";
                strPropName = "MMSIPVersionsLastVersion";
                break;
            case "RENVATECProgram":
                strRelType = "RENVATECProgramVersionsProgram";
                strContainerClassDef = "RENVATECProgramVersions";
                strIFName = "IMMSProgramVersions";
                strPropName = "RENVATECProgramVersionsLastVersion";
                break;
            default:
                break;
        }
        if(pobjVersionResult.VersionContainer != null && !string.IsNullOrEmpty(strRelType) && !string.IsNullOrEmpty(strContainerClassDef))
        {
            // The value is written only when the property lookup finds the property.
            if (pobjVersionResult.VersionContainer.Interfaces[strIFName].Properties[strPropName] != null)
            {
                // The last-version property is set to one less than NextVersionNumber, with at
                // least two digits: 4 writes "03", 12 writes "11", 101 writes "100".
                pobjVersionResult.VersionContainer.Interfaces[strIFName].Properties[strPropName].SetValue((pobjVersionResult.NextVersionNumber - 1).ToString("D2"));
            }
            pobjContainer.CreateRel(strRelType, pobjVersionResult.VersionContainer, pobjNewAttachedObject);
        }

    }

    /// <summary>
    /// Creates a version container with the new object's name and description, stores the product
    /// ID and revision on it only when they are non-empty, and links it with the same relationship
    /// types AddToExistingVersionContainer uses. No last-version property is set on a new
    /// container, and other classes get no container.
    /// </summary>
    private static void AddToNewVersionContainer(ContainerObjectDictionary pobjContainer, IObject pobjNewAttachedObject, string pstrProductID, string pstrProductRevision)
    {
        switch (pobjNewAttachedObject.ClassDefinitionUID)
        {
            case "RENVATECInspectionPlan":
                IObject ipVersionObj = pobjContainer.CreateObject("RENVATECInspectionPlanVersions", pobjNewAttachedObject.Name, pobjNewAttachedObject.Description);
                if (!string.IsNullOrEmpty(pstrProductID))
                {
                    ipVersionObj.Interfaces["IMMSInspectionPlanVersions"].Properties["RENVATECInspectionPlanProductID"].SetValue(pstrProductID);
                }
                if (!string.IsNullOrEmpty(pstrProductRevision))
                {
                    ipVersionObj.Interfaces["IMMSInspectionPlanVersions"].Properties["RENVATECPlanVersionsRevision"].SetValue(pstrProductRevision);
                }
                pobjContainer.CreateRel("RENVATECInspectionPlanVersionsPlan", ipVersionObj, pobjNewAttachedObject);
                break;
            case "RENVATECProgram":
                IObject programVersionObj = pobjContainer.CreateObject("RENVATECProgramVersions", pobjNewAttachedObject.Name, pobjNewAttachedObject.Description);
                if (!string.IsNullOrEmpty(pstrProductID))
                {
                    programVersionObj.Interfaces["IMMSProgramVersions"].Properties["RENVATECProgramProductID"].SetValue(pstrProductID);
                }
                if (!string.IsNullOrEmpty(pstrProductRevision))
                {
                    programVersionObj.Interfaces["IMMSProgramVersions"].Properties["RENVATECProgramVersionsRevision"].SetValue(pstrProductRevision);
                }
                pobjContainer.CreateRel("RENVATECProgramVersionsProgram", programVersionObj, pobjNewAttachedObject);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Links a part revision, as End1, to a new plan with RENVATECProductRevisionInspectionPlan or
    /// to a new program with RENVATECProductRevisionPartProgram; objects of any other class are not
    /// linked.
    /// </summary>
    internal static void ConnectNewObjectToPart(ContainerObjectDictionary pobjContainer, IObject pobjPartRev, IObject pobjNewAttachedObject)
    {
        switch (pobjNewAttachedObject.ClassDefinitionUID)
        {
            case "RENVATECInspectionPlan":
                pobjContainer.CreateRel("RENVATECProductRevisionInspectionPlan", pobjPartRev, pobjNewAttachedObject);
                break;
            case "RENVATECProgram":
                pobjContainer.CreateRel("RENVATECProductRevisionPartProgram", pobjPartRev, pobjNewAttachedObject);
                break;
        }
    }

    /// <summary>
    /// Links the login user's CreateConfigurationItem to the routine with RENVATECFactoryPrograms,
    /// the relationship HandleRoutineAssignment uses for factories; a null item queues nothing.
    /// </summary>
    private static void ConnectNewObjectToPlant(ContainerObjectDictionary pobjContainer, SPF.ProductsFormResult pobjProductsFormResult, IObject pobjRoutine)
    {
        IObject iobjPlant = pobjProductsFormResult.RENVATECLoginUser.CreateConfigurationItem;
        if (iobjPlant != null)
        {
            pobjContainer.CreateRel("RENVATECFactoryPrograms", iobjPlant, pobjRoutine);
        }
    }

    /// <summary>
    /// Puts the selected plan at End1 and the routine at End2 of RENVATECPlanRoutines, the
    /// direction GetCurrentPlanFromOldRoutine relies on when it reads End1 of the routine's End2
    /// relationships.
    /// </summary>
    private static void ConnectRoutineToPlan(ContainerObjectDictionary pobjContainer, SPF.ProductsFormResult pobjProductsFormResult, IObject pobjRoutine)
    {
        pobjContainer.CreateRel("RENVATECPlanRoutines", pobjProductsFormResult.SelectedIP.IObject, pobjRoutine);
    }

    /// <summary>
    /// Turns the routine assignment form into relationship changes. Create actions only add: the
    /// listed factories and machines, plus the access settings. RoutineEdit compares the lists with
    /// what was captured before editing and both adds and deletes. Execute, CADEdit and all plan
    /// actions change nothing, and a null form skips everything.
    /// </summary>
    private static void HandleRoutineAssignment(ContainerObjectDictionary pobjContainer, SPF.ProductsFormResult pobjProductsFormResult, IObject pobjRoutine)
    {
        RENVATECLogger.Verbose("Entering HandleRoutineAssignment");
        RoutineAssignmentFrom routineAssignmentFrom = pobjProductsFormResult.RoutineAssignmentForm;
        if(routineAssignmentFrom == null)
            return;
        IObjectDictionary iselectedUsers = routineAssignmentFrom.SelectedUsers;
        switch (pobjProductsFormResult.FormAction)
        {
            case SPF.ProductFormAction.RoutineCreateFromInspectionPlan:
            case SPF.ProductFormAction.RoutineCreateFromRoutine:
            case SPF.ProductFormAction.RoutineCreateNew:
            case SPF.ProductFormAction.RoutineCreateFromFile:
            case SPF.ProductFormAction.CADCreate:
            case SPF.ProductFormAction.CADInsert:
            case SPF.ProductFormAction.CADRevise:
                // Each list view item's Tag holds the factory or machine object; items with a null
                // Tag are skipped.
                if (routineAssignmentFrom.lsvFactories.Items.Count > 0)
                {
                    foreach (ListViewItem lvItem in routineAssignmentFrom.lsvFactories.Items)
                    {
                        IObject iobjFactory = (IObject)lvItem.Tag;
                        if (iobjFactory != null)
                        {
                            pobjContainer.CreateRel("RENVATECFactoryPrograms", iobjFactory, pobjRoutine);
                        }
                    }
                }

                if (routineAssignmentFrom.lsvMachines.Items.Count > 0)
                {
                    foreach (ListViewItem lvItem in routineAssignmentFrom.lsvMachines.Items)
                    {
                        IObject iobjMachine = (IObject)lvItem.Tag;
                        if (iobjMachine != null)
                        {
                            pobjContainer.CreateRel("RENVATECMachinePrograms", iobjMachine, pobjRoutine);
                        }
                    }
                }

                // On create, Owner and Users both set RENVATECPublicAccessRestricted to True, and
                // only Users adds RENVATECAccessControlOwner links from the routine to each
                // selected user. Public leaves the flag untouched.
                if (routineAssignmentFrom.ControlAccessType == SPF.RENVATECControlAccessType.Owner)
                {
                    pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
                }
                else if (routineAssignmentFrom.ControlAccessType == SPF.RENVATECControlAccessType.Users)
                {
                    pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
                    if (iselectedUsers != null)
                    {
                        IObjectEnumerator ienum = iselectedUsers.GetEnumerator();
                        while (ienum.MoveNext())
                        {
                            pobjContainer.CreateRel("RENVATECAccessControlOwner", pobjRoutine, ienum.Value);
                        }
                    }
                }
                break;
            case SPF.ProductFormAction.RoutineEdit:
                //First handle removed Factories and machines from before edit
                if (routineAssignmentFrom.FactoriesBeforeEdit != null && routineAssignmentFrom.FactoriesBeforeEdit.Count > 0)
                {
                    if (routineAssignmentFrom.lsvFactories.Items.Count > 0)
                    {
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvFactories.Items)
                        {
                            IObject iobjFactory = (IObject)lvItem.Tag;
                            if (iobjFactory != null && !routineAssignmentFrom.FactoriesBeforeEdit.Contains(iobjFactory))
                            {
                                pobjContainer.CreateRel("RENVATECFactoryPrograms", iobjFactory, pobjRoutine);
                            }
                        }
                    }
                    IObjectEnumerator ienumExistingFactories = routineAssignmentFrom.FactoriesBeforeEdit.GetEnumerator();
                    while (ienumExistingFactories.MoveNext())
                    {

                        IObject iobjExistingFactory = ienumExistingFactories.Value;
                        bool bDeleteExistingAssignment = true;
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvFactories.Items)
                        {
                            IObject iobjFactory = (IObject)lvItem.Tag;
                            if (iobjFactory != null && iobjFactory.UID == ienumExistingFactories.Value.UID)
                            {
                                bDeleteExistingAssignment = false;
                                break;
                            }
                        }
                        if (bDeleteExistingAssignment)
                        {
                            // The factory is End1 of RENVATECFactoryPrograms, so its relationships are
                            // looked up from the routine's End2 side and matched on UID1.
                            IRelDictionary iRelDict = pobjRoutine.GetEnd2Relationships().GetRels("RENVATECFactoryPrograms");
                            IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
                            while (iobjEnum.MoveNext())
                            {
                                IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
                                if (rel.UID1 == iobjExistingFactory.UID)
                                {
                                    pobjContainer.CreateDeleteInstruction(rel, "Deleted");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no factories recorded before the edit, every listed factory is linked,
                    // as on create.
                    if (routineAssignmentFrom.lsvFactories.Items.Count > 0)
                    {
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvFactories.Items)
                        {
                            IObject iobjFactory = (IObject)lvItem.Tag;
                            if (iobjFactory != null)
                            {
                                pobjContainer.CreateRel("RENVATECFactoryPrograms", iobjFactory, pobjRoutine);
                            }
                        }
                    }
                }

                // Machines follow the same add-and-remove comparison against MachinesBeforeEdit,
                // with RENVATECMachinePrograms links matched on UID1.
                if (routineAssignmentFrom.MachinesBeforeEdit != null && routineAssignmentFrom.MachinesBeforeEdit.Count > 0)
                {

                    if (routineAssignmentFrom.lsvMachines.Items.Count > 0)
                    {
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvMachines.Items)
                        {
                            IObject iobjMachine = (IObject)lvItem.Tag;
                            if (iobjMachine != null && !routineAssignmentFrom.MachinesBeforeEdit.Contains(iobjMachine))
                            {
                                pobjContainer.CreateRel("RENVATECMachinePrograms", iobjMachine, pobjRoutine);
                            }
                        }
                    }
                    IObjectEnumerator ienumExistingItem = routineAssignmentFrom.MachinesBeforeEdit.GetEnumerator();
                    while (ienumExistingItem.MoveNext())
                    {

                        IObject iobjExistingMachine = ienumExistingItem.Value;
                        bool bDeleteExistingAssignment = true;
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvMachines.Items)
                        {
                            IObject iobjMachine = (IObject)lvItem.Tag;
                            if (iobjMachine != null && iobjMachine.UID == ienumExistingItem.Value.UID)
                            {
                                bDeleteExistingAssignment = false;
                                break;
                            }
                        }
                        if (bDeleteExistingAssignment)
                        {
                            IRelDictionary iRelDict = pobjRoutine.GetEnd2Relationships().GetRels("RENVATECMachinePrograms");
                            IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
                            while (iobjEnum.MoveNext())
                            {
                                IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
                                if (rel.UID1 == iobjExistingMachine.UID)
                                {
                                    pobjContainer.CreateDeleteInstruction(rel, "Deleted");
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (routineAssignmentFrom.lsvMachines.Items.Count > 0)
                    {
                        foreach (ListViewItem lvItem in routineAssignmentFrom.lsvMachines.Items)
                        {
                            IObject iobjMachine = (IObject)lvItem.Tag;
                            if (iobjMachine != null)
                            {
                                pobjContainer.CreateRel("RENVATECMachinePrograms", iobjMachine, pobjRoutine);
                            }
                        }
                    }
                }

                switch (routineAssignmentFrom.ControlAccessType)
                {
                    // Owner on edit sets the flag and, when a user list was recorded before the
                    // edit, queues deletion of every RENVATECAccessControlOwner link of the
                    // routine, read from its End1 side.
                    case SPF.RENVATECControlAccessType.Owner:
                        pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
                        if (routineAssignmentFrom.UsersBeforeEdit != null)
                        {
                            IRelDictionary iRelDict = pobjRoutine.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner");
                            IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
                            while (iobjEnum.MoveNext())
                            {
                                IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
                                pobjContainer.CreateDeleteInstruction(rel, "Deleted");
                            }
                        }
                        break;
                    case SPF.RENVATECControlAccessType.Users:
                        pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("True");
                        // Users on edit links each selected user not in UsersBeforeEdit and
                        // deletes the links to earlier users no longer selected, matched on UID2
                        // because the user is End2. Example: before {U1, U2}, selected {U2, U3},
                        // so U3 is linked and the U1 link deleted. The relationship list is
                        // fetched once, for the first user to remove. SelectedUsers must not be
                        // null here, because its Count is read without a check.
                        if (iselectedUsers.Count > 0)
                        {
                            IObjectEnumerator ienumItem = iselectedUsers.GetEnumerator();
                            while (ienumItem.MoveNext())
                            {
                                if (routineAssignmentFrom.UsersBeforeEdit == null || routineAssignmentFrom.UsersBeforeEdit.Count == 0
                                    || !routineAssignmentFrom.UsersBeforeEdit.Contains(ienumItem.Value))
                                {
                                    pobjContainer.CreateRel("RENVATECAccessControlOwner", pobjRoutine, ienumItem.Value);
                                }
                            }
                        }
                        if (routineAssignmentFrom.UsersBeforeEdit != null && routineAssignmentFrom.UsersBeforeEdit.Count > 0)
                        {
                            IRelDictionary iRelDict = null;
                            IObjectEnumerator ienumExistingItem = routineAssignmentFrom.UsersBeforeEdit.GetEnumerator();
                            while (ienumExistingItem.MoveNext())
                            {
                                if (!iselectedUsers.Contains(ienumExistingItem.Value))
                                {
                                    IObject iobjExisting = ienumExistingItem.Value;
                                    if (iRelDict == null) iRelDict = pobjRoutine.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner");
                                    IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
                                    while (iobjEnum.MoveNext())
                                    {
                                        IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
                                        if (rel.UID2 == iobjExisting.UID)
                                        {
                                            pobjContainer.CreateDeleteInstruction(rel, "Deleted");
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case SPF.RENVATECControlAccessType.Public:
                        // Public clears the restriction only when the interface and property are
                        // present, and removes every owner link when a user list was recorded
                        // before the edit.
                        if (pobjRoutine.Interfaces["IMMSAccessControl"] != null && pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"] != null)
                        {
                            pobjRoutine.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue("False");
                        }
                        if (routineAssignmentFrom.UsersBeforeEdit != null)
                        {
                            IRelDictionary iRelDict = pobjRoutine.GetEnd1Relationships().GetRels("RENVATECAccessControlOwner");
                            IObjectEnumerator iobjEnum = iRelDict.GetEnumerator();
                            while (iobjEnum.MoveNext())
                            {
                                IRel rel = (IRel)iobjEnum.Value.Interfaces["IRel"];
                                pobjContainer.CreateDeleteInstruction(rel, "Deleted");
                            }
                        }
                        break;
                }
                break;
            case SPF.ProductFormAction.RoutineExecute:
                break;
            case SPF.ProductFormAction.CADEdit:
                break;
            default:
                break;
        }


    }

    /// <summary>
    /// When the form came from a to-do item that has a workflow object, links that object to the
    /// new object with MMSWFResult. The link is skipped only when the new object already has
    /// IMMSWFResultItem and the to-do item already has a result object.
    /// </summary>
    private static void HandleResultOfToDoListItem(ContainerObjectDictionary pobjContainer, SPF.ProductsFormResult pobjProductsFormResult, IObject pobjResultObject)
    {
        if (pobjProductsFormResult.ResultOfToDoListItem != null && pobjProductsFormResult.ResultOfToDoListItem.WFObject != null)
        {
            bool bCreateNewRelation = true;
            if (pobjResultObject.Interfaces.Contains("IMMSWFResultItem"))
            {
                IObject iobj = pobjProductsFormResult.ResultOfToDoListItem.WFObjectResult;
                if (iobj != null)
                {
                    bCreateNewRelation = false;
                }
            }
            else
            {
                IInterface iif = pobjResultObject.Interfaces["IMMSWFResultItem", true];
            }
            if (bCreateNewRelation)
                pobjContainer.CreateRel("MMSWFResult", pobjProductsFormResult.ResultOfToDoListItem.WFObject, pobjResultObject);
        }
    }

    /// <summary>
    /// Creates a local SPFFile object, not added to any container, only to carry the file info,
    /// uploads the file to the SPF server and returns the bare file name; C:\Temp\Plan.xml, for
    /// example, gives Plan.xml.
    /// </summary>
    internal static string UploadFileToServer(SPFSession pobjSPFSession, string pstrFilePathToUpload)
    {
        RENVATECLogger.Verbose("Entering UploadFileToServer");
        //Upload View file to server for the convenience of further processing                
        IObject uploadObj = Utilities.CreateObjectLocally(pobjSPFSession, "SPFFile", "", "", "", "");
        ISPFFile spfFile = (ISPFFile)uploadObj.Interfaces["ISPFFile"];
        FileInfo nodFileInfo = new FileInfo(pstrFilePathToUpload);
        spfFile.SetFileInfo(nodFileInfo);
        spfFile.UploadToSPFServer();
        return nodFileInfo.Name;
    }

    /// <summary>
    /// Builds a file object of the given class with local directory, name and this machine's host
    /// name taken from the FileInfo, and creates an SPFFileFileType link to the file type chosen
    /// from the extension. The objects are only created: callers must add File and
    /// RelFileFileType.IObject to their container themselves, as AttachPartFile and
    /// HandleMiniFilesForRoutine do.
    /// </summary>
    internal static FileCreationResult CreateFileObject(SPFSession pobjSPFSession, string pstrClassDefinitionUID, FileInfo pnodFileInfo)
    {
        RENVATECLogger.Verbose("Entering CreateFileObject");
        // The extension is turned into upper case without the dot, e.g. ".prg" becomes "PRG"; a
        // file with no extension gives an empty string, which maps to FT_Default.
        string extension = pnodFileInfo.Extension.Replace(".", "").Trim().ToUpper();

        ISPFFileType eFileType = GetFileTypeFromExtension(pobjSPFSession, extension);

        IClassDef iobjClassDef = pobjSPFSession.ClientSchema.Item(pstrClassDefinitionUID);
        IObject retFile = iobjClassDef.Instantiate(true);
        retFile.Name = pnodFileInfo.Name;
        ISPFFile ispfFile = (ISPFFile)retFile.Interfaces["ISPFFile"];
        ispfFile.SPFLocalDirectory = pnodFileInfo.Directory.FullName;
        ispfFile.SPFLocalFileName = pnodFileInfo.Name;
        ispfFile.SPFLocalHostName = System.Environment.MachineName;
        ((ISPFFile)retFile.Interfaces["ISPFFile"]).SetFileInfo(pnodFileInfo);

        if (pnodFileInfo.Extension.ToUpper().Contains(".CAD"))
        {
            IInterface cadInterface = retFile.Interfaces["IMMSCADFile", true];
        }
        IRel relFileFileType = SPF.Client.Schema.Utilities.CreateRel(pobjSPFSession, "SPFFileFileType", retFile, eFileType.IObject);
        return new FileCreationResult(retFile, eFileType, relFileFileType);
    }

    private static ISPFFileType GetFileTypeFromExtension(SPFSession pobjSPFSession, string pstrExtension)
    {
        // The four known extensions map to their own file type UIDs, and anything else, such as
        // TXT, uses FT_Default. The type object is fetched by UID in the ADMIN domain and returned
        // only if it has ISPFFileType; otherwise null is returned.
        string strFileTypeUID = "FT_Default";
        switch (pstrExtension.ToUpper())
        {
            case "XML":
                strFileTypeUID = "FT_xml";
                break;
            case "IP":
                strFileTypeUID = "FT_ip";
                break;
            case "PRG":
                strFileTypeUID = "FT_PRG";
                break;
            case "CAD":
                strFileTypeUID = "FT_CAD";
                break;
            default:
                break;
        }
        IObject iobjFileType = pobjSPFSession.GetObjectByUIDAndDomain(strFileTypeUID, "ADMIN");
        if (iobjFileType.Interfaces.Contains("ISPFFileType"))
        {
            return (ISPFFileType)iobjFileType.Interfaces["ISPFFileType"];
        }
        else return null;
    }
    /// <summary>
    /// Reads the upload timeout from the login user's settings and sends the file to the user's
    /// FileUploadURL. TryParse writes its out value in every case: a setting of "60000" gives 60000
    /// milliseconds, while an empty or non-numeric setting gives 0, which OnUploadViewFile treats
    /// as keeping the request's default timeout.
    /// </summary>
    internal static string UploadViewFile(RENVATECLoginUser pobjRENVATECLoginUser, string pstrFileType, string pstrUploadFileFullPath, string pstrRemoteFileName)
    {
        string uploadTimeout = pobjRENVATECLoginUser.RENVATECSettings.FileServiceTimeout;
        int intUploadTimeout = 3000000;
        Int32.TryParse(uploadTimeout, out intUploadTimeout);
        return OnUploadViewFile(pobjRENVATECLoginUser.FileUploadURL, pstrFileType, pstrUploadFileFullPath, pstrRemoteFileName, intUploadTimeout);
    }

    /// <summary>
    /// Uploads one file as a multipart form POST and returns the server path read from the XML
    /// reply. It first sends a HEAD request to the same URL; an error status there raises a
    /// WebException and stops the upload before the file is opened.
    /// </summary>
    private static string OnUploadViewFile(string pstrUploadURL, string pstrFileType, string pstrUploadFileFullPath, string pstrRemoteFileName, int pintUploadTimeout)
    {
        string pstrRemoteFilePath = "";
        if (!File.Exists(pstrUploadFileFullPath))
        {
            throw new Exception("File not found " + pstrUploadFileFullPath);
        }
        FileInfo info = new FileInfo(pstrUploadFileFullPath);
        try
        {
            // Web service creation
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(pstrUploadURL);
            WebProxy webProxy = null;
            // The default proxy is set to bypass local addresses and to use the current Windows
            // credentials, and GlobalProxySelection.Select makes it the default proxy for the
            // whole process, so later web requests in this process use it too.
            webProxy = WebProxy.GetDefaultProxy();
            webProxy.BypassProxyOnLocal = true;
            webProxy.UseDefaultCredentials = true;
            System.Net.GlobalProxySelection.Select = webProxy;
            webRequest.Proxy = webProxy;
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            webRequest.UnsafeAuthenticatedConnectionSharing = true;

            webRequest.UserAgent = "Upload Test";
            webRequest.Method = "HEAD";
            if (pintUploadTimeout != 0)
                webRequest.Timeout = pintUploadTimeout;
            HttpWebResponse pingResp = (HttpWebResponse)webRequest.GetResponse();
            pingResp.Close();


            // The multipart boundary is ten dashes followed by the current tick count in hex.
            // state2 is the part header that opens the body and state1 is the closing boundary
            // line, so the body is state2, then the raw file bytes, then state1.
            string random = "----------" + DateTime.Now.Ticks.ToString("x", System.Globalization.NumberFormatInfo.InvariantInfo);
            byte[] state1 = Encoding.ASCII.GetBytes(Environment.NewLine + "--" + random + "--" + Environment.NewLine);

            StringBuilder sb = new StringBuilder();
            sb.Append("--");
            sb.Append(random);
            sb.Append(Environment.NewLine);
            sb.Append("Content-Disposition: form-data; ");
            sb.Append("name=\"file\"; ");
            sb.Append("filename=\"" + info.Name + "\"");
            sb.Append(Environment.NewLine);
            sb.Append("Content-Type: ");
            sb.Append("application/octet-stream");
            sb.Append(Environment.NewLine);
            sb.Append(Environment.NewLine);
            byte[] state2 = Encoding.UTF8.GetBytes(sb.ToString());



            // A new request object is needed for the POST because the HEAD request has already
            // been sent. The file type and remote name travel as the custom headers
            // RENVATECFileType and RemoteFileName, not inside the form part.
            webRequest = (HttpWebRequest)WebRequest.Create(pstrUploadURL);
            webRequest.Headers.Add("RENVATECFileType", pstrFileType);
            webRequest.Headers.Add("RemoteFileName", pstrRemoteFileName);

            if (pintUploadTimeout != 0)
                webRequest.Timeout = pintUploadTimeout;
            webRequest.Proxy = webProxy;
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            webRequest.UnsafeAuthenticatedConnectionSharing = true;

            webRequest.ContentType = "multipart/form-data; boundary=" + random;
            webRequest.Method = "POST";

            webRequest.AllowWriteStreamBuffering = false;//Don't try to include multiple portions of the file to send in the Stream (no Chunking)
            webRequest.SendChunked = true;//instead we'll do it by ourselves

            //Calculate the estimated length of the Stream to send
            long length = state2.Length + info.Length + state1.Length;
            // ContentLength is the header bytes plus the file size plus the closing boundary
            // bytes; for example, 150 + 10000 + 60 gives 10210.
            webRequest.ContentLength = length;

            using (Stream requestStream = webRequest.GetRequestStream())
            {
                requestStream.Write(state2, 0, state2.Length);

                //Write the file
                using (FileStream fileStream = new FileStream(info.FullName, FileMode.Open, FileAccess.Read))
                {
                    //Cast the file length to an integer
                    int intFileSize = Convert.ToInt32(fileStream.Length);
                    //Variable used to keep track of how many bytes read
                    int bytesRead = 0;
                    //Buffer, used to temporarily store the bytes


                    byte[] imgStrm = new byte[4096 + 1];
                    // The file is copied in blocks of up to 4097 bytes, with the last buffer sized
                    // to what is left: a 10000 byte file is read as 4097, 4097 and 1806 bytes. The
                    // remaining count is an int, so Convert.ToInt32 throws for a file of 2 GB or
                    // more.
                    while (intFileSize > 0)
                    {
                        //Do we have more than 4096?
                        if (intFileSize > 4096)
                        {
                            imgStrm = new byte[4096 + 1];
                        }
                        else
                        {
                            imgStrm = new byte[intFileSize];
                        }
                        bytesRead = fileStream.Read(imgStrm, 0, imgStrm.Length);

                        requestStream.Write(imgStrm, 0, bytesRead);
                        intFileSize -= bytesRead;
                    }
                }
                //Write the state1 ( This denotes the end of our file) to the Stream
                requestStream.Write(state1, 0, state1.Length);
            }

            // The reply is loaded as XML with no resolver, so no external resources are fetched
            // during loading. A Success value of FALSE in any case throws with the text of the
            // first ERROR element when there is one; any other value reads the path from
            // Reply/FilePath.
            pingResp = (HttpWebResponse)webRequest.GetResponse();
            using (Stream stream = pingResp.GetResponseStream())
            {
                using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                {
                    string strResult = sr.ReadToEnd();
                    XmlDocument xmlSR = new System.Xml.XmlDocument();
                    xmlSR.XmlResolver = null;
                    xmlSR.LoadXml(strResult);
                    if (xmlSR != null)
                    {
                        // The reply must contain Reply/Success. A FALSE reply with no ERROR
                        // element throws a generic upload failure.
                        string strSuccessFlag = xmlSR.SelectSingleNode("Reply/Success").InnerText;
                        if (strSuccessFlag.ToUpper() == "FALSE")
                        {
                            if (xmlSR.GetElementsByTagName("ERROR").Count > 0)
                            {
                                Exception CausedByException = new Exception("File upload failed.");
                                throw new Exception(xmlSR.GetElementsByTagName("ERROR")[0].InnerText.ToString(), CausedByException);
                            }
                            throw new Exception("File upload failed.");
                        }
                        else
                        {
                            pstrRemoteFilePath = xmlSR.SelectSingleNode("Reply/FilePath").InnerText;
                        }
                    }
                    pingResp.Close();
                }
            }
            webRequest = null;
        }
        catch (WebException e)
        {
            // Any WebException, including a 404, is replaced by an Exception whose message holds
            // only the status name, e.g. "Web Exception Status: ProtocolError" for an HTTP error
            // status.
            WebExceptionStatus status = e.Status;

            if (e.Message.Contains("(404) Not Found"))
            {
                Exception CausedByException = new Exception("File upload failed.", e);
                throw new Exception("Web Exception Status: " + status.ToString());
            }
            else
                throw new Exception("Web Exception Status: " + status.ToString());
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // The finally block only writes a debug trace, and only when a path was received.
            if (!string.IsNullOrEmpty(pstrRemoteFilePath))
            {
                System.Diagnostics.Debug.Print("File has been uploaded to server at: " + pstrRemoteFilePath);
            }
        }
        return pstrRemoteFilePath;
    }

    /// <summary>
    /// Uploads the file content to the vault on a worker thread behind the wait dialog and blocks
    /// until the thread ends. A null file or vault returns at once, with no upload and no dialog.
    /// If the dialog holds an exception when the upload ends, CloseWaitDialog throws it, which
    /// stops the calling save before its commit.
    /// </summary>
    public static void UploadFileToVault(ISPFFile pobjFile, IObject pobjVault)
    {
        RENVATECLogger.Verbose("Entering UploadFileToVault");
        if (pobjFile == null || pobjVault == null)
            return;
        DisplayWaitDialog();

        if (SubTaskStatusChanged != null)
        {
            SubTaskStatusChanged(pobjFile, new SPF.MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + pobjFile.LocalFile.FullName));
        }

        Thread thProgressMonitor = new Thread(new ParameterizedThreadStart(OnFileUpload));
        List<object> arguments = new List<object>();
        arguments.Add(pobjFile);
        arguments.Add(pobjVault);
        thProgressMonitor.Start(arguments);
        while (thProgressMonitor.IsAlive)
        {
            Application.DoEvents();
        }

        CloseWaitDialog();
    }

    /// <summary>
    /// Worker body: takes the file and vault from positions 0 and 1 and uploads through
    /// UploadToLocalFileService. Exceptions go to SubTaskErrorRaised instead of escaping the
    /// thread.
    /// </summary>
    private static void OnFileUpload(object pobjArg)
    {
        List<object> arguments = (List<object>)pobjArg;
        ISPFFile pobjFile = (ISPFFile)arguments[0];
        IObject pobjVault = (IObject)arguments[1];


        try
        {
            pobjFile.UploadToLocalFileService(pobjVault);
        }
        catch (Exception ex)
        {
            if (SubTaskErrorRaised != null)
            {
                SubTaskErrorRaised(pobjFile, new SPF.ErrorEventArgs(ex));
            }
        }
    }

    /// <summary>
    /// Sends the queued container to the server on a worker thread behind the wait dialog. A null
    /// or empty container returns at once, so actions that queued nothing show no dialog and make
    /// no request.
    /// </summary>
    private static void CommitChanges(SPF.ProductsFormResult pobjProductsFormResult, IObjectDictionary pobjContainer)
    {
        RENVATECLogger.Verbose("Entering CommitChanges");
        if (pobjContainer == null || pobjContainer.Count == 0)
            return;
        DisplayWaitDialog();

        if (SubTaskStatusChanged != null)
        {
            SubTaskStatusChanged(pobjContainer, new SPF.MessageEventArgs(Resources.SPFMMSResources.WaitForSavingData));
        }

        Thread thProgressMonitor = new Thread(new ParameterizedThreadStart(OnCommitData));
        List<object> arguments = new List<object>();
        arguments.Add(pobjProductsFormResult);
        arguments.Add(pobjContainer);
        thProgressMonitor.Start(arguments);
        while (thProgressMonitor.IsAlive)
        {
            Application.DoEvents();
        }

        CloseWaitDialog();
    }

    private static void OnCommitData(object pobjArg)
    {
        List<object> arguments = (List<object>)pobjArg;
        SPF.ProductsFormResult pobjProductsFormResult = (SPF.ProductsFormResult)arguments[0];
        IObjectDictionary pobjContainer = (IObjectDictionary)arguments[1];

        try
        {
            // The whole container goes as one WizardProcessor request, with its node built as
            // NoReferenced. A reported failure is thrown and then passed to SubTaskErrorRaised, so
            // OnSetCommitedResult is called only after a request with no failures.
            ServerRequest svrRequest = pobjContainer.SPFSession.CreateRequest("WizardProcessor");
            svrRequest.AddQueryElement(pobjContainer.GetNode(NodeOutputTypes.NoReferenced));
            svrRequest.Execute();
            if( svrRequest.HasFailures() ) 
            { 
                throw svrRequest.GetFailureException();
            }
            pobjProductsFormResult.OnSetCommitedResult(svrRequest.Response);
        }
        catch (Exception ex)
        {
            if (SubTaskErrorRaised != null)
            {
                SubTaskErrorRaised(pobjContainer, new SPF.ErrorEventArgs(ex));
            }
        }
    }

    /// <summary>
    /// Creates a new wait dialog, subscribes its handlers to both static events and shows it. It
    /// must run before a status event is raised, or that message reaches no handler.
    /// </summary>
    private static void DisplayWaitDialog()
    {
        mfrmWait = new SPF.WaitDialog();
        mfrmWait.BringToFront();
        SubTaskStatusChanged += new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
        SubTaskErrorRaised += new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);
        mfrmWait.Show();
    }

    /// <summary>
    /// Closes the dialog and unsubscribes its handlers before anything else, so handlers do not
    /// pile up across calls even when an exception follows. Removing a newly created delegate works
    /// because delegates compare equal by target and method. A captured SubTaskException is thrown
    /// here, on the calling thread, and mfrmWait then keeps the closed dialog until the next
    /// DisplayWaitDialog replaces it.
    /// </summary>
    private static void CloseWaitDialog()
    {
        mfrmWait.Close();
        SubTaskStatusChanged -= new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
        SubTaskErrorRaised -= new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);
        if (mfrmWait.SubTaskException != null)
        {
            throw mfrmWait.SubTaskException;
        }
        mfrmWait = null;
    }

    #endregion
}
