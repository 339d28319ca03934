/*
 * Writes CAD part and assembly structures into an SPF model, and revises, edits, deletes and sets
 * access rules for them. Each operation builds document master, revision and version objects and
 * their relationships, and queues them in the shared mobjPartsContainer. Most entry points reset
 * that container and the mobjProcessedParts list before they start. Slow steps (create, revise,
 * upload, commit) run on a worker thread. The calling UI thread pumps messages with DoEvents until
 * the worker ends. Input reaches the workers only through shared fields such as
 * mobjPartToBeCreated, so those fields must be set before each thread starts. A WaitDialog
 * subscribes to two private events, collects any worker error and rethrows it when CloseWaitDialog
 * runs.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using SPF;
using SPF.Client.Administration;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Search;

/// <summary>
/// Every long operation here blocks its caller in a DoEvents loop until a worker thread ends, so
/// the operations must be called on the form's UI thread.
/// </summary>
public class CADInterfaceBase : SPFBaseForm
{
	#region Events

	/// <summary>
	/// Private delegate types for the two private events below. WaitDialog handlers are attached to
	/// those events for as long as a dialog is shown.
	/// </summary>
	private delegate void SubTaskStatusChangedEventHandler(object sender, MessageEventArgs e);
	private delegate void SubTaskErrorRaisedEventHandler(object sender, ErrorEventArgs e);

	/// <summary>
	/// Status messages are raised on the UI thread. Errors are raised from worker threads inside
	/// their catch blocks. Every raise checks for null because handlers exist only between
	/// DisplayWaitDialog and CloseWaitDialog.
	/// </summary>
	private event SubTaskStatusChangedEventHandler SubTaskStatusChanged;
	private event SubTaskErrorRaisedEventHandler SubTaskErrorRaised;

	#endregion

	#region Private Members

	/// <summary>
	/// Set from the login user in the second constructor. If it is still null, ReadRENVATECSettings
	/// creates a new RENVATECSettings when it first runs.
	/// </summary>
	RENVATECSettings mobjRENVATECSettings = null;
	/// <summary>
	/// Raw setting strings. Some are written straight onto new objects (document state, revision
	/// state). The others are names that GetRENVATECSettingObjects resolves into the IObject fields
	/// below.
	/// </summary>
	string mstrSPFDocState;
	string mstrRevisionScheme;
	string mstrOwningGroup;
	string mstrSPFRevState;
	/// <summary>
	/// Start empty. OnCreatePart fills them once from the revision scheme and then reuses them for
	/// every later new part made by this form instance, so all those parts get the same starting
	/// major and minor revision.
	/// </summary>
	string mstrSPFMajorRevision = string.Empty;
	string mstrSPFMinorRevision = string.Empty;
	string mstrSPFPrimaryClassification;
	string mstrSPFClassifiedLevel1;
	string mstrSPFClassifiedLevel2;

	/// <summary>
	/// Resolved again on every GetRENVATECSettingObjects call. It is the target for file uploads
	/// and the end 2 of each SPFFileVault relationship.
	/// </summary>
	IObject mobjVault = null;

	/// <summary>
	/// Cached per form instance. GetRENVATECSettingObjects resolves each one only while it is still
	/// null, so a setting that changes later is not picked up by an existing form.
	/// </summary>
	IObject mobjOwningGroup = null;
	IObject mobjRevScheme = null;

	IObject mobjSPFClassifiedLevel1 = null;
	IObject mobjSPFClassifiedLevel2 = null;
	IObject mobjClassification = null;

	/// <summary>
	/// Handoff from the UI thread to OnCreatePart, OnRevisePart and OnFileUpload, which take no
	/// arguments. It must hold the part being processed before each worker thread starts. The
	/// workers write the part's ComplexDocument back into it.
	/// </summary>
	CADPart mobjPartToBeCreated = null;
	/// <summary>
	/// Everything queued here is saved in one Commit call by OnCommitData. Entry points clear it or
	/// replace it at their start. Several helpers create it lazily when it is null.
	/// </summary>
	IObjectDictionary mobjPartsContainer;
	/// <summary>
	/// OnCreatePart and OnRevisePart append every part they finish. ReviseAssembly clears it first
	/// and returns its first entry.
	/// </summary>
	List<CADPart> mobjPartsToBeCreated = null;
	/// <summary>
	/// Parts already handled during the current walk. CreatePart, the revise and edit walks, and
	/// the tree-view population use it to skip repeats. Each of those walks resets it first.
	/// </summary>
	List<CADPart> mobjProcessedParts;
	
	/// <summary>
	/// The one dialog currently shown. DisplayWaitDialog replaces it, so every DisplayWaitDialog
	/// must be matched by a CloseWaitDialog before the next one.
	/// </summary>
	WaitDialog mfrmWait;

	/// <summary>
	/// The existing master that OnRevisePart attaches the new revision to. It must be set together
	/// with mobjPartToBeCreated before that worker starts.
	/// </summary>
	ISPFDocumentMaster mobjPartMasterToBeRevised = null;

	/// <summary>
	/// Owner passed to WaitDialog.Show. The login constructor sets it to this form. The
	/// parameterless constructor leaves it null unless WaitFormParent is assigned.
	/// </summary>
	System.Windows.Forms.Control mobjParentForm;

	private System.ComponentModel.IContainer components;

	#endregion

	#region Constructor

	/// <summary>
	/// With no login user, mobjRENVATECSettings stays null and mobjParentForm is not set.
	/// ReadRENVATECSettings later creates the settings itself.
	/// </summary>
	public CADInterfaceBase()
		: base()
	{
		InitializeComponent();
        Cannoli.Colors.ApplyTheme(this);
    }

    public CADInterfaceBase(RENVATECLoginUser pobjLoginUser)
        : base(pobjLoginUser)
    {
        // A null login user is accepted here. Settings then fall back to a new RENVATECSettings,
        // just as with the parameterless constructor.
        if (pobjLoginUser != null)
            mobjRENVATECSettings = pobjLoginUser.RENVATECSettings;
		InitializeComponent();
		mobjParentForm = this;
        Cannoli.Colors.ApplyTheme(this);
    }

    #endregion

    /// <summary>
    /// Write-only. It lets the host choose which control owns the wait dialog instead of this form.
    /// </summary>
    public System.Windows.Forms.Control WaitFormParent
	{
		set
		{
			mobjParentForm = value;
		}
	}

	#region RENVATEC settings

	#region ReadRENVATECSettings()
	/// <summary>
	/// Reads the seven keys again on every call, so each operation that goes through
	/// GetRENVATECSettingObjects sees the current values of the string settings.
	/// </summary>
	private void ReadRENVATECSettings()
	{
		// Without a login user, settings come from a new RENVATECSettings instance.
		if (mobjRENVATECSettings == null)
			mobjRENVATECSettings = new RENVATECSettings();

		mstrSPFDocState = mobjRENVATECSettings.GetSettingsForKey("SPFDocState");
		mstrRevisionScheme = mobjRENVATECSettings.GetSettingsForKey("RevisionScheme");
		mstrOwningGroup = mobjRENVATECSettings.GetSettingsForKey("OwningGroup");
		mstrSPFRevState = mobjRENVATECSettings.GetSettingsForKey("SPFRevState");
		mstrSPFClassifiedLevel1 = mobjRENVATECSettings.GetSettingsForKey("SPFClassifiedLevel1");
		mstrSPFClassifiedLevel2 = mobjRENVATECSettings.GetSettingsForKey("SPFClassifiedLevel2");
		mstrSPFPrimaryClassification = mobjRENVATECSettings.GetSettingsForKey("SPFPrimaryClassification");
	}
	#endregion

	#region GetRENVATECSettingObjects()
	/// <summary>
	/// Loads the settings, then resolves the objects each operation needs. It throws when there is
	/// no vault, no revision scheme or no primary classification. Owning group and the two
	/// classification levels are optional and stay null when their setting is empty. It must run
	/// before OnCreatePart or OnRevisePart, which use these fields without checking them.
	/// </summary>
	private void GetRENVATECSettingObjects()
	{
		Cursor = System.Windows.Forms.Cursors.WaitCursor;
		ReadRENVATECSettings();

		mobjVault = RENVATECLoginUser.GetVaultForCurrentConfiguration();
		if (mobjVault == null)
		{
			//Error: No SPF vault configured for current configuration
			throw new Exception(Resources.SPFMMSResources.SPFNoVaultConfigured + " " + CreateConfigurationItem.Name);
		}

		// An empty owning-group setting leaves the field null. OnCreatePart and OnRevisePart then
		// create no SPFItemOwningGroup relationship.
		if (!string.IsNullOrEmpty(mstrOwningGroup) && mobjOwningGroup == null)
		{
			//Set the object for OwningGroup
			mobjOwningGroup = RENVATECLoginUser.GetUserCachedInfo(mstrOwningGroup);
		}

		// The revision scheme is required. OnCreatePart calls GetNextMajorMinorValues on it and
		// creates the SPFDocRevisionRevisionScheme relationship without a null check.
		if (mobjRevScheme == null)
		{
			//Set the object for RevisionScheme
			mobjRevScheme = RENVATECLoginUser.GetUserCachedInfo(mstrRevisionScheme);
			if (mobjRevScheme == null)
			{
				//ERROR: Revision Scheme not defined!
				throw new Exception(Resources.SPFMMSResources.SettingsRevisionSchemeNotDefined);
			}
		}

		// The two classification-level objects are resolved only when their settings are
		// non-empty.
		if (!string.IsNullOrEmpty(mstrSPFClassifiedLevel1) && mobjSPFClassifiedLevel1 == null)
		{
			//Set the object for SPFClassifiedLevel1
			mobjSPFClassifiedLevel1 = RENVATECLoginUser.GetUserCachedInfo(mstrSPFClassifiedLevel1);
		}

		if (!string.IsNullOrEmpty(mstrSPFClassifiedLevel2) && mobjSPFClassifiedLevel2 == null)
		{
			//Set the object for SPFClassifiedLevel2
			mobjSPFClassifiedLevel2 = RENVATECLoginUser.GetUserCachedInfo(mstrSPFClassifiedLevel2);
		}

		// The primary classification is required. OnCreatePart links every new master to it
		// through an SPFPrimaryClassification relationship.
		if (mobjClassification == null)
		{
			//Set the object for Primary classification
			mobjClassification = RENVATECLoginUser.GetUserCachedInfo(mstrSPFPrimaryClassification);
			if (mobjClassification == null)
			{
				//ERROR: Primary classification not defined!
				throw new Exception(Resources.SPFMMSResources.SettingsPrimaryClassNotDefined);
			}
		}
		Cursor = System.Windows.Forms.Cursors.Default;
	}
	#endregion

	#endregion

	#region Load Part

	#region LoadAssemblyTree()
	/// <summary>
	/// Loads the Assembly passed in to the SPF Database
	/// </summary>
	/// <param name="pobjCADAssembly"></param>
	protected void LoadAssemblyTree(CADAssembly pobjCADAssembly, bool pbScopeRestricted, bool pbPrivate, IObjectDictionary pobjFactoriesSelected, IObjectDictionary pobjUsersSelected)
	{
		// Clearing both fields keeps objects from an earlier call out of this commit. It also
		// stops parts from an earlier walk being treated as duplicates.
		mobjPartsContainer = null;
		mobjProcessedParts = null;
		// Settings are resolved before the wait dialog opens, so a settings error is thrown with
		// no dialog to close.
		GetRENVATECSettingObjects();

		DisplayWaitDialog();
		CreateAssembly(pobjCADAssembly);

		// Access rules go only on the top assembly's master. The guard covers a failed creation,
		// because OnCreatePart catches its own errors and may leave ComplexDocument unset.
		if (pobjCADAssembly.CADPart != null &&
			pobjCADAssembly.CADPart.ComplexDocument != null &&
			pobjCADAssembly.CADPart.ComplexDocument.DocumentMaster != null)
		{
			IObject lobjControlledItem = pobjCADAssembly.CADPart.ComplexDocument.DocumentMaster.IObject;
			DataAccessManagement(lobjControlledItem, pbScopeRestricted, pbPrivate, pobjFactoriesSelected, pobjUsersSelected);
		}
		// Commits everything queued by the create and access steps in a single Commit.
		CommitAssembly(pobjCADAssembly);
		// Rethrows here any error a worker reported during creation, upload or commit.
		CloseWaitDialog();
	}
	#endregion

	#region CreateAssembly()
	/// <summary>
	/// Creates parts for the assembly, sub components and sub assemblies
	/// </summary>
	/// <param name="pobjCADAssembly"></param>
	private void CreateAssembly(CADAssembly pobjCADAssembly)
	{
		// The assembly's own part is created before its children. OnCreatePart builds each child's
		// where-used relationship from Parent.ComplexDocument, which must already be filled. After
		// that come the direct sub-components, then each sub-assembly, depth-first.
		CreatePart(pobjCADAssembly.CADPart);

		if (pobjCADAssembly.SubComponents != null && pobjCADAssembly.SubComponents.Count > 0)
		{
			foreach (CADPart lobjPart in pobjCADAssembly.SubComponents)
			{
				CreatePart(lobjPart);
			}
		}
		if (pobjCADAssembly.SubAssemblies != null && pobjCADAssembly.SubAssemblies.Count > 0)
		{
			foreach (CADAssembly lobjSubAssy in pobjCADAssembly.SubAssemblies)
			{
				CreateAssembly(lobjSubAssy);
			}
		}
	}
	#endregion

	#region CommitAssembly()
	/// <summary>
	/// Commits the objects created for the assembly
	/// </summary>
	/// <param name="pobjCADAssembly"></param>
	private void CommitAssembly(CADAssembly pobjCADAssembly)
	{
		// Commits the whole mobjPartsContainer, whatever it holds, not only the objects of the
		// assembly passed in.
		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
		}

		// The commit runs on a worker thread. This method still blocks until that thread ends,
		// while DoEvents keeps the wait dialog painting and receiving status messages.
		Thread lobjRefreshThread = new Thread(OnCommitData);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}
	}

	#endregion

	#region OnCommitData()
	/// <summary>
	/// Method to invoke the data commit method of the SPF API
	/// </summary>
	private void OnCommitData()
	{
		try
		{
			// Any exception is turned into a SubTaskErrorRaised event. The wait dialog stores it
			// and CloseWaitDialog rethrows it on the UI thread. With no subscriber, the exception
			// goes no further.
			mobjPartsContainer.Commit();
		}
		catch (Exception ex)
		{
			if (SubTaskErrorRaised != null)
			{
				SubTaskErrorRaised(this, new ErrorEventArgs(ex));
			}
		}
	}
	#endregion

	#region CreateSinglepartWithNoFile
	public CADPart CreateSinglePartWithNoFile(ProductsFormResult pobjProductsFormResult)
	{
		// Creates a top-line part with no file. The parent is null and the CAD path is empty. The
		// private flag is the inverse of PublicAccess.
		return InsertSinglePart(null, pobjProductsFormResult.CADInterfaceResult.ProductName, string.Empty, pobjProductsFormResult.CADInterfaceResult.ScopeRestricted
			, !pobjProductsFormResult.CADInterfaceResult.PublicAccess, pobjProductsFormResult.CADInterfaceResult.SelectedFactories, pobjProductsFormResult.CADInterfaceResult.SelectedUsers);
	}
	#endregion

	#region CreatePart()
	/// <summary>
	/// Creats the part with Complex Document
	/// </summary>
	/// <param name="pobjPart"></param>
	private void CreatePart(CADPart pobjPart)
	{
		//Set the  current part to be created
		mobjPartToBeCreated = null;
		// Parts are matched by exact name and path. The first occurrence creates the records. A
		// repeat under a different parent only adds a RENVATECAssemblyAssemblyChild rel from that
		// parent's master to the master already created, so each part gets one master however
		// often it is used.
		CADPart lobjPart = PartHasBeenProcessed(pobjPart);
		if (lobjPart == null)
		{
			// Only a part not seen before becomes the handoff to OnCreatePart.
			mobjPartToBeCreated = pobjPart;
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCreatingPart + " " + mobjPartToBeCreated.PartName));
			}
			//create the part master, revision and version for the defined part
			Thread lobjRefreshThread = new Thread(OnCreatePart);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}

			// File is set only when OnCreatePart found the part's file on disk. The upload must
			// happen before the commit that saves the file object.
			if (mobjPartToBeCreated.ComplexDocument != null &&
				mobjPartToBeCreated.ComplexDocument.File != null)
			{
				if (SubTaskStatusChanged != null)
				{
					SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
				}
				lobjRefreshThread = new Thread(OnFileUpload);
				lobjRefreshThread.Start();
				//Waiting until the refresh is finished
				while (lobjRefreshThread.IsAlive)
				{
					System.Windows.Forms.Application.DoEvents();
				}
			}
			//Store the created part in the list of processed parts
			if (mobjProcessedParts == null)
			{
				mobjProcessedParts = new List<CADPart>();
			}
			// The incoming part is recorded. A later duplicate then finds it and reuses its
			// ComplexDocument master for its own where-used relationship.
			mobjProcessedParts.Add(pobjPart);
		}
		else
		{
			// No relationship is added when either part has no parent, or when both parents match
			// by name and path. The same parent listed twice therefore gives one relationship.
			if (pobjPart.Parent != null && lobjPart.Parent != null)
			{
				if (pobjPart.Parent.PartName != lobjPart.Parent.PartName ||
					pobjPart.Parent.Path != lobjPart.Parent.Path)
				{
					//Create a WhereUsedRel
					if (pobjPart.Parent.ComplexDocument != null &&
						lobjPart.ComplexDocument != null)
					{
						IRel lobjRel = Utilities.CreateRel(SPFSession, "RENVATECAssemblyAssemblyChild", pobjPart.Parent.ComplexDocument.DocumentMaster.IObject, lobjPart.ComplexDocument.DocumentMaster.IObject);
						// Goes through AddPartToContainer, so a relationship object already queued
						// is not added a second time.
						AddPartToContainer(lobjRel.IObject);
					}
				}
			}
		}
	}
	#endregion

	#region OnCreatePart();
	/// <summary>
	/// Method to invoke the the creation of part master, revision and version
	/// </summary>
	private void OnCreatePart()
	{
		try
		{
			// One Create call on the SPFDesignDocVersion class definition returns a set of new
			// objects. The loop below recognises them by interface as master, revision and
			// version. Objects of class "Rel" are only passed through and left unnamed.
			IObjectDictionary lobjClassDefCol = SPFSession.GetObjectsByName("SPFDesignDocVersion", "IClassDef");
			IClassDef lobjInterface = (IClassDef)lobjClassDefCol[0].Interfaces["IClassDef"];
			IObjectDictionary lobjCreatedObjects = lobjInterface.Create();
			// Relationships built inside the loop are kept in these locals and added to
			// lobjCreatedObjects after the loop, so the loop does not change the dictionary it is
			// walking.
			IRel lobjSPFDocOwningGroupRel = null;
			IRel lobjSPFDocClassifLevel1Rel = null;
			IRel lobjSPFDocClassifLevel2Rel = null;
			IRel lobjSPFDocItemClassificationRel = null;
			IRel lobjSPFDocRevScheme = null;

			ISPFDocumentMaster lobjDocMaster = null;
			ISPFDocumentRevision lobjDocRevision = null;
			ISPFDocumentVersion lobjDocVersion = null;

			foreach (IObject lobjCreatedObject in lobjCreatedObjects)
			{
				IInterface lobjInstanceSystemInterface = null;
				//---------------Create docs
				if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentMaster"))
				{
					// Each new master gets the configured document state and the part's product
					// ID.
					lobjCreatedObject.Interfaces["ISPFDocument"].Properties["SPFDocState"].SetValue(mstrSPFDocState);
					lobjCreatedObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].SetValue(mobjPartToBeCreated.ProductID);
					// A top-line part is flagged on its IMMSAssembly interface. A child part asks
					// for IMMSAssemblyChild, and also for IMMSAssembly when it has children of its
					// own. Both requests use the indexer with true, the same form EnsureParentPart
					// uses when Contains reports that IMMSAssembly is missing.
					if (mobjPartToBeCreated.IsTopLine)
					{
						lobjCreatedObject.Interfaces["IMMSAssembly"].Properties["RENVATECAssemblyIsTopLine"].SetValue("True");
					}
					else if(mobjPartToBeCreated.Parent != null)
					{
						if (mobjPartToBeCreated.Assembly != null && mobjPartToBeCreated.Assembly.HasChildren)
						{
							lobjInstanceSystemInterface = lobjCreatedObject.Interfaces["IMMSAssembly", true];
						}
						lobjInstanceSystemInterface = lobjCreatedObject.Interfaces["IMMSAssemblyChild", true];
					}
					else
					{
						// A part that is neither top-line nor has a parent gets no assembly
						// interface. Debug.Print only produces output in debug builds.
						Debug.Print("stop");
					}
					//Interface required for revisioning
					lobjInstanceSystemInterface = lobjCreatedObject.Interfaces["ISPFClassifiedItem", true];
					if (mobjClassification != null)
					{
						// Links the configured primary classification (end 1) to this master (end
						// 2).
						lobjSPFDocItemClassificationRel = Utilities.CreateRel(SPFSession, "SPFPrimaryClassification", mobjClassification, lobjCreatedObject, "15");
					}
					lobjDocMaster = (ISPFDocumentMaster)lobjCreatedObject.Interfaces["ISPFDocumentMaster"];
				}
				//---------------Create docs revision
				else if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentRevision"))
				{

					// Runs only while either cached value is empty, which means the first new part
					// of this form instance. Empty previous values are passed to the scheme. The
					// results are kept in fields, so every later part reuses them instead of
					// asking the scheme again.
					if (string.IsNullOrEmpty(mstrSPFMajorRevision) || string.IsNullOrEmpty(mstrSPFMinorRevision))
					{
						RevSchemeValues lobjRevSchemeValues = ((ISPFRevisionScheme)mobjRevScheme.Interfaces["ISPFRevisionScheme"]).GetNextMajorMinorValues(lobjCreatedObject, "", "", false);
						mstrSPFMajorRevision = lobjRevSchemeValues.NextMajor;
						mstrSPFMinorRevision = lobjRevSchemeValues.NextMinor;
					}

					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFMajorRevision"].SetValue(mstrSPFMajorRevision);
					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFRevState"].SetValue(mstrSPFRevState);
					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFMinorRevision"].SetValue(mstrSPFMinorRevision);
					
					// The product revision carries the product ID and takes the major revision as
					// its revision value.
					lobjCreatedObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductID"].SetValue(mobjPartToBeCreated.ProductID);
					lobjCreatedObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].SetValue(mstrSPFMajorRevision);

					//Interface required for revisioning
					if (!lobjCreatedObject.Interfaces.Contains("ISPFSubscribableItem"))
						lobjInstanceSystemInterface = lobjCreatedObject.Interfaces["ISPFSubscribableItem", true];

					// Ties the new revision to the configured revision scheme.
					// GetRENVATECSettingObjects guarantees a non-null scheme before this point.
					lobjSPFDocRevScheme = Utilities.CreateRel(SPFSession, "SPFDocRevisionRevisionScheme", lobjCreatedObject, mobjRevScheme, "10");
					lobjDocRevision = (ISPFDocumentRevision)lobjCreatedObject.Interfaces["ISPFDocumentRevision"];
				}
				//---------------Create doc versions
				else if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentVersion"))
				{
					if (mobjOwningGroup != null)
					{
						// Optional. The relationship exists only when an owning group was
						// configured.
						lobjSPFDocOwningGroupRel = Utilities.CreateRel(SPFSession, "SPFItemOwningGroup", lobjCreatedObject, mobjOwningGroup, "10");
					}

					lobjDocVersion = (ISPFDocumentVersion)lobjCreatedObject.Interfaces["ISPFDocumentVersion"];
				}

				//set proper name
				if (lobjCreatedObject.ClassDefinitionUID != "Rel")
				{
					lobjCreatedObject.Name = mobjPartToBeCreated.PartName;
					lobjCreatedObject.Description = "";
				}

			}
			// CreatePart and InsertSinglePart read this after the thread ends. If an exception
			// fires earlier in the method, this assignment is skipped.
			mobjPartToBeCreated.ComplexDocument = new SPFComplexDocument(lobjDocMaster, lobjDocRevision, lobjDocVersion);

            if (mobjPartsToBeCreated == null) mobjPartsToBeCreated = new List<CADPart>();
            mobjPartsToBeCreated.Add(mobjPartToBeCreated);

			//Create a WhereUsedRel
			if (mobjPartToBeCreated.Parent != null)
			{
				IRel lobjWhereUsedRel = Utilities.CreateRel(SPFSession, "RENVATECAssemblyAssemblyChild", mobjPartToBeCreated.Parent.ComplexDocument.DocumentMaster.IObject, mobjPartToBeCreated.ComplexDocument.DocumentMaster.IObject);
				lobjCreatedObjects.Add(lobjWhereUsedRel.IObject);
			}

			if (lobjSPFDocOwningGroupRel != null) lobjCreatedObjects.Add(lobjSPFDocOwningGroupRel.IObject);
			// Added without a null check, because the revision branch always sets it when a
			// revision object was created.
			lobjCreatedObjects.Add(lobjSPFDocRevScheme.IObject);
			if (lobjSPFDocClassifLevel1Rel != null) lobjCreatedObjects.Add(lobjSPFDocClassifLevel1Rel.IObject);
			if (lobjSPFDocClassifLevel2Rel != null) lobjCreatedObjects.Add(lobjSPFDocClassifLevel2Rel.IObject);
			if (lobjSPFDocItemClassificationRel != null) lobjCreatedObjects.Add(lobjSPFDocItemClassificationRel.IObject);

			//Handle the file upload
            if (mobjPartToBeCreated.FileInfo != null && mobjPartToBeCreated.FileInfo.Exists)
			{
				FileCreationResult lobjfileCR = ProductsFormModule.CreateFileObject(SPFSession, "RENVATECFile", mobjPartToBeCreated.FileInfo);

				lobjCreatedObjects.Add(lobjfileCR.File);
				lobjCreatedObjects.Add(lobjfileCR.RelFileFileType.IObject);

				ISPFFile lobjISPFFile = (ISPFFile)lobjfileCR.File.Interfaces["ISPFFile"];
				mobjPartToBeCreated.ComplexDocument.File = lobjISPFFile;

				IRel lobjRelFileComposition = Utilities.CreateRel(SPFSession, "SPFFileComposition", lobjISPFFile.IObject, lobjDocVersion.IObject);
				lobjCreatedObjects.Add(lobjRelFileComposition.IObject);

				IRel lobjRelFileVault = Utilities.CreateRel(SPFSession, "SPFFileVault", lobjISPFFile.IObject, mobjVault);
				lobjCreatedObjects.Add(lobjRelFileVault.IObject);
			}

			//Add the created objects to the collection of objects that is to be committed
			if (mobjPartsContainer == null)
			{
				SPFSession lobjSession = SPFSession;
				mobjPartsContainer = new ObjectDictionary(ref lobjSession);
			}
			mobjPartsContainer.AddRange(lobjCreatedObjects);
		}
		catch (Exception ex)
		{
			if (SubTaskErrorRaised != null)
			{
				SubTaskErrorRaised(this, new ErrorEventArgs(ex));
			}
		}
	}
	#endregion

	#region OnFileUpload()
	/// <summary>
	/// Method to upload file to local file service
	/// </summary>
	private void OnFileUpload()
	{
		try
		{
			// Sends the local file of the File object set by the create, revise or edit step to
			// the vault's file service before the commit runs.
			mobjPartToBeCreated.ComplexDocument.File.UploadToLocalFileService(mobjVault);
		}
		catch (Exception ex)
		{
			if (SubTaskErrorRaised != null)
			{
				SubTaskErrorRaised(this, new ErrorEventArgs(ex));
			}
		}
	}
	#endregion

	#region PartHasBeenProcessed(CADPart pobjPartToProcess)
	/// <summary>
	/// Linear search with the default NameAndPath comparison, which is exact and case-sensitive. It
	/// returns the first match, or null when nothing has been recorded.
	/// </summary>
	private CADPart PartHasBeenProcessed(CADPart pobjPartToProcess)
	{
		if (mobjProcessedParts != null)
		{
			foreach (CADPart lobjProcessedPart in mobjProcessedParts)
			{
				if (IsSamePart(pobjPartToProcess, lobjProcessedPart))
				{
					return lobjProcessedPart;
				}
			}
		}
		return null;
	}
	#endregion

	#region CreateSinglePartMaster()
	/// <summary>
	/// Inserts a single part without a file under the selected parent part
	/// </summary>
	/// <param name="pobjFormResult"></param>
	public CADPart InsertSinglePartWithNoFile(ProductsFormResult pobjFormResult)
	{
		// Inserts under the chosen parent master with no file, no scope restriction and public
		// access. These flags matter little, because InsertSinglePart applies access rules only to
		// top-line parts.
		return InsertSinglePart(pobjFormResult.CADInterfaceResult.ParentPartMaster, pobjFormResult.CADInterfaceResult.ProductName, string.Empty, false, false, null, null);
	}
	#endregion
	#region CreateSinglePart
	protected CADPart InsertSinglePart(IObject pobjParentPartMaster, string pstrPartName, string pstrCadFileName, bool pbScopeRestricted, bool pbPrivate, IObjectDictionary pobjFactoriesSelected, IObjectDictionary pobjUsersSelected)
	{
		// Unlike LoadAssemblyTree, settings are resolved first and the container is cleared
		// afterwards. mobjProcessedParts is not reset here, because CreatePart is not used.
		GetRENVATECSettingObjects();
		mobjPartsContainer = null;

		// A new GUID string fills the constructor slot that receives the product ID elsewhere,
		// such as in EditSinglePartWithNoFile. The CAD file name becomes the path.
		CADPart lobjAssembly = new CADPart(RENVATECLoginUser, System.Guid.NewGuid().ToString(), pstrPartName);
		lobjAssembly.Path = pstrCadFileName;

        if (pobjParentPartMaster == null)
		{
			// No parent means a new top-line product. OnCreatePart then sets
			// RENVATECAssemblyIsTopLine instead of building a where-used relationship.
			lobjAssembly.IsTopLine = true;
		}
        else
		{
			// The parent is represented by a new CADPart wrapped around the existing master. That
			// is all OnCreatePart needs to link the parent master to the new master.
			CADPart lobjParentAssembly = new CADPart(RENVATECLoginUser, System.Guid.NewGuid().ToString(), pobjParentPartMaster.Name);
			lobjParentAssembly.ComplexDocument = new SPFComplexDocument(pobjParentPartMaster);
            lobjAssembly.Parent = lobjParentAssembly;
			// Gives the parent master IMMSAssembly if it lacks it, and queues the parent so that
			// change is committed.
			EnsureParentPart(pobjParentPartMaster);
		}

        mobjPartToBeCreated = lobjAssembly;
		DisplayWaitDialog();
		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCreatingPart + " " + mobjPartToBeCreated.PartName));
		}
		//create the part master, revision and version for the defined part
		Thread lobjRefreshThread = new Thread(OnCreatePart);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}

		if (mobjPartToBeCreated.ComplexDocument != null &&
			mobjPartToBeCreated.ComplexDocument.File != null)
		{
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
			}
			lobjRefreshThread = new Thread(OnFileUpload);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		// Access objects are created only for a top-line part. A part inserted under a parent gets
		// none here.
		if (mobjPartToBeCreated.IsTopLine && 
            mobjPartToBeCreated != null && 
            mobjPartToBeCreated.ComplexDocument != null &&
            mobjPartToBeCreated.ComplexDocument.DocumentMaster.IObject != null)
		{
			DataAccessManagement(mobjPartToBeCreated.ComplexDocument.DocumentMaster.IObject, pbScopeRestricted, pbPrivate, pobjFactoriesSelected, pobjUsersSelected);
		}

		//Commit
		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
		}
		lobjRefreshThread = new Thread(OnCommitData);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}
		CloseWaitDialog();

		// The same instance as mobjPartToBeCreated, so its ComplexDocument holds what OnCreatePart
		// built.
		return lobjAssembly;
	}
	#endregion

	#region InsertSinglePartAssembly

	/// <summary>
	/// Inserts a whole CAD assembly under an existing parent, or as a new top-line product when the
	/// parent is null. It resets both shared collections, creates every part, optionally queues a
	/// loader instruction, and commits.
	/// </summary>
	protected void InsertAssembly(ProductsFormResult pobjFormResult, IObject pobjParentPartMaster, CADAssembly pobjCADAssembly)
	{
		GetRENVATECSettingObjects();
		mobjPartsContainer = null;
		mobjProcessedParts = null;
		if (pobjParentPartMaster == null)
		{
			pobjCADAssembly.CADPart.IsTopLine = true;
		}
		else
		{
			// The top part is re-parented to a CADPart wrapped around the existing parent master.
			// CreateAssembly then links the two masters with a where-used relationship.
			pobjCADAssembly.CADPart.IsTopLine = false;
			CADPart lobjPart = new CADPart(RENVATECLoginUser, System.Guid.NewGuid().ToString(), pobjParentPartMaster.Name);
            lobjPart.ComplexDocument = new SPFComplexDocument(pobjParentPartMaster);
            pobjCADAssembly.CADPart.Parent = lobjPart;
            EnsureParentPart(pobjParentPartMaster);
		}

		DisplayWaitDialog();

		CreateAssembly(pobjCADAssembly);

		// For a CAD insert, the parent's first IMMSCADFile and the new top part's file are looked
		// up. A loader instruction is queued only when both exist and the new file also carries
		// IMMSCADFile.
		if (pobjFormResult.FormAction == ProductFormAction.CADInsert)
		{
			if (pobjCADAssembly.CADPart.Parent != null &&
				pobjCADAssembly.CADPart.Parent.ComplexDocument != null)
			{
				IObject lobjMMSCADFile = null;
				ISPFFile lobjNewSPFFile = null;
				SPFComplexDocument lobjComplexDocument = pobjCADAssembly.CADPart.Parent.ComplexDocument;
				IObjectDictionary lobjFilesCol = lobjComplexDocument.GetFiles();
				foreach (IObject lobjFile in lobjFilesCol)
				{
					if (lobjFile.Interfaces.Contains("IMMSCADFile"))
					{
						lobjMMSCADFile = lobjFile;
						break;
					}
				}

				if (pobjCADAssembly.CADPart.ComplexDocument != null &&
					pobjCADAssembly.CADPart.ComplexDocument.File != null)
				{
					if (pobjCADAssembly.CADPart.ComplexDocument.File.IObject.Interfaces.Contains("IMMSCADFile"))
					{
						lobjNewSPFFile = pobjCADAssembly.CADPart.ComplexDocument.File;
					}
				}

				if (lobjMMSCADFile != null && lobjNewSPFFile != null)
				{
					// The instruction names the parent's CAD file by UID and the new file by its
					// SPF local file name.
					IObject lobjRevisionInstruction = HelperModule.CreateRENVATECLoaderInstruction(
						RENVATECLoginUser.SPFSession,
						"CADFileInsert",
						"RENVATECFile",
						lobjMMSCADFile.UID,
						lobjNewSPFFile.SPFLocalFileName);
					// Reached only when the new top part has a file. That means OnCreatePart
					// finished and the container exists.
					mobjPartsContainer.Add(lobjRevisionInstruction);
				}
			} 
		}

		CommitAssembly(pobjCADAssembly);
		CloseWaitDialog();
	}
	#endregion

	#region DataAccessManagement()
	/// <summary>
	/// Handles the data access of the objects
	/// </summary>
	private void DataAccessManagement(IObject pobjControlledItem, bool pbScopeRestricted, bool pbPrivate, IObjectDictionary pobjFactoriesSelected, IObjectDictionary pobjUsersSelected)
	{
		// Both calls always run for a non-null item. Scope is restricted to the chosen factories,
		// or opened with null. The level is private to the chosen users, or public with null.
		// Example: scope restricted and not private gives CreateDataAccessScope(…, true,
		// factories) and CreateDataAccessLevel(…, false, null). The results go into
		// mobjPartsContainer, which must already exist.
		if (pobjControlledItem != null)
		{
			if (pbScopeRestricted)
			{
				CADInterfaceHelper.CreateDataAccessScope(RENVATECLoginUser, mobjPartsContainer, pobjControlledItem, true, pobjFactoriesSelected);
			}
			else
			{
				CADInterfaceHelper.CreateDataAccessScope(RENVATECLoginUser, mobjPartsContainer, pobjControlledItem, false, null);
			}

			if (pbPrivate)
			{
				CADInterfaceHelper.CreateDataAccessLevel(RENVATECLoginUser, mobjPartsContainer, pobjControlledItem, true, pobjUsersSelected);
			}
			else
			{
				CADInterfaceHelper.CreateDataAccessLevel(RENVATECLoginUser, mobjPartsContainer, pobjControlledItem, false, null);
			}
		}
	}
	#endregion

	#region DisplayWaitDialog()
	/// <summary>
	/// Method to initilize wait dialog and display
	/// </summary>
	private void DisplayWaitDialog()
	{
		// A new dialog per call. Its handlers are attached before Show so the first status message
		// reaches it. Show is modeless and owned by mobjParentForm.
		mfrmWait = new WaitDialog();
		mfrmWait.BringToFront();
		SubTaskStatusChanged += mfrmWait.SubTaskStatusChangedHandler;
		SubTaskErrorRaised += mfrmWait.SubTaskErrorRaisedHandler;
		mfrmWait.Show(mobjParentForm);
	}
	#endregion

	#region CloseWaitDialog()
	/// <summary>
	/// Method to close the wait dialog
	/// </summary>
	private void CloseWaitDialog()
	{
		// Closing and detaching come first, so a captured worker error is rethrown only after the
		// dialog is gone. When it throws, mfrmWait is left pointing at the closed dialog.
		mfrmWait.Close();
		SubTaskStatusChanged -= mfrmWait.SubTaskStatusChangedHandler;
		SubTaskErrorRaised -= mfrmWait.SubTaskErrorRaisedHandler;

		if (mfrmWait.SubTaskException != null)
		{
			throw mfrmWait.SubTaskException;
		}
		mfrmWait = null;
	}
	#endregion

	#endregion

	#region Populate Tree

	#region PopulateAssemblyLine()
	protected void PopulateAssemblyLine(System.Windows.Forms.TreeView pobjTreeView, CADAssembly pobjAssemblyTree)
	{
		// Reset so the tree's duplicate check sees only parts added during this population.
		mobjProcessedParts = null;
		//Create the Root Node
		System.Windows.Forms.TreeNode lobjRootNode = CreateTreeNode(pobjAssemblyTree.CADPart);
		pobjTreeView.Nodes.Add(lobjRootNode);
		// Nodes[0] is the new root only when the tree view was empty before this call.
		lobjRootNode = pobjTreeView.Nodes[0];

		AddNode(pobjAssemblyTree, lobjRootNode);

		pobjTreeView.ExpandAll();
		if (pobjTreeView.Nodes.Count > 0) pobjTreeView.Nodes[0].EnsureVisible();
	}
	#endregion

	#region CreateTreeNode()
	/// <summary>
	/// Creates a tree node for the part and records the part as processed
	/// </summary>
	/// <param name="pobjPart"></param>
	/// <returns></returns>
	private System.Windows.Forms.TreeNode CreateTreeNode(CADPart pobjPart)
	{
		// The node shows the part name, with the CAD path as tooltip. Recording the part lets
		// ShouldPartBeAddedToTree hide later repeats of it under the same parent.
		System.Windows.Forms.TreeNode lobjRootNode = new System.Windows.Forms.TreeNode(pobjPart.PartName);
		lobjRootNode.ToolTipText = pobjPart.Path;

		if (mobjProcessedParts == null)
			mobjProcessedParts = new List<CADPart>();
		mobjProcessedParts.Add(pobjPart);
		return lobjRootNode;
	}
	#endregion

	#region AddNode()
	/// <summary>
	/// Adds direct components first, then sub-assemblies, recursing into each one that is shown. A
	/// sub-assembly left out also leaves out its whole subtree.
	/// </summary>
	private void AddNode(CADAssembly pobjAssemblyTree, System.Windows.Forms.TreeNode pobjTreeNode)
	{
		if (pobjAssemblyTree.SubComponents != null)
		{
			foreach (CADPart lobjSubPart in pobjAssemblyTree.SubComponents)
			{
				if (ShouldPartBeAddedToTree(lobjSubPart))
				{
					//Create the node
					System.Windows.Forms.TreeNode lobjPartNode = CreateTreeNode(lobjSubPart);

					pobjTreeNode.Nodes.Add(lobjPartNode);
				}
			}
		}
		if (pobjAssemblyTree.SubAssemblies != null)
		{
			foreach (CADAssembly lobjSubAssy in pobjAssemblyTree.SubAssemblies)
			{
				if (ShouldPartBeAddedToTree(lobjSubAssy.CADPart))
				{
					//Create the node for the sub Assembly
					System.Windows.Forms.TreeNode lobjSubAssyNode = CreateTreeNode(lobjSubAssy.CADPart);

					pobjTreeNode.Nodes.Add(lobjSubAssyNode);

					AddNode(lobjSubAssy, lobjSubAssyNode);
				}
			}
		}
	}
	#endregion

	#region IsSamePart()
	private bool IsSamePart(CADPart pobjPart1, CADPart pobjPart2)
	{
		// The default comparison is NameAndPath, used for duplicate checks during creation and
		// tree population.
		return IsSamePart(pobjPart1, pobjPart2, CADCompareType.NameAndPath);
	}

	private bool IsSamePart(CADPart pobjPart1, CADPart pobjPart2, CADCompareType peCADCompareType)
	{
		if (peCADCompareType == CADCompareType.NameAndPath)
		{
			return (pobjPart1.PartName == pobjPart2.PartName && pobjPart1.Path == pobjPart2.Path);
		}
		else
		{
			// NameOrPath treats parts as the same when names match exactly, or paths match
			// ignoring case, or file names match ignoring case. Example: "Bolt" at C:\a\bolt.prt
			// and "Bolt" at D:\b\x.prt match on name alone. Both paths must be non-null in this
			// mode, because ToUpper is called on them.
			if (pobjPart1.PartName == pobjPart2.PartName || pobjPart1.Path.ToUpper() == pobjPart2.Path.ToUpper())
				return true;
			if (pobjPart1.FileInfo != null && pobjPart2.FileInfo != null)
			{
				if (pobjPart1.FileInfo.Name.ToUpper() == pobjPart2.FileInfo.Name.ToUpper())
					return true;
			}
			return false;
		}
	}
	#endregion

	#region ShouldPartBeAddedToTree()
	/// <summary>
	/// A part is left out only when an already-added part matches it by name and path, both have
	/// parents, and those parents also match. A repeat under a different parent, or with no parent,
	/// is shown again.
	/// </summary>
	private bool ShouldPartBeAddedToTree(CADPart pobjPartToAdd)
	{
		if (mobjProcessedParts != null)
		{
			foreach (CADPart lobjProcessedPart in mobjProcessedParts)
			{
				if (IsSamePart(pobjPartToAdd, lobjProcessedPart))
				{
					if (lobjProcessedPart.Parent != null && pobjPartToAdd.Parent != null)
					{
						if (IsSamePart(pobjPartToAdd.Parent, lobjProcessedPart.Parent))
						{
							return false;
						}
					}
				}
			}
		}
		return true;
	}
	#endregion

	#endregion

	#region Select Part

	#region DeleteSelectedPart()
	protected void DeleteSelectedPart(string pstrProductID, bool pbIncludePlans, bool pbIncludeRoutines)
	{
		// One server request deletes a product by ID. The flags are sent as the strings "True" or
		// "False" from bool.ToString. It runs synchronously, with no wait dialog.
		ServerRequest lobjServerRequest = SPFSession.CreateRequest("RENVATECDeleteProduct");
		lobjServerRequest.AddQueryElement("ProductID", pstrProductID);
		lobjServerRequest.AddQueryElement("IncludePlans", pbIncludePlans.ToString());
		lobjServerRequest.AddQueryElement("IncludeRoutines", pbIncludeRoutines.ToString());

		HelperModule.ExecuteServerRequest(lobjServerRequest);
	}
	#endregion

	#region DeleteSelectedRevisions()
	protected void DeleteSelectedRevisions(IObjectDictionary pobjDocRevisions, bool pbIncludePlans, bool pbIncludeRoutines)
	{
		// Uses the same request name as DeleteSelectedPart, but with one RevisionUID element per
		// revision. An empty dictionary sends only the two flags.
		ServerRequest lobjServerRequest = SPFSession.CreateRequest("RENVATECDeleteProduct");
		foreach (IObject lobjDocRevision in pobjDocRevisions)
		{
			lobjServerRequest.AddQueryElement("RevisionUID", lobjDocRevision.UID);
		}

		lobjServerRequest.AddQueryElement("IncludePlans", pbIncludePlans.ToString());
		lobjServerRequest.AddQueryElement("IncludeRoutines", pbIncludeRoutines.ToString());

		HelperModule.ExecuteServerRequest(lobjServerRequest);
	}
	#endregion

	#endregion

	#region Revise part

	#region RevisePartWithNoFile
	/// <summary>
	/// Creates a new revision and version for an existing master, with no file upload step. It sets
	/// a fresh container, the handoff fields and the master to revise, runs OnRevisePart, then
	/// commits. mobjProcessedParts is left as it is.
	/// </summary>
	public CADPart RevisePartWithNoFile(ISPFDocumentMaster pobjMaster)
	{
		GetRENVATECSettingObjects();
		SPFSession lobjSession = SPFSession;
		mobjPartsContainer = new ObjectDictionary(ref lobjSession);
		// The master's product ID (its display value) fills the first CADPart argument, and the
		// master's name becomes the part name. No path is set, unlike ReviseSinglePart.
		string lstrCADPartName = pobjMaster.IObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].DisplayValue;
		CADPart lobjAssembly = new CADPart(RENVATECLoginUser, lstrCADPartName, pobjMaster.IObject.Name);
		DisplayWaitDialog();
		mobjPartToBeCreated = lobjAssembly;
		mobjPartMasterToBeRevised = pobjMaster;

		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSRevisingPart + ": " + mobjPartToBeCreated.PartName));
		}

		//create the new revision and version for the defined part
		Thread lobjRefreshThread = new Thread(OnRevisePart);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}

		//Commit
		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
		}
		lobjRefreshThread = new Thread(OnCommitData);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}
		CloseWaitDialog();

		return lobjAssembly;
	}
	#endregion

	#region ReviseSinglePart()
	/// <summary>
	/// Creates a new revision of a single part with its CAD file
	/// </summary>
	/// <param name="pobjMaster"></param>
	/// <param name="pstrCadFileName"></param>
	protected CADPart ReviseSinglePart(ISPFDocumentMaster pobjMaster, string pstrCadFileName)
	{
		// Same flow as RevisePartWithNoFile, except that the CAD file name becomes the part's
		// path, and an upload runs when OnRevisePart attached a file.
		GetRENVATECSettingObjects();
		SPFSession lobjSession = SPFSession;
		mobjPartsContainer = new ObjectDictionary(ref lobjSession);

		string lstrCADPartName = pobjMaster.IObject.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductProductID"].DisplayValue;
		CADPart lobjAssembly = new CADPart(RENVATECLoginUser, lstrCADPartName, pobjMaster.IObject.Name);
		lobjAssembly.Path = pstrCadFileName;
		DisplayWaitDialog();
		mobjPartToBeCreated = lobjAssembly;
		mobjPartMasterToBeRevised = pobjMaster;

		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSRevisingPart + ": " + mobjPartToBeCreated.PartName));
		}

		//create the new revision and version for the defined part
		Thread lobjRefreshThread = new Thread(OnRevisePart);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}

		if (mobjPartToBeCreated.ComplexDocument != null &&
			mobjPartToBeCreated.ComplexDocument.File != null)
		{
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
			}
			lobjRefreshThread = new Thread(OnFileUpload);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
		}

		//Commit
		if (SubTaskStatusChanged != null)
		{
			SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
		}
		lobjRefreshThread = new Thread(OnCommitData);
		lobjRefreshThread.Start();
		//Waiting until the refresh is finished
		while (lobjRefreshThread.IsAlive)
		{
			System.Windows.Forms.Application.DoEvents();
		}
		CloseWaitDialog();

		return lobjAssembly;
	}
	#endregion
	#region OnRevisePart();
	/// <summary>
	/// Method to invoke the the creation of a new revision
	/// </summary>
	private void OnRevisePart()
	{
		try
		{
			// The same class-definition Create as in OnCreatePart. Here each object is added to
			// mobjPartsContainer as it is handled, and that container must already exist.
			IObjectDictionary lobjClassDefCol = SPFSession.GetObjectsByName("SPFDesignDocVersion", "IClassDef");
			IClassDef lobjInterface = (IClassDef)lobjClassDefCol[0].Interfaces["IClassDef"];
			IObjectDictionary lobjCreatedObjects = lobjInterface.Create();
			IRel lobjSPFDocOwningGroupRel = null;
			IRel lobjSPFDocClassifLevel1Rel = null;
			IRel lobjSPFDocClassifLevel2Rel = null;
			IRel lobjSPFDocItemClassificationRel = null;
			IRel lobjSPFDocRevScheme = null;

			ISPFDocumentMaster lobjDocMaster = null;
			ISPFDocumentRevision lobjDocRevision = null;
			ISPFDocumentVersion lobjDocVersion = null;

			foreach (IObject lobjCreatedObject in lobjCreatedObjects)
			{
				//---------------Create docs
				if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentMaster"))
				{
					// The new master is only captured. The new revision is tied to the existing
					// master through the SPFDocumentRevisions relationship further down.
					lobjDocMaster = (ISPFDocumentMaster)lobjCreatedObject.Interfaces["ISPFDocumentMaster"];
				}
				//---------------Create docs revision
				else if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentRevision"))
				{
					//Calculate the major and minor revision
					ISPFDocumentRevision lobjLatestDocRevision = CADInterfaceHelper.GetPartRevision(mobjPartMasterToBeRevised);
					ISPFRevisionScheme lobjRENVATECRevisionScheme = (ISPFRevisionScheme)mobjRevScheme.Interfaces["ISPFRevisionScheme"];
					RevSchemeValues lobjRevsionScheme = lobjRENVATECRevisionScheme.GetNextMajorMinorValues(lobjCreatedObject, lobjLatestDocRevision.SPFMajorRevision, lobjLatestDocRevision.SPFMinorRevision, false);
					string lstrSPFMajorRevision = lobjRevsionScheme.NextMajor;
					string lstrSPFMinorRevision = lobjRevsionScheme.NextMinor;

					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFMajorRevision"].SetValue(lstrSPFMajorRevision);
					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFRevState"].SetValue(mstrSPFRevState);
					lobjCreatedObject.Interfaces["ISPFDocumentRevision"].Properties["SPFMinorRevision"].SetValue(lstrSPFMinorRevision);

					lobjCreatedObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductID"].SetValue(mobjPartToBeCreated.ProductID);
					lobjCreatedObject.Interfaces["IMMSExternalProductRevision"].Properties["ProductRevisionRevision"].SetValue(lstrSPFMajorRevision);

					// The old revision is marked e1SUPERSEDED and flagged as under change in the
					// same configuration. It is queued so it is saved in the same commit as the
					// new revision.
					lobjLatestDocRevision.SPFRevState = "e1SUPERSEDED";
					lobjLatestDocRevision.SPFRevUnderChangeInSameConfig = true;

					if (mobjRevScheme != null)
					{
						lobjSPFDocRevScheme = Utilities.CreateRel(SPFSession, "SPFDocRevisionRevisionScheme", lobjCreatedObject, mobjRevScheme, "10");
					}

					lobjDocRevision = (ISPFDocumentRevision)lobjCreatedObject.Interfaces["ISPFDocumentRevision"];
					// Only queued objects are committed. For a revision that means the superseded
					// old revision, the new revision and its scheme relationship. The new master
					// is never queued.
					mobjPartsContainer.Add(lobjLatestDocRevision.IObject);
					mobjPartsContainer.Add(lobjCreatedObject);
					if (lobjSPFDocRevScheme != null) mobjPartsContainer.Add(lobjSPFDocRevScheme.IObject);
				}
				//---------------Create doc versions
				else if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentVersion"))
				{
					if (mobjOwningGroup != null)
					{
						lobjSPFDocOwningGroupRel = Utilities.CreateRel(SPFSession, "SPFItemOwningGroup", lobjCreatedObject, mobjOwningGroup, "10");
					}

					lobjDocVersion = (ISPFDocumentVersion)lobjCreatedObject.Interfaces["ISPFDocumentVersion"];


					mobjPartsContainer.Add(lobjCreatedObject);
					if (lobjSPFDocOwningGroupRel != null) mobjPartsContainer.Add(lobjSPFDocOwningGroupRel.IObject);
				}
				//--------Create DocumentRevisions or RevisionVersion Rel
				else if (lobjCreatedObject.ClassDefinitionUID == "Rel")
				{
					IRel lobjRel = (IRel)lobjCreatedObject.Interfaces["IRel"];
					// The SPFDocumentRevisions relationship is repointed so end 1 is the existing
					// master's UID. The SPFRevisionVersions relationship is kept as created. Any
					// other relationship is not queued, and Debug.Print only reports it in debug
					// builds.
					if (lobjRel.DefUID == "SPFDocumentRevisions")
					{
						lobjRel.UID1 = mobjPartMasterToBeRevised.IObject.UID;
						mobjPartsContainer.Add(lobjRel.IObject);
					}
					else if (lobjRel.DefUID == "SPFRevisionVersions")
					{
						mobjPartsContainer.Add(lobjCreatedObject);
					}
					else
					{
						Debug.Print("This shouldn't happen");
					}
				}

				//set proper name
				if (lobjCreatedObject.ClassDefinitionUID != "Rel")
				{
					lobjCreatedObject.Name = mobjPartToBeCreated.PartName;
					lobjCreatedObject.Description = "";
				}

			}
			// The complex document pairs the existing master with the new revision and version.
			mobjPartToBeCreated.ComplexDocument = new SPFComplexDocument(mobjPartMasterToBeRevised, lobjDocRevision, lobjDocVersion);

            if (mobjPartsToBeCreated == null) mobjPartsToBeCreated = new List<CADPart>();
            mobjPartsToBeCreated.Add(mobjPartToBeCreated);

			//Handle the file upload
            if (mobjPartToBeCreated.FileInfo != null && mobjPartToBeCreated.FileInfo.Exists)
			{
				FileCreationResult lobjfileCR = ProductsFormModule.CreateFileObject(SPFSession, "RENVATECFile", mobjPartToBeCreated.FileInfo);

				mobjPartsContainer.Add(lobjfileCR.File);
				mobjPartsContainer.Add(lobjfileCR.RelFileFileType.IObject);

				ISPFFile lobjISPFFile = (ISPFFile)lobjfileCR.File.Interfaces["ISPFFile"];
				mobjPartToBeCreated.ComplexDocument.File = lobjISPFFile;

				IRel lobjRelFileComposition = Utilities.CreateRel(SPFSession, "SPFFileComposition", lobjISPFFile.IObject, lobjDocVersion.IObject);
				mobjPartsContainer.Add(lobjRelFileComposition.IObject);

				IRel lobjRelFileVault = Utilities.CreateRel(SPFSession, "SPFFileVault", lobjISPFFile.IObject, mobjVault);
				mobjPartsContainer.Add(lobjRelFileVault.IObject);
			}
		}
		catch (Exception ex)
		{
			if (SubTaskErrorRaised != null)
			{
				SubTaskErrorRaised(this, new ErrorEventArgs(ex));
			}
		}
	}
	#endregion

	#endregion

	#region Revise Assembly

	#region ReviseAssembly()
	/// <summary>
	/// Revises an Assembly
	/// </summary>
	/// <param name="pobjFormResult"></param>
	/// <param name="pstrModelFileName"></param>
	protected CADPart ReviseAssembly(ProductsFormResult pobjFormResult, string pstrModelFileName)
	{
		// Revises an existing assembly from a CAD model file. It first checks that both top parts
		// are the same part. It then runs three passes: revise matched parts, create inserted
		// parts, and mark removed components end of life. It commits once and returns the top
		// part's new revision.
		CADPart lobjPart = null;

		try
		{
			SPFSession lobjSession = SPFSession;
			mobjPartsContainer = new ObjectDictionary(ref lobjSession);
			mobjProcessedParts = null;
			mobjPartsToBeCreated = null;
			DisplayWaitDialog();
			// Here the dialog opens before settings are resolved.
			GetRENVATECSettingObjects();
			
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSPreparingForRevise));
			}

			// The current CAD structure is read from the model file. The existing structure is
			// rebuilt from the stored product ID.
			CADAssemblyTree lobjCurrentCADTree = new CADAssemblyTree(RENVATECLoginUser, pstrModelFileName);
			lobjCurrentCADTree.LoadAssemblyTree();

			//create a tree for the CAD Assembly based on the command type passed
			CADAssemblyUtils lobjUtils = new CADAssemblyUtils(RENVATECLoginUser);
			CADAssembly lobjExistingAssembly = lobjUtils.GetCADAssemblyForProduct(pobjFormResult.CurrentPartComplexDocument.ProductID);


			//Validate whether it is for the same assembly
			if (!IsSamePart(lobjExistingAssembly.CADPart, lobjCurrentCADTree.CADAssembly.CADPart, CADCompareType.NameOrPath))
			{
				CloseWaitDialog();
				throw new Exception(Resources.SPFMMSResources.CADReviseOnDifferentAssembly);

			}

			// The order matters. The first pass sets CorrelatedPart on each matched new-tree part,
			// and the insert pass uses that to find existing parent masters. Both passes record
			// parts in mobjProcessedParts, so the insert pass skips parts the first pass already
			// revised.
			OnReviseAssemblyFromAssembly(lobjExistingAssembly, lobjCurrentCADTree.CADAssembly);

			//handle any newly inserted parts or assemblies
			OnReviseAssemblyForInsert(lobjExistingAssembly, lobjCurrentCADTree.CADAssembly);

			//handle any parts removed from the assembly
			OnReviseAssemblyFromAssemblyForDeletion(lobjExistingAssembly, lobjCurrentCADTree.CADAssembly);


			// Commits only when something was queued.
			if (mobjPartsContainer != null && mobjPartsContainer.Count > 0)
			{
				//Commit
				if (SubTaskStatusChanged != null)
				{
					SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
				}
				Thread lobjRefreshThread = new Thread(OnCommitData);
				lobjRefreshThread.Start();

				//Waiting until the refresh is finished
				while (lobjRefreshThread.IsAlive)
				{
					System.Windows.Forms.Application.DoEvents();
				}
			}
			CloseWaitDialog();

			// The first pass revises the top part before any child, so when that revision succeeds
			// the first entry is the top part.
			if (mobjPartsToBeCreated != null && mobjPartsToBeCreated.Count > 0)
			{
				lobjPart = mobjPartsToBeCreated[0];
			}
		}
		catch (Exception ex)
		{
			throw ex;
		}
		return lobjPart;
	}
	#endregion

	#endregion

	#region EditPart

	#region EditSinglePartWithNoFile()
	/// <summary>
	/// Edits a single part without a file
	/// </summary>
	/// <param name="pobjFormResult"></param>
	public CADPart EditSinglePartWithNoFile(ProductsFormResult pobjFormResult)
	{
		CADPart lobjPart = null;
		// An empty file name means EditPartInfo skips the file step and only renames. Access edits
		// go into the same container afterwards.
		EditPartInfo(pobjFormResult.CurrentPartComplexDocument, pobjFormResult.CADInterfaceResult.ProductName, string.Empty);
		//Dataaccess
		EditForDataAccess(pobjFormResult);

		// Nothing is committed here. The rename and access changes stay in mobjPartsContainer
		// until SPFCommitChanges or another commit runs.
		lobjPart = new CADPart(RENVATECLoginUser, pobjFormResult.CurrentPartComplexDocument.ProductID, pobjFormResult.CADInterfaceResult.ProductName);
		lobjPart.ComplexDocument = pobjFormResult.CurrentPartComplexDocument;
		return lobjPart;
	}
	#endregion

	#region EditPartInfo()
	protected void EditPartInfo(SPFComplexDocument pobjComplexDocument, string pstrName, string pstrFile)
	{
		SPFSession lobjSession = SPFSession;
		// A new container, so only this edit's objects are queued for the next commit.
		mobjPartsContainer = new ObjectDictionary(ref lobjSession);
		//Handle the file 
		EditPartWithNewFile(pobjComplexDocument, pstrFile);

		// The new name is compared only with the master's name. When it differs, master, revision
		// and version are all renamed and queued. Example: master "A" and new name "B" queue three
		// renamed objects.
		if (pstrName != pobjComplexDocument.DocumentMaster.IObject.Name)
		{
			pobjComplexDocument.DocumentMaster.IObject.Name = pstrName;
			mobjPartsContainer.Add(pobjComplexDocument.DocumentMaster.IObject);

			pobjComplexDocument.DocumentRevision.IObject.Name = pstrName;
			mobjPartsContainer.Add(pobjComplexDocument.DocumentRevision.IObject);

			pobjComplexDocument.DocumentVersion.IObject.Name = pstrName;
			mobjPartsContainer.Add(pobjComplexDocument.DocumentVersion.IObject);
		}
	}
	#endregion

	#region EditPartWithNewFile()
	/// <summary>
	/// Replaces the CAD file of the current version with a new
	/// file object and uploads the file
	/// </summary>
	/// <param name="pobjComplexDocument"></param>
	/// <param name="pstrFile"></param>
	private void EditPartWithNewFile(SPFComplexDocument pobjComplexDocument, string pstrFile)
	{
		// Does nothing unless the path is non-empty and the file exists. Otherwise it queues a
		// delete instruction for every IMMSCADFile on the document, and a new file object composed
		// into the current version and linked to the vault. It then uploads straight away under
		// its own wait dialog and leaves the commit to the caller.
		if (!string.IsNullOrEmpty(pstrFile) && System.IO.File.Exists(pstrFile))
		{
			IObjectDictionary lobjOldFiles = pobjComplexDocument.GetFiles();
			foreach (IObject lobjOldFile in lobjOldFiles)
			{
				if (lobjOldFile.Interfaces.Contains("IMMSCADFile"))
				{
					IObject lobjDeleteInstruction = Utilities.CreateDeleteInstruction(SPFSession, lobjOldFile.UID, "Deleted", lobjOldFile.ClassDefinitionUID);
					mobjPartsContainer.Add(lobjDeleteInstruction);
				}
			}

			FileCreationResult lobjfileCR = ProductsFormModule.CreateFileObject(SPFSession, "RENVATECFile", new System.IO.FileInfo(pstrFile));
			mobjPartsContainer.Add(lobjfileCR.File);
			mobjPartsContainer.Add(lobjfileCR.RelFileFileType.IObject);

			ISPFFile lobjISPFFile = (ISPFFile)lobjfileCR.File.Interfaces["ISPFFile"];
			pobjComplexDocument.File = lobjISPFFile;

			IRel lobjRelFileComposition = Utilities.CreateRel(SPFSession, "SPFFileComposition", lobjISPFFile.IObject, pobjComplexDocument.DocumentVersion.IObject);
			mobjPartsContainer.Add(lobjRelFileComposition.IObject);

			//Create a file vault relation
			mobjVault = RENVATECLoginUser.GetVaultForCurrentConfiguration();
			if (mobjVault == null)
			{
				//Error: No SPF vault configured for current configuration
				throw new Exception(Resources.SPFMMSResources.SPFNoVaultConfigured + " " + CreateConfigurationItem.Name);
			}
			IRel lobjRelFileVault = Utilities.CreateRel(SPFSession, "SPFFileVault", lobjISPFFile.IObject, mobjVault);
			mobjPartsContainer.Add(lobjRelFileVault.IObject);

			// Opens and closes its own dialog, so the caller must not have one open at the same
			// time.
			DisplayWaitDialog();
			// OnFileUpload reads the file through mobjPartToBeCreated, so the edited document is
			// handed over in that field.
			mobjPartToBeCreated = new CADPart(RENVATECLoginUser, pobjComplexDocument.ProductID, pobjComplexDocument.DocumentMaster.IObject.Name);
			mobjPartToBeCreated.ComplexDocument = pobjComplexDocument;
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
			}
			Thread lobjRefreshThread = new Thread(OnFileUpload);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
			CloseWaitDialog();
		}
	}
	#endregion

	#region EditPartWithNewVersionForFile()
	/// <summary>
	/// Computes the next value of doc version attribute and creates
	/// new file object to be associated with the new version object
	/// </summary>
	/// <param name="pobjComplexDocument"></param>
	/// <param name="pstrFile"></param>
	private void EditPartWithNewVersionForFile(SPFComplexDocument pobjComplexDocument, string pstrFile)
	{
		// Does nothing unless the file exists. The current version is superseded with a UTC server
		// date, and a new version is made with the number raised by one (version 3 gives 4). The
		// new version is attached to the current revision and gets the new file. Only the version
		// and its SPFRevisionVersions relationship are queued from the created set.
		// mobjPartsContainer must already exist.
		if (!string.IsNullOrEmpty(pstrFile) && System.IO.File.Exists(pstrFile))
		{
			pobjComplexDocument.DocumentVersion.SPFIsDocVersionSuperseded = true;
			pobjComplexDocument.DocumentVersion.SPFVersionSupersededDate = SPFDate.CreateServer(DateTime.UtcNow);

			mobjPartsContainer.Add(pobjComplexDocument.DocumentVersion.IObject);

			IObjectDictionary lobjClassDefCol = SPFSession.GetObjectsByName("SPFDesignDocVersion", "IClassDef");
			IClassDef lobjInterface = (IClassDef)lobjClassDefCol[0].Interfaces["IClassDef"];
			IObjectDictionary lobjCreatedObjects = lobjInterface.Create();
			ISPFDocumentVersion lobjDocVersion = null;

			foreach (IObject lobjCreatedObject in lobjCreatedObjects)
			{
				//---------------Create doc versions
				if (lobjCreatedObject.Interfaces.Contains("ISPFDocumentVersion"))
				{
					if (mobjOwningGroup != null)
					{
						IRel lobjSPFDocOwningGroupRel = Utilities.CreateRel(SPFSession, "SPFItemOwningGroup", lobjCreatedObject, mobjOwningGroup, "10");
						mobjPartsContainer.Add(lobjSPFDocOwningGroupRel.IObject);
					}

					lobjDocVersion = (ISPFDocumentVersion)lobjCreatedObject.Interfaces["ISPFDocumentVersion"];
					lobjDocVersion.SPFDocVersion = pobjComplexDocument.DocumentVersion.SPFDocVersion + 1;
					lobjCreatedObject.Name = pobjComplexDocument.DocumentVersion.IObject.Name;
					lobjCreatedObject.Description = pobjComplexDocument.DocumentVersion.IObject.Description;

					mobjPartsContainer.Add(lobjCreatedObject);
				}
				//--------Create RevisionVersion Rel
				else if (lobjCreatedObject.ClassDefinitionUID == "Rel")
				{
					IRel lobjRel = (IRel)lobjCreatedObject.Interfaces["IRel"];
					if (lobjRel.DefUID == "SPFRevisionVersions")
					{
						// Repointed so end 1 is the current revision, which places the new version
						// under the existing revision.
						lobjRel.UID1 = pobjComplexDocument.DocumentRevision.IObject.UID;
						mobjPartsContainer.Add(lobjRel.IObject);
					}
				}

			}

			//Handle the file upload
			FileCreationResult lobjfileCR = ProductsFormModule.CreateFileObject(SPFSession, "RENVATECFile", new System.IO.FileInfo(pstrFile));

			mobjPartsContainer.Add(lobjfileCR.File);
			mobjPartsContainer.Add(lobjfileCR.RelFileFileType.IObject);

			ISPFFile lobjISPFFile = (ISPFFile)lobjfileCR.File.Interfaces["ISPFFile"];
			pobjComplexDocument.File = lobjISPFFile;

			IRel lobjRelFileComposition = Utilities.CreateRel(SPFSession, "SPFFileComposition", lobjISPFFile.IObject, lobjDocVersion.IObject);
			mobjPartsContainer.Add(lobjRelFileComposition.IObject);

			//Create a file vault relation
			mobjVault = RENVATECLoginUser.GetVaultForCurrentConfiguration();
			if (mobjVault == null)
			{
				//Error: No SPF vault configured for current configuration
				throw new Exception(Resources.SPFMMSResources.SPFNoVaultConfigured + " " + CreateConfigurationItem.Name);
			}
			IRel lobjRelFileVault = Utilities.CreateRel(SPFSession, "SPFFileVault", lobjISPFFile.IObject, mobjVault);
			mobjPartsContainer.Add(lobjRelFileVault.IObject);

			DisplayWaitDialog();
			mobjPartToBeCreated = new CADPart(RENVATECLoginUser, pobjComplexDocument.ProductID, pobjComplexDocument.DocumentMaster.IObject.Name);
			mobjPartToBeCreated.ComplexDocument = pobjComplexDocument;
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + ": " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
			}
			Thread lobjRefreshThread = new Thread(OnFileUpload);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}

			CloseWaitDialog();
		}
	}
	#endregion

	#endregion

	#region Edit Part Accessinfo

	#region EditPartAccessInfo()
	/// <summary>
	/// This description piece is required for Creating and Editing access restriction information for selected part
	/// at Create Part or Edit Part.
	/// </summary>
	protected void EditPartAccessInfo(IObject pobjControledIem, bool pbScopeRestricted, bool pbAccessPrivate)
	{
		// If the same item is already queued, the queued instance (looked up by UID) is edited, so
		// one object carries every change. Otherwise the given object is queued. The container is
		// created when it is null.
		IObject lobjRENVATECControlledItem = null;
		if (mobjPartsContainer == null)
		{
			SPFSession lobjSession = SPFSession;
			mobjPartsContainer = new ObjectDictionary(ref lobjSession);
		}
		if (mobjPartsContainer.Contains(pobjControledIem))
		{
			lobjRENVATECControlledItem = mobjPartsContainer[pobjControledIem.UID];
		}
		else
		{
			lobjRENVATECControlledItem = pobjControledIem;
			mobjPartsContainer.Add(lobjRENVATECControlledItem);
		}

		// The scope flag and the private flag go onto IMMSAccessControl. EditForDataAccess reads
		// these stored values before this method overwrites them.
		lobjRENVATECControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].SetValue(pbScopeRestricted);
		lobjRENVATECControlledItem.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].SetValue(pbAccessPrivate);
	}
	#endregion

	#region EditPartRemoveAccessInfo()
	protected void EditPartRemoveAccessInfo(IObject pobjControledItem, string pstrRelDef)
	{
		if (pobjControledItem != null)
		{
			SPFSession lobjSPFSession = SPFSession;
			if (mobjPartsContainer == null)
				mobjPartsContainer = new ObjectDictionary(ref lobjSPFSession);

			//Delete the Rels
			IRelDictionary lobjFoundRels = pobjControledItem.GetEnd1Relationships().GetRels(pstrRelDef);
			foreach (IObject lobjRelObj in lobjFoundRels)
			{
				IRel lobjRel = (IRel)lobjRelObj.Interfaces["IRel"];
				IObject lobjDeleteInstruction = Utilities.CreateDeleteInstruction(lobjSPFSession, lobjRel.IObject.UID, "Deleted", "Rel");
				mobjPartsContainer.Add(lobjDeleteInstruction);
			}
		}
	}
	#endregion

	#region EditPartRemoveAccessInfo()
	protected void EditPartRemoveAccessInfo(IObject pobjControledItem, IObject pobjRelatedObject, string pstrRelDef)
	{
		if (pobjControledItem != null)
		{
			SPFSession lobjSPFSession = SPFSession;
			if (mobjPartsContainer == null)
				mobjPartsContainer = new ObjectDictionary(ref lobjSPFSession);

			//Delete the Rels
			IRelDictionary lobjFoundRels = pobjControledItem.GetEnd1Relationships().GetRels(pstrRelDef);
			foreach (IObject lobjRelObj in lobjFoundRels)
			{
				IRel lobjRel = (IRel)lobjRelObj.Interfaces["IRel"];
				if (lobjRel.GetEnd2().UID == pobjRelatedObject.UID)
				{
					IObject lobjDeleteInstruction = Utilities.CreateDeleteInstruction(lobjSPFSession, lobjRel.IObject.UID, "Deleted", "Rel");
					mobjPartsContainer.Add(lobjDeleteInstruction);
					break;
				}
			}
		}
	}
	#endregion

	#region EditPartAddAccessInfo()
	protected void EditPartAddAccessInfo(IObject pobjAccessControlledItem, IObject pobjRelatedObject, string pstrRelDef)
	{
		if (pobjAccessControlledItem != null && pobjRelatedObject != null)
		{
			SPFSession lobjSPFSession = SPFSession;
			if (mobjPartsContainer == null)
				mobjPartsContainer = new ObjectDictionary(ref lobjSPFSession);

			// Queues one new relationship from the controlled item (end 1) to the related object
			// (end 2). It does nothing when either is null.
			IRel lobjRel = Utilities.CreateRel(lobjSPFSession, pstrRelDef, pobjAccessControlledItem, pobjRelatedObject);
			mobjPartsContainer.Add(lobjRel.IObject);
		}
	}
	#endregion

	#region SPFCommitChanges()
	protected void SPFCommitChanges()
	{
		// Commits whatever earlier edit calls queued. It does nothing when the container is null
		// or empty.
		if (mobjPartsContainer != null && mobjPartsContainer.Count > 0)
		{
			DisplayWaitDialog();
			//Commit
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
			}
			Thread lobjRefreshThread = new Thread(OnCommitData);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}
			CloseWaitDialog();
		}
	}
	#endregion

	#region UpdateSelectedFactories()
	/// <summary>
	/// This description piece is required for display factories and user's based on scope and PL Access restriction at Create/Edit Part
	/// or sets TreeView state at Select Part action.
	/// </summary>
	protected IObjectDictionary UpdateSelectedFactories(System.Windows.Forms.ItemCheckEventArgs e, System.Windows.Forms.CheckedListBox lstFactories)
	{
		SPFSession lobjSession = SPFSession;
		IObjectDictionary lobjFactories = new ObjectDictionary(ref lobjSession);
		for (int lnLstViewCounter = 0; lnLstViewCounter <= lstFactories.Items.Count - 1; lnLstViewCounter++)
		{
			// ItemCheck fires before the item's state changes, so the item being changed uses
			// e.NewValue and every other item uses GetItemChecked. The && parts bind before ||.
			// Example: A, B, C with B checked, and the user checks C, gives B and C.
			if (lnLstViewCounter == e.Index && e.NewValue == System.Windows.Forms.CheckState.Checked || lnLstViewCounter != e.Index && lstFactories.GetItemChecked(lnLstViewCounter))
			{
				// Factories are matched by display name. A name with no match is skipped.
				IObject lobjFactory = HelperModule.GetObjectByName(RENVATECLoginUser.AccessibleFactories, lstFactories.Items[lnLstViewCounter].ToString());
				if (lobjFactory != null)
				{
					lobjFactories.Add(lobjFactory);
				}
			}
		}
		return lobjFactories;
	}
	#endregion

	#region UpdateSelectedUsers()
	/// <summary>
	/// This method updates the display for both Add and remove users whether to add or remove
	/// </summary>
	protected IObjectDictionary UpdateSelectedUsers(System.Windows.Forms.ItemCheckEventArgs e, System.Windows.Forms.CheckedListBox lstUsers, IObjectDictionary pobjAllUsers)
	{
		SPFSession lobjSession = SPFSession;
		IObjectDictionary lobjSelectedUsers = new ObjectDictionary(ref lobjSession);
		for (int lnLstViewCounter = 0; lnLstViewCounter <= lstUsers.Items.Count - 1; lnLstViewCounter++)
		{
			// Same rule as UpdateSelectedFactories, with users looked up by name in pobjAllUsers.
			if (lnLstViewCounter == e.Index && e.NewValue == System.Windows.Forms.CheckState.Checked || lnLstViewCounter != e.Index && lstUsers.GetItemChecked(lnLstViewCounter))
			{
				IObject lobjUser = HelperModule.GetObjectByName(pobjAllUsers, lstUsers.Items[lnLstViewCounter].ToString());
				if (lobjUser != null)
				{
					lobjSelectedUsers.Add(lobjUser);
				}
			}
		}
		return lobjSelectedUsers;
	}
	#endregion

	#region GetSelectedFactories()
	/// <summary>
	/// Adds factories user to user to either ADD or REMOVE 
	/// </summary>
	protected IObjectDictionary GetSelectedFactories(System.Windows.Forms.CheckedListBox lstFactories)
	{
		SPFSession lobjSession = SPFSession;
		IObjectDictionary lobjCheckedItems = new ObjectDictionary(ref lobjSession);
		for (int lnLstViewCounter = 0; lnLstViewCounter <= lstFactories.Items.Count - 1; lnLstViewCounter++)
		{
			// Uses the current checked state. Call it outside ItemCheck, where a change still
			// pending would be missed.
			if (lstFactories.GetItemChecked(lnLstViewCounter))
			{
				string lstrName = lstFactories.Items[lnLstViewCounter].ToString();
				IObject lobjFactory = HelperModule.GetObjectByName(RENVATECLoginUser.AccessibleFactories, lstrName);
				if (lobjFactory != null)
				{
					lobjCheckedItems.Add(lobjFactory);
				}
			}
		}
		return lobjCheckedItems;
	}
	#endregion

	#region GetSelectedUsers()
	/// <summary>
	///  This method seems to call from 3 places at 
	///	 1. Create and Edit assemblies to add and remove users in Access restriction
	/// 2. Create & Edit parts to add and remove users in Access restriction
	///  3. Select part to display already restriced user. This is basically to show tree list loaded when users selects Select option
	/// 
	/// </summary>
	protected IObjectDictionary GetSelectedUsers(System.Windows.Forms.CheckedListBox lstUsers, IObjectDictionary pobjAllUsers)
	{
		SPFSession lobjSession = SPFSession;
		IObjectDictionary lobjCheckedItems = new ObjectDictionary(ref lobjSession);
		for (int lnLstViewCounter = 0; lnLstViewCounter <= lstUsers.Items.Count - 1; lnLstViewCounter++)
		{
			if (lstUsers.GetItemChecked(lnLstViewCounter))
			{
				IObject lobjUser = HelperModule.GetObjectByName(pobjAllUsers, lstUsers.Items[lnLstViewCounter].ToString());
				if (lobjUser != null)
				{
					lobjCheckedItems.Add(lobjUser);
				}
			}
		}
		return lobjCheckedItems;
	}
	#endregion

	#region PopulateFactoryList()
	/// <summary>
	/// This description piece is required for display factories based on scope and PL Access restriction at Create/Edit Part
	/// or sets TreeView state at Select Part action.
	/// </summary>
	protected void PopulateFactoryList(System.Windows.Forms.CheckedListBox lstFactories, IObjectDictionary pobjSelectedFactories)
	{
		// Lists every factory the user can reach, and checks those found in pobjSelectedFactories.
		// A null selection checks none.
		lstFactories.Items.Clear();
		foreach (IObject lobjFactory in RENVATECLoginUser.AccessibleFactories)
		{
			int lnFactoryindex = lstFactories.Items.Add(lobjFactory.Name);

			if (pobjSelectedFactories != null && pobjSelectedFactories.Contains(lobjFactory))
			{
				lstFactories.SetItemChecked(lnFactoryindex, true);
			}
		}
	}
	#endregion

	#region PopulateUserList()
	/// <summary>
	/// This description piece is required for display user based on scope and PL Access restriction at Create/Edit Part
	/// or sets TreeView state at Select Part action.
	/// </summary>
	protected IObjectDictionary PopulateUserList(IObjectDictionary pobjFactoriesSelected, System.Windows.Forms.CheckedListBox lstUsers, IObjectDictionary pobjSelectedUsers)
	{
		IObjectDictionary lobjUsers = null;
		lstUsers.Items.Clear();
		SPFSession lobjSession = SPFSession;
		// The candidate factories are the selected ones plus the user's create configuration item,
		// added when missing. So the list is never empty even with no selection.
		IObjectDictionary lobjFactories = new ObjectDictionary(ref lobjSession);
		if (pobjFactoriesSelected != null)
		{
			lobjFactories.AddRange(pobjFactoriesSelected);
		}
		if (!lobjFactories.Contains(RENVATECLoginUser.CreateConfigurationItem))
		{
			lobjFactories.Add(RENVATECLoginUser.CreateConfigurationItem);
		}
		RENVATECAccessControl lobjRENVATECAccessControl = new RENVATECAccessControl(RENVATECLoginUser);
		lobjUsers = lobjRENVATECAccessControl.GetPossibleUsers(lobjFactories);
		// Sorted by name before filling the list. Relationship objects in the result are not
		// shown, but they stay in the returned dictionary.
		lobjUsers.Sort("IObject", "Name");

		if (lobjUsers != null)
		{
			foreach (IObject lobjUser in lobjUsers)
			{
				if (lobjUser.ClassDefinitionUID != "Rel")
				{
					int lnUserindex = lstUsers.Items.Add(lobjUser.Name);

					//Check the users based on the access control
					if (pobjSelectedUsers != null && pobjSelectedUsers.Contains(lobjUser))
					{
						lstUsers.SetItemChecked(lnUserindex, true);
					}
				}
			}
		}
		return lobjUsers;
	}
	#endregion

	#endregion

	#region Edit Assembly

	#region EditAssembly()
	protected CADPart EditAssembly(ProductsFormResult pobjProductsFormResult, string pstrModelFileName)
	{
		// Replaces the files of an existing assembly's parts with those from the model file. It
		// then renames the top part, commits, and returns the first processed part.
		// GetRENVATECSettingObjects is not called, because EditPartWithNewFile resolves the vault
		// itself.
		CADPart lobjRetPart = null;
		try
		{
			SPFSession lobjSession = SPFSession;
			mobjPartsContainer = new ObjectDictionary(ref lobjSession);
			mobjProcessedParts = null;
			DisplayWaitDialog();
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSPreparingForEdit));
			}

			CADAssemblyTree lobjCurrentCADTree = new CADAssemblyTree(RENVATECLoginUser, pstrModelFileName);
			lobjCurrentCADTree.LoadAssemblyTree();

			//create a tree for the CAD Assembly based on the command type passed
			CADAssemblyUtils lobjUtils = new CADAssemblyUtils(RENVATECLoginUser);
			CADAssembly lobjExistingAssembly = lobjUtils.GetCADAssemblyForProduct(pobjProductsFormResult.CurrentPartComplexDocument.ProductID);
			//Validate whether it is for the same assembly
			if (!IsSamePart(lobjExistingAssembly.CADPart, lobjCurrentCADTree.CADAssembly.CADPart, CADCompareType.NameOrPath))
			{
				CloseWaitDialog();
				throw new Exception(Resources.SPFMMSResources.CADReviseOnDifferentAssembly);
			}
			// The dialog is closed before editing, because EditPartWithNewFile opens and closes
			// its own dialog for each upload, and mfrmWait holds only one.
			CloseWaitDialog();
			OnEditAssemblyFromAssembly(lobjExistingAssembly, lobjCurrentCADTree.CADAssembly);
			if (pobjProductsFormResult.CADInterfaceResult != null && !string.IsNullOrEmpty(pobjProductsFormResult.CADInterfaceResult.ProductName))
			{
				SPFComplexDocument lobjComplexDocument = pobjProductsFormResult.CurrentPartComplexDocument;
				// Each of master, revision and version is renamed and queued only if it is not
				// queued already. An object already queued keeps its current name.
				if (!mobjPartsContainer.Contains(lobjComplexDocument.DocumentMaster.IObject))
				{
					lobjComplexDocument.DocumentMaster.IObject.Name = pobjProductsFormResult.CADInterfaceResult.ProductName;
					mobjPartsContainer.Add(pobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster.IObject);
				}
				if (!mobjPartsContainer.Contains(lobjComplexDocument.DocumentRevision.IObject))
				{
					lobjComplexDocument.DocumentRevision.IObject.Name = pobjProductsFormResult.CADInterfaceResult.ProductName;
					mobjPartsContainer.Add(pobjProductsFormResult.CurrentPartComplexDocument.DocumentRevision.IObject);
				}
				if (!mobjPartsContainer.Contains(lobjComplexDocument.DocumentVersion.IObject))
				{
					lobjComplexDocument.DocumentVersion.IObject.Name = pobjProductsFormResult.CADInterfaceResult.ProductName;
					mobjPartsContainer.Add(pobjProductsFormResult.CurrentPartComplexDocument.DocumentVersion.IObject);
				}
			}
			// A fresh dialog covers the commit.
			DisplayWaitDialog();
			if (mobjPartsContainer != null && mobjPartsContainer.Count > 0)
			{
				//Commit
				if (SubTaskStatusChanged != null)
				{
					SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSCommittingAssembly));
				}
				Thread lobjRefreshThread = new Thread(OnCommitData);
				lobjRefreshThread.Start();
				//Waiting until the refresh is finished
				while (lobjRefreshThread.IsAlive)
				{
					System.Windows.Forms.Application.DoEvents();
				}
			}
			CloseWaitDialog();
			if (mobjProcessedParts != null && mobjProcessedParts.Count > 0)
			{
				// The first entry is the new tree's top part, because EditCurrentPartFromPart
				// handles the top part first. It gets a complex document wrapped around the
				// existing master.
				lobjRetPart = mobjProcessedParts[0];
				lobjRetPart.ComplexDocument = new SPFComplexDocument(lobjExistingAssembly.CADPart.ComplexDocument.DocumentMaster.IObject);
			}
		}

		catch (Exception ex)
		{
			throw ex;
		}
		return lobjRetPart;
	}
	#endregion

	#endregion

	#region GetPartMaster

	#region GetPartMaster()
	protected IObject GetPartMaster(System.Windows.Forms.TreeNode pobjTreeNode)
	{
		IObject lobjPartMaster = null;

		// The node's Tag must hold an XmlNode with an ID attribute. Nodes built by CreateTreeNode
		// carry no Tag.
		XmlNode lobjChildNode = (XmlNode)pobjTreeNode.Tag;
		string lstrProductId = lobjChildNode.Attributes.GetNamedItem("ID").InnerText;
		lobjPartMaster = CADInterfaceHelper.GetPartMasterByProductID(SPFSession, lstrProductId);
		return lobjPartMaster;
	}
	#endregion

	#endregion

	#region Handle Assembly

	#region HandleCADAssemblyCreate()
	/// <summary>
	/// Creates a CADAssemble object based on the info read from the CAD
	/// </summary>
	/// <param name="pstrModelFile"></param>
	public CADPart HandleCADAssemblyCreate(string pstrModelFile, ProductsFormResult pobjProductsFormResult)
	{
		// Creates a new product from a CAD model. It resets shared state and resolves settings,
		// loads the tree, lets the form override the top part's product ID and name, creates every
		// part, applies access rules to the top master, commits, and records the product as last
		// viewed.
		mobjPartsContainer = null;
		mobjProcessedParts = null;
		GetRENVATECSettingObjects();

		DisplayWaitDialog();

		CADAssemblyTree lobjCurrentCADTree = new CADAssemblyTree(RENVATECLoginUser, pstrModelFile);
		lobjCurrentCADTree.LoadAssemblyTree();
		CADAssembly lobjAssembly = lobjCurrentCADTree.CADAssembly;

		if (pobjProductsFormResult.CADInterfaceResult != null)
		{
			// Empty form values keep what the CAD tree supplied.
			if (!string.IsNullOrEmpty(pobjProductsFormResult.CADInterfaceResult.ProductID))
			{
				lobjAssembly.CADPart.ProductID = pobjProductsFormResult.CADInterfaceResult.ProductID;
			}
			if (!string.IsNullOrEmpty(pobjProductsFormResult.CADInterfaceResult.ProductName))
			{
				lobjAssembly.CADPart.PartName = pobjProductsFormResult.CADInterfaceResult.ProductName;
			}
		}

		CreateAssembly(lobjAssembly);

		if (lobjAssembly.CADPart != null && 
			lobjAssembly.CADPart.ComplexDocument != null && 
			lobjAssembly.CADPart.ComplexDocument.DocumentMaster != null )
		{
			IObject lobjControlledItem = lobjAssembly.CADPart.ComplexDocument.DocumentMaster.IObject;
			CADInterfaceResult lobjInterfaceResult = pobjProductsFormResult.CADInterfaceResult;
			// No access objects are created when the form gave no interface result.
			if (lobjInterfaceResult != null)
				DataAccessManagement(lobjControlledItem, lobjInterfaceResult.ScopeRestricted, !lobjInterfaceResult.PublicAccess, lobjInterfaceResult.SelectedFactories, lobjInterfaceResult.SelectedUsers);
		}

		CommitAssembly(lobjCurrentCADTree.CADAssembly);
		CloseWaitDialog();

        RENVATECLoginUser.LastViewedProduct = lobjAssembly.CADPart.ProductID;
        return lobjAssembly.CADPart;
	}
	#endregion

	#region HandleCADAssemblyEdit
	public CADPart HandleCADAssemblyEdit(string pstrModelFile, ProductsFormResult pobjProductsFormResult)
	{
		// Structure and file changes are committed inside EditAssembly. The access edits after it
		// are only queued and need a later commit, such as SPFCommitChanges.
		CADPart pobjAssemblyPart = EditAssembly(pobjProductsFormResult, pstrModelFile);
		EditForDataAccess(pobjProductsFormResult);

		return pobjAssemblyPart;
	}
	#endregion

	#region EditForDataAccess
	/// <summary>
	/// Turns the form's access choices into queued changes on the top-line master. It adds or
	/// removes individual relationships while the restriction stays on. It deletes all such
	/// relationships when the restriction is switched off and the stored flag shows it was on. It
	/// sets the flags last, so the stored values are read before they change.
	/// </summary>
	private void EditForDataAccess(ProductsFormResult pobjProductsFormResult)
	{
		CADInterfaceResult lobjInterfaceResult = pobjProductsFormResult.CADInterfaceResult;
		//Dataaccess
		if (lobjInterfaceResult != null && lobjInterfaceResult.ToplineProductMaster != null)
		{
			//Add the added entries and remove the removed ones
			if (lobjInterfaceResult.ScopeRestricted)
			{
				if (lobjInterfaceResult.AddedFactories != null)
				{
					foreach (IObject lobjAddObj in lobjInterfaceResult.AddedFactories)
					{
						EditPartAddAccessInfo(lobjInterfaceResult.ToplineProductMaster, lobjAddObj, "RENVATECAccessControlScope");
					}
				}
				if (lobjInterfaceResult.RemovedFactories != null)
				{
					foreach (IObject lobjRemObj in lobjInterfaceResult.RemovedFactories)
					{
						EditPartRemoveAccessInfo(lobjInterfaceResult.ToplineProductMaster, lobjRemObj, "RENVATECAccessControlScope");
					}
				}
			}
			else
			{
				//Delete present irrespective
				if (lobjInterfaceResult.ToplineProductMaster.Interfaces.Contains("IMMSAccessControl") &&
					lobjInterfaceResult.ToplineProductMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"] != null)
				{
					if (lobjInterfaceResult.ToplineProductMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECScopeRestricted"].ToBoolean())
					{
						EditPartRemoveAccessInfo(lobjInterfaceResult.ToplineProductMaster, "RENVATECAccessControlScope");
					}
				}
			}

			// Same pattern for owners. Private access adds and removes single
			// RENVATECAccessControlOwner relationships, while public access deletes all of them if
			// the master was private before.
			if (!lobjInterfaceResult.PublicAccess)
			{
				//Add the added entries and remove the removed ones
				if (lobjInterfaceResult.AddedUsers != null)
				{
					foreach (IObject lobjAddObj in lobjInterfaceResult.AddedUsers)
					{
						EditPartAddAccessInfo(lobjInterfaceResult.ToplineProductMaster, lobjAddObj, "RENVATECAccessControlOwner");
					}
				}
				if (lobjInterfaceResult.RemovedUsers != null)
				{
					foreach (IObject lobjRemObj in lobjInterfaceResult.RemovedUsers)
					{
						EditPartRemoveAccessInfo(lobjInterfaceResult.ToplineProductMaster, lobjRemObj, "RENVATECAccessControlOwner");
					}
				}
			}
			else
			{
				//Delete present irrespective of anything
				if (lobjInterfaceResult.ToplineProductMaster.Interfaces.Contains("IMMSAccessControl") &&
					lobjInterfaceResult.ToplineProductMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"] != null)
				{
					if (lobjInterfaceResult.ToplineProductMaster.Interfaces["IMMSAccessControl"].Properties["RENVATECPublicAccessRestricted"].ToBoolean())
					{
						EditPartRemoveAccessInfo(lobjInterfaceResult.ToplineProductMaster, "RENVATECAccessControlOwner");
					}
				}
			}

			EditPartAccessInfo(lobjInterfaceResult.ToplineProductMaster, lobjInterfaceResult.ScopeRestricted, !lobjInterfaceResult.PublicAccess);
		}
	}
	#endregion
	
	#region OnEditAssemblyFromAssembly()
	/// <summary>
	/// Part of Edit Assy, where all the files will be replaced with those from the assembly model passed in 
	/// </summary>
	/// <param name="pobjCurrentAssembly"></param>
	/// <param name="pobjNewAssembly"></param>
	private void OnEditAssemblyFromAssembly(CADAssembly pobjCurrentAssembly, CADAssembly pobjNewAssembly)
	{
		// Walks the existing tree. Each existing part is matched to a part anywhere in the new
		// tree by NameOrPath and given that part's file. Parts with no match are left unchanged.
		EditCurrentPartFromPart(pobjCurrentAssembly.CADPart, pobjNewAssembly.CADPart);

		if (pobjCurrentAssembly.SubComponents != null)
		{
			foreach (CADPart lobjCurrentSubPart in pobjCurrentAssembly.SubComponents)
			{
				CADPart lobjNewSubPart = FindPartFromAssembly(lobjCurrentSubPart, pobjNewAssembly);
				if (lobjNewSubPart != null)
				{
					EditCurrentPartFromPart(lobjCurrentSubPart, lobjNewSubPart);
				}
			}
		}
		if (pobjCurrentAssembly.SubAssemblies != null)
		{
			foreach (CADAssembly lobjCurrentSubAssy in pobjCurrentAssembly.SubAssemblies)
			{
				// Only sub-assemblies found in the new tree are walked further. Their parts are
				// then searched within the matched sub-assembly.
				CADAssembly lobjNewSubAssy = FindAssemblyFromAssembly(lobjCurrentSubAssy, pobjNewAssembly);
				if (lobjNewSubAssy != null)
				{
					OnEditAssemblyFromAssembly(lobjCurrentSubAssy, lobjNewSubAssy);
				}
			}
		}
	}

	private void EditCurrentPartFromPart(CADPart pobjEditPart, CADPart pobjFromPart)
	{
		// Repeats are detected on the new-tree part by name and path, so a part used several times
		// gets one file replacement. Its FileInfo must be non-null. EditPartWithNewFile skips
		// files that do not exist.
		CADPart lobjPart = PartHasBeenProcessed(pobjFromPart);
		if (lobjPart == null)
		{
			EditPartWithNewFile(pobjEditPart.ComplexDocument, pobjFromPart.FileInfo.FullName);
			if (mobjProcessedParts == null)
				mobjProcessedParts = new List<CADPart>();
			mobjProcessedParts.Add(pobjFromPart);
		}
	}
	#endregion

	#endregion

	#region HandleCADAssemblyInsert

	public CADPart HandleCADAssemblyInsert(string pstrModelFile, ProductsFormResult pobjProductsFormResult)
	{
		// The tree is loaded before InsertAssembly opens its dialog. A null ParentPartMaster makes
		// the insert top-line.
		CADAssemblyTree lobjCurrentCADTree = new CADAssemblyTree(RENVATECLoginUser, pstrModelFile);
		lobjCurrentCADTree.LoadAssemblyTree();

		InsertAssembly(pobjProductsFormResult, pobjProductsFormResult.CADInterfaceResult.ParentPartMaster, lobjCurrentCADTree.CADAssembly);
		return lobjCurrentCADTree.CADAssembly.CADPart;
	}

	#endregion

	#region FindPartFromAssembly()
	private CADPart FindPartFromAssembly(CADPart pobjFindPart, CADAssembly pobjFromAssembly)
	{
		// Checks the assembly's own part, then its direct components, then each sub-assembly
		// depth-first. The first NameOrPath match wins. Example: a "Nut" found first under one
		// sub-assembly is returned even when another "Nut" elsewhere has the matching path.
		if (IsSamePart(pobjFindPart, pobjFromAssembly.CADPart, CADCompareType.NameOrPath))
			return pobjFromAssembly.CADPart;
		else
		{
			if (pobjFromAssembly.SubComponents != null)
			{
				foreach (CADPart lobjSubPart in pobjFromAssembly.SubComponents)
				{
					if (IsSamePart(pobjFindPart, lobjSubPart, CADCompareType.NameOrPath))
						return lobjSubPart;
				}
			}
			if (pobjFromAssembly.SubAssemblies != null)
			{
				foreach (CADAssembly lobjSubAssy in pobjFromAssembly.SubAssemblies)
				{
					CADPart lobjSearchPart = FindPartFromAssembly(pobjFindPart, lobjSubAssy);
					if (lobjSearchPart != null)
						return lobjSearchPart;
				}
			}
			return null;
		}
	}
	#endregion

	#region FindAssemblyFromAssembly()
	private CADAssembly FindAssemblyFromAssembly(CADAssembly pobjFindAssembly, CADAssembly pobjFromAssembly)
	{
		// Compares only the top parts of assemblies and never the plain components, walking
		// sub-assemblies depth-first.
		if (IsSamePart(pobjFindAssembly.CADPart, pobjFromAssembly.CADPart, CADCompareType.NameOrPath))
			return pobjFromAssembly;
		else
		{
			if (pobjFromAssembly.SubAssemblies != null)
			{
				foreach (CADAssembly lobjSubAssy in pobjFromAssembly.SubAssemblies)
				{
					CADAssembly lobjSearchAssembly = FindAssemblyFromAssembly(pobjFindAssembly, lobjSubAssy);
					if (lobjSearchAssembly != null)
						return lobjSearchAssembly;
				}
			}

			return null;
		}
	}
	#endregion
	#region EnsureParentPart
	private void EnsureParentPart(IObject pobjPartMaster)
	{
		// Masters that already carry IMMSAssembly are left alone and not queued. Otherwise the
		// interface is requested with true and the master is queued so the change is committed.
		if (!pobjPartMaster.Interfaces.Contains("IMMSAssembly"))
		{
			IInterface lobjInstanceSystemInterface = pobjPartMaster.Interfaces["IMMSAssembly", true];
			AddPartToContainer(pobjPartMaster);
		}
	}
	#endregion
	#region AddPartToContainer()
	private void AddPartToContainer(IObject pobjPart)
	{
		// Created lazily. The Contains check keeps one object from being queued twice.
		if (mobjPartsContainer == null)
		{
			SPFSession lobjSession = SPFSession;
			mobjPartsContainer = new ObjectDictionary(ref lobjSession);
		}
		if (!mobjPartsContainer.Contains(pobjPart))
		{
			mobjPartsContainer.Add(pobjPart);
		}
	}
	#endregion

	#region HandleCADRevise
	public CADPart HandleCADAssemblyRevise(string pstrModelFile, ProductsFormResult pobjProductsFormResult)
	{
		return ReviseAssembly(pobjProductsFormResult, pstrModelFile);
	}

	#region OnReviseAssemblyFromAssembly()
	/// <summary>
	/// Part of Revise Assy, where revision of the parts will be created 
	/// </summary>
	/// <param name="pobjCurrentAssembly"></param>
	/// <param name="pobjNewAssembly"></param>

	private void OnReviseAssemblyFromAssembly(CADAssembly pobjCurrentAssembly, CADAssembly pobjNewAssembly)
	{
		// Walks the new tree. Each part or sub-assembly that exists in the matching existing
		// subtree is revised. New ones are left for OnReviseAssemblyForInsert.
		OnReviseCurrentPartFromPart(pobjCurrentAssembly.CADPart, pobjNewAssembly.CADPart);

		if (pobjNewAssembly.SubComponents != null)
		{
			foreach (CADPart lobjSubPart in pobjNewAssembly.SubComponents)
			{
				CADPart lobjOldSubPart = FindPartFromAssembly(lobjSubPart, pobjCurrentAssembly);
				if (lobjOldSubPart != null)
				{
					OnReviseCurrentPartFromPart(lobjOldSubPart, lobjSubPart);
				}
			}
		}
		if (pobjNewAssembly.SubAssemblies != null)
		{
			foreach (CADAssembly lobjSubAssy in pobjNewAssembly.SubAssemblies)
			{
				CADAssembly lobjCurrentSubAssy = FindAssemblyFromAssembly(lobjSubAssy, pobjCurrentAssembly);
				if (lobjCurrentSubAssy != null)
				{
					OnReviseAssemblyFromAssembly(lobjCurrentSubAssy, lobjSubAssy);
				}
			}
		}
	}

	/// <summary>
	/// Part of Revise Assy, where revision of the parts will be created on any newly inserted assemblies
	/// </summary>
	/// <param name="pobjCurrentAssembly"></param>
	/// <param name="pobjNewAssembly"></param>
	private void OnReviseAssemblyForInsert(CADAssembly pobjCurrentAssembly, CADAssembly pobjNewAssembly)
	{
		// The top-part call here finds the part already processed by the first pass and does
		// nothing. New components are created under their correlated parent, new sub-assemblies
		// are created whole, and matched sub-assemblies are walked again.
		OnReviseCurrentPartFromPart(pobjCurrentAssembly.CADPart, pobjNewAssembly.CADPart);

		if (pobjNewAssembly.SubComponents != null)
		{
			foreach (CADPart lobjSubPart in pobjNewAssembly.SubComponents)
			{
				CADPart lobjOldSubPart = FindPartFromAssembly(lobjSubPart, pobjCurrentAssembly);
				if (lobjOldSubPart == null)
				{
					OnReviseAssemblyForInsertPart(lobjSubPart);
				}
			}
		}
		if (pobjNewAssembly.SubAssemblies != null)
		{
			foreach (CADAssembly lobjSubAssy in pobjNewAssembly.SubAssemblies)
			{
				CADAssembly lobjCurrentSubAssy = FindAssemblyFromAssembly(lobjSubAssy, pobjCurrentAssembly);
				if (lobjCurrentSubAssy == null)
				{
					OnReviseAssemblyForInsertAssembly(lobjSubAssy);
				}
				else
				{
					OnReviseAssemblyForInsert(lobjCurrentSubAssy, lobjSubAssy);
				}
			}
		}
	}

	#region OnReviseCurrentPartFromPart
	private void OnReviseCurrentPartFromPart(CADPart pobjRevisePart, CADPart pobjFromPart)
	{
		// Repeats are detected on the new-tree part. The revision keeps the existing product ID
		// and name but takes the new path, so its file comes from the new model. OnRevisePart
		// reads both handoff fields set below.
		CADPart lobjPart = PartHasBeenProcessed(pobjFromPart);
		if (lobjPart == null)
		{
			lobjPart = new CADPart(RENVATECLoginUser, pobjRevisePart.ProductID, pobjRevisePart.PartName);
			lobjPart.Path = pobjFromPart.Path;
			//Set the  current part to be created
			mobjPartToBeCreated = lobjPart;
			mobjPartMasterToBeRevised = pobjRevisePart.ComplexDocument.DocumentMaster;
			if (SubTaskStatusChanged != null)
			{
				SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSRevisingPart + " " + mobjPartToBeCreated.PartName));
			}
			//create the new revision and version for the defined part
			Thread lobjRefreshThread = new Thread(OnRevisePart);
			lobjRefreshThread.Start();
			//Waiting until the refresh is finished
			while (lobjRefreshThread.IsAlive)
			{
				System.Windows.Forms.Application.DoEvents();
			}

			if (mobjPartToBeCreated.ComplexDocument != null &&
				mobjPartToBeCreated.ComplexDocument.File != null)
			{
				if (SubTaskStatusChanged != null)
				{
					SubTaskStatusChanged(this, new MessageEventArgs(Resources.SPFMMSResources.SPFMMSUploadingFile + " " + mobjPartToBeCreated.ComplexDocument.File.LocalFile.FullName));
				}
				lobjRefreshThread = new Thread(OnFileUpload);
				lobjRefreshThread.Start();
				//Waiting until the refresh is finished
				while (lobjRefreshThread.IsAlive)
				{
					System.Windows.Forms.Application.DoEvents();
				}
			}
			//Store the created part in the list of processed parts
			if (mobjProcessedParts == null)
			{
				mobjProcessedParts = new List<CADPart>();
			}
			mobjProcessedParts.Add(pobjFromPart);
			// Links the new-tree part to its existing counterpart. The insert pass follows this
			// link to find the existing master a new child must hang under.
			pobjFromPart.CorrelatedPart = pobjRevisePart;
		}
		else
		{
			Debug.Print("TODO: Same Part has been processed. do we need to do something here?");
		}
	}
	#endregion

	#region OnReviseAssemblyForInsertPart()
	private void OnReviseAssemblyForInsertPart(CADPart pobjInsertPart)
	{
		CADPart processedPart = PartHasBeenProcessed(pobjInsertPart);
		// A new part is created only when its new-tree parent was matched in the first pass. A
		// child of a parent that is itself new gets nothing here.
		if (processedPart == null && pobjInsertPart.Parent != null)
		{
			CADPart lobjExistingParent = pobjInsertPart.Parent.CorrelatedPart;
			if (lobjExistingParent != null)
			{
				IObject lobjParentPartMaster = lobjExistingParent.ComplexDocument.DocumentMaster.IObject;
				EnsureParentPart(lobjParentPartMaster);
				// Re-parenting to the existing part lets CreatePart link the existing parent
				// master to the new master.
				pobjInsertPart.Parent = lobjExistingParent;
				CreatePart(pobjInsertPart);
			}
		}
	}
	#endregion

	#region OnReviseAssemblyForInsertAssembly()
	private void OnReviseAssemblyForInsertAssembly(CADAssembly pobjInsertAssembly)
	{
		IObject lobjParentPartMaster = null;
		if (pobjInsertAssembly.CADPart.Parent != null)
		{
			CADPart lobjExistingParent = pobjInsertAssembly.CADPart.Parent.CorrelatedPart;
			if (lobjExistingParent != null)
			{
				lobjParentPartMaster = lobjExistingParent.ComplexDocument.DocumentMaster.IObject;
				// The whole new sub-assembly is created under the existing parent's master. The
				// same requirement on the parent's CorrelatedPart applies.
				pobjInsertAssembly.CADPart.IsTopLine = false;
				pobjInsertAssembly.CADPart.Parent = lobjExistingParent;
				EnsureParentPart(lobjParentPartMaster);

				CreateAssembly(pobjInsertAssembly);
			}
		}
	}
	#endregion
	#region OnReviseAssemblyFromAssemblyForDeletion()
	/// <summary>
	/// Part of Revise Assy, where parts removed from the structure will be marked for deletion
	/// </summary>
	/// <param name="pobjCurrentAssembly"></param>
	/// <param name="pobjNewAssembly"></param>
	private void OnReviseAssemblyFromAssemblyForDeletion(CADAssembly pobjCurrentAssembly, CADAssembly pobjNewAssembly)
	{
		// Only components listed directly on the assembly passed in are checked. Each one missing
		// from the new tree has its master flagged RENVATECProductEndOfLife and queued.
		// Sub-assemblies are matched but not walked, and a missing one only produces debug output.
		if (pobjCurrentAssembly.SubComponents != null)
		{
			foreach (CADPart lobjSubPart in pobjCurrentAssembly.SubComponents)
			{
				CADPart lobjNewSubPart = FindPartFromAssembly(lobjSubPart, pobjNewAssembly);
				if (lobjNewSubPart == null)
				{
					//Mark the part as end of life
					IObject lobjPartMaster = lobjSubPart.ComplexDocument.DocumentMaster.IObject;
					lobjPartMaster.Interfaces["IMMSExternalProduct"].Properties["RENVATECProductEndOfLife"].SetValue(true);
					AddPartToContainer(lobjPartMaster);
				}
			}
		}
		if (pobjCurrentAssembly.SubAssemblies != null)
		{
			foreach (CADAssembly lobjSubAssy in pobjCurrentAssembly.SubAssemblies)
			{
				CADAssembly lobjNewSubAssy = FindAssemblyFromAssembly(lobjSubAssy, pobjNewAssembly);
				if (lobjNewSubAssy == null)
				{
					Debug.Print("an assembly is deleted");
				}
			}
		}
	}
	#endregion
	#endregion

	#endregion

	#region Designer

	/// <summary>
	/// Disposes the components container when disposing. base.Dispose runs in finally, so it runs
	/// even if that step throws.
	/// </summary>
	[DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Creates the components container, sets font-based scaling and sets the form caption. The
	/// form adds no controls of its own.
	/// </summary>
	[DebuggerStepThrough]
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Text = "CADInterfaceBase";
	}

	#endregion

}
