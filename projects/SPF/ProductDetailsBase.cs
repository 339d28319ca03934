/*
 * Base form for product-detail screens: it finds products, turns the user's routine or
 * inspection-plan choice into a ProductFormAction, downloads the files that action needs into a
 * per-session folder, and lists them in a FormResult.xml manifest. The routine and plan Perform
 * methods set mobjProductsFormResult.FormAction and then, except on the create-from-file paths,
 * call HandlePartFilesDownload. That method switches on the action, builds one Part element with
 * CAD, Plan, Routine, MiniRoutine and MachineModel children, saves it, and closes the form with
 * OK, or with Cancel when an exception escapes. Each download runs on a worker thread while the UI
 * thread pumps messages. Progress and errors go through SubTaskStatusChanged and
 * SubTaskErrorRaised to a WaitDialog, and the local path comes back through the shared field
 * mstrFileDownloaded. GetPartDetailInfo records the selected part node, and whether that node has
 * children later decides between an assembly download and a single-file download.
 */
using System;
using System.Xml;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;

using SPF.Client.Administration;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;
using SPF;
using SPF.Utilities;

public partial class ProductDetailsBase : ProductsFormBase
{
    //------------------------------------------------
    //-- Constructors

    public ProductDetailsBase()
    {
        // Builds the designer components and applies the theme only. The part folder, session and
        // filter form stay unset, so mobjSession stays null and the filter form is created on
        // first use by the ProductsFilterForm property.
        InitializeComponent();

        //-- Theme colors
        Cannoli.Colors.ApplyTheme(this);
    }

    /// <summary>
    /// Passes the login user to the base form, which supplies the RENVATECLoginUser read by the
    /// lazy properties and by the CADPart objects built here. pobjProductFiltersForm may be null;
    /// the ProductsFilterForm property then creates one on demand.
    /// </summary>
    public ProductDetailsBase(RENVATECLoginUser pobjLoginUser, string pstrPartFolder, RENVATECSession pobjSession, ProductsFilterForm pobjProductFiltersForm) : base(pobjLoginUser)
    {
        InitializeComponent();

        //-- Theme colors
        Cannoli.Colors.ApplyTheme(this);

        // Root folder under which HandlePartFilesDownload creates and empties a per-session
        // subfolder; files are never downloaded directly into this root.
        mstrPartFolder = pstrPartFolder;
        // Read only by the create-from-file paths, which call RoutineAssignment on it before the
        // routine is created.
        mobjSession = pobjSession;
        mobjProductFiltersForm = pobjProductFiltersForm;
    }

    #region public code
    //------------------------------------------------
    //-- Public Members

    //-- Read only properties
    public ProductsFormResult FormResult { get { return mobjProductsFormResult; } }
    #endregion

    #region protected code
    //------------------------------------------------
    //-- Events 
    protected event SubTaskStatusChangedEventHandler SubTaskStatusChanged;
    /// <summary>
    /// Both events are wired to the wait dialog only while HandlePartFilesDownload runs. Status
    /// events are raised on the UI thread before each download, but error events are raised from
    /// worker threads, so a handler may run off the UI thread.
    /// </summary>
    protected event SubTaskErrorRaisedEventHandler SubTaskErrorRaised;

    //------------------------------------------------
    //-- Delegates
    protected delegate void SubTaskStatusChangedEventHandler(object sender, MessageEventArgs e);
    /// <summary>
    /// SPF.ErrorEventArgs is written out in full because System.IO, which is also imported, has its
    /// own ErrorEventArgs, and the short name would be ambiguous.
    /// </summary>
    protected delegate void SubTaskErrorRaisedEventHandler(object sender, SPF.ErrorEventArgs e);

    //-- Protected members

    protected string mstrPartFolder;
    /// <summary>
    /// Replaced by a new dialog on each HandlePartFilesDownload call. The reference is kept after
    /// the dialog closes, and the catch block uses it to close and unhook a dialog that a failure
    /// left open.
    /// </summary>
    protected WaitDialog mfrmWait;

    //-- Private members
    private RENVATECSession mobjSession = null;

    /// <summary>
    /// Null until the constructor supplies a form or the ProductsFilterForm property creates one.
    /// </summary>
    private ProductsFilterForm mobjProductFiltersForm = null;

    /// <summary>
    /// Holds part structure collections under keys of the form "ID-Revision", the key format
    /// GetPartDetailInfo uses.
    /// </summary>
    protected Dictionary<string, StructuredObjectCollection> mobjPartsDetailsInfo = null;

    //-- Product form result
    protected ProductsFormResult mobjProductsFormResult = null;

    //-- For downloaded file
    protected string mstrFileDownloaded = string.Empty;

    /// <summary>
    /// Set by GetPartDetailInfo. When this node has child nodes, the part is treated as an assembly
    /// and its CAD is fetched by DownloadFileForAssembly; otherwise a single CAD file is fetched.
    /// While it is null, every CAD download takes the single-file path.
    /// </summary>
    private XmlNode mnodSelectedPart = null;

    /// <summary>
    /// Created on first access by the RENVATECWorkflowManager property.
    /// </summary>
    private RENVATECWorkflowManager mobjRENVATECWorkflowManager = null;

    //------------------------------------------------
    //-- Read only properties
    protected ProductsFilterForm ProductsFilterForm
    {
        get
        {
            // The first read builds a filter form for the current login user and keeps it. Later
            // PerformProductFilterFind calls reuse the same instance, so the filter values stored
            // in it carry over between searches.
            if (mobjProductFiltersForm == null)
            {
                mobjProductFiltersForm = new ProductsFilterForm(RENVATECLoginUser);
            }

            return mobjProductFiltersForm;
        }
    }

    /// <summary>
    /// Creates one workflow manager per form instance on first access and returns the same one
    /// afterwards.
    /// </summary>
    protected RENVATECWorkflowManager RENVATECWorkflowManager
    {
        get
        {
            if (mobjRENVATECWorkflowManager == null) mobjRENVATECWorkflowManager = new RENVATECWorkflowManager(RENVATECLoginUser);

            return mobjRENVATECWorkflowManager;
        }
    }

    //------------------------------------------------
    //-- Protected methods

    protected StructuredObjectCollection GetPartDetailInfo(Dictionary<string, StructuredObjectCollection> pobjPartsDetailsInfo, XmlNode pnodSelectedPart)
    {
        // Recording the node here is a side effect that other methods rely on:
        // HandlePartFilesDownload checks its children to choose an assembly download. This must
        // therefore run for the selected part before any download action starts.
        mnodSelectedPart = pnodSelectedPart;

        StructuredObjectCollection pobjPartDetailsInfo = null;


        //--get product id and revision
        string pstrProductID = pnodSelectedPart.Attributes.GetNamedItem("ID").InnerText;
        // Both attributes must exist on the node. GetNamedItem returns null for a missing
        // attribute, and reading InnerText on that null throws.
        string pstrProductRevision = pnodSelectedPart.Attributes.GetNamedItem("Revision").InnerText;
        // Cache key. For example, ID "P100" with Revision "B" gives "P100-B", so each revision of
        // a product is cached separately.
        string pstrPartNamePath = pstrProductID + "-" + pstrProductRevision;

        // The new dictionary replaces only this method's copy of the parameter; the caller's
        // variable still holds null afterwards. With a null argument the fetched details are
        // returned but not kept for later calls.
        if (pobjPartsDetailsInfo == null)
        {
            //--create a dictionary to hold our structure objects for the part's children
            pobjPartsDetailsInfo = new Dictionary<string, StructuredObjectCollection>();
        }
        else
        {
            // On a hit the cached collection is returned below without any server request.
            if (pobjPartsDetailsInfo.ContainsKey(pstrPartNamePath))
            {
                pobjPartsDetailsInfo.TryGetValue(pstrPartNamePath, out pobjPartDetailsInfo);
            }
        }

        if (pobjPartDetailsInfo == null)
        {
            // Cache miss: the details are fetched from the server and stored under the key, so the
            // next call for the same ID and revision is answered from the dictionary.
            pobjPartDetailsInfo = GetPartDetails(pstrProductID);
            pobjPartsDetailsInfo.Add(pstrPartNamePath, pobjPartDetailsInfo);
        }

        return pobjPartDetailsInfo;
    }

    private StructuredObjectCollection GetPartDetails(string pstrProductID)
    {
        StructuredObjectCollection pobjStructure = null;

        // Queries by product ID only and sends no revision, while GetPartDetailInfo files the
        // result under both ID and revision.
        ServerRequest pobjRequest = SPFSession.CreateRequest("RENVATECGetPartDetailsInfo");

        pobjRequest.AddQueryElement("ProductID", pstrProductID);

        // Runs synchronously on the calling thread, unlike the download helpers further down,
        // which use worker threads.
        HelperModule.ExecuteServerRequest(pobjRequest);

        // Only the first Container element of the response is read. If there is none, the
        // XmlNodeList indexer yields null and that null is what InstantiateContainer receives.
        pobjStructure = SPFSession.InstantiateContainer(pobjRequest.Response.GetElementsByTagName("Container")[0]).GetStructure();

        return pobjStructure;
    }

    protected bool IsCurrentPart(string pstrProductID, string pstrProductRevision, SPFComplexDocument pobjComplextDocument)
    {
        // Both ID and revision must match with ordinary string equality, so the same product at
        // another revision does not count as current.
        return (pobjComplextDocument.ProductID == pstrProductID && pobjComplextDocument.ProductRevision == pstrProductRevision);
    }

    protected void PerformProductFind(ComboBox cmbProducts)
    {
        // If the user cancels the query dialog, nothing is sent and the combo box keeps its items.
        using (ProductsQueryForm pfrmProductsQuery = new ProductsQueryForm())
        {

            if (pfrmProductsQuery.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    ServerRequest pobjRequest = SPFSession.CreateRequest("RENVATECGetProducts");
                    // A criterion is added only when its field is filled in, so an empty dialog
                    // sends the request with no name, ID or day element.
                    if (pfrmProductsQuery.txtName.Text.Length > 0)
                    {
                        pobjRequest.AddQueryElement("ProductName", pfrmProductsQuery.txtName.Text);
                    }

                    if (pfrmProductsQuery.txtProductID.Text.Length > 0)
                    {
                        pobjRequest.AddQueryElement("ProductID", pfrmProductsQuery.txtProductID.Text);
                    }

                    // TopLine is sent, as "False", only when the box is unchecked; a checked box
                    // adds no element.
                    if (!pfrmProductsQuery.ckbTopline.Checked)
                    {
                        pobjRequest.AddQueryElement("TopLine", "False");
                    }

                    // Zero means no creation-date limit and is not sent. Any other value is sent
                    // as text, for example 30 sends CreatedInDays "30".
                    if (pfrmProductsQuery.txtDays.Value != 0)
                    {
                        pobjRequest.AddQueryElement("CreatedInDays", pfrmProductsQuery.txtDays.Value.ToString());
                    }

                    HelperModule.ExecuteServerRequest(pobjRequest);

                    //--fill in the list
                    cmbProducts.Items.Clear();
                    // A blank first item gives the box an empty choice. Products follow it in the
                    // order the response lists them.
                    cmbProducts.Items.Add(new ProductsFormBase.ListItem());

                    // The relative XPath .//Product matches Product elements at any depth below
                    // the response node.
                    foreach (XmlNode pnodProduct in pobjRequest.Response.SelectNodes(".//Product"))
                    {
                        cmbProducts.Items.Add(new ProductsFormBase.ListItem(pnodProduct));
                    }

                    // A count of 2 means exactly one product was found, and that product is
                    // selected directly. With none or several (a count of 1, or 4 for three
                    // products), the blank item is selected and the text cleared, so the user has
                    // to pick.
                    if (cmbProducts.Items.Count == 2)
                    {
                        cmbProducts.SelectedIndex = 1;
                    }
                    else
                    {
                        cmbProducts.SelectedIndex = 0;
                        cmbProducts.Text = "";
                    }

                }
                catch (Exception pexcError)
                {
                    throw pexcError;
                }
                finally
                {
                    // The cursor is restored whether the request succeeded or threw.
                    Cursor = Cursors.Default;
                }
            }
        }
    }

    protected void PerformProductFilterFind(ComboBox cmbProducts)
    {
        try
        {
            Cursor = Cursors.WaitCursor;

            // Same list handling as PerformProductFind, but the criteria come from the filter form
            // and no dialog is shown here.
            ServerRequest pobjRequest = SPFSession.CreateRequest("RENVATECGetProductsFiltered");

            // Reading the property creates the filter form if none exists yet. In that case the
            // filters are whatever a newly built form holds.
            XmlNode pnodProductFilters = this.ProductsFilterForm.ProductFilters;

            foreach (XmlNode pnodFilter in pnodProductFilters.ChildNodes)
            {
                // Each child of the filter node is passed as a whole XML element rather than as a
                // name and value pair.
                pobjRequest.AddQueryElement(pnodFilter);
            }

            HelperModule.ExecuteServerRequest(pobjRequest);
            cmbProducts.Items.Clear();
            cmbProducts.Items.Add(new ProductsFormBase.ListItem());
            foreach (XmlNode pnodProduct in pobjRequest.Response.SelectNodes(".//Product"))
            {
                cmbProducts.Items.Add(new ProductsFormBase.ListItem(pnodProduct));
            }

            // Same one-match rule as PerformProductFind: a single found product is selected
            // automatically.
            if (cmbProducts.Items.Count == 2)
            {
                cmbProducts.SelectedIndex = 1;
            }
            else
            {
                cmbProducts.SelectedIndex = 0;
                cmbProducts.Text = "";
            }
        }
        catch (Exception pexcError)
        {
            throw pexcError;
        }
        finally
        {
            Cursor = Cursors.Default;
        }
    }

    protected void PerformRoutineCreate()
    {    
        // Create the Routine for the selected Product
        mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateNew;
        // FormAction must be set before this call, because HandlePartFilesDownload switches on it.
        // RoutineCreateNew downloads only the CAD and adds machine data, with no existing routine
        // or plan files.
        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, mobjProductsFormResult.SelectedIP,
                                    mobjProductsFormResult.SelectedRoutine);
    }

    protected void PerformCreateRoutineFrom(string pstrSelectedRevision, string pstrCurrentRevision, ref bool pbRefresh)
    {
        // pbRefresh becomes true only after a routine was created from a file. Every other outcome
        // leaves the caller's value as it was.
        using (frmRoutineCreateFrom pfrmCreateFrom = new frmRoutineCreateFrom(pstrSelectedRevision, pstrCurrentRevision))
        {
            if (pfrmCreateFrom.ShowDialog() == DialogResult.OK)
            {
                // Stored on the form result because HandlePartFilesDownload reads
                // CreateFromRevision again when it picks which single-part CAD to download.
                mobjProductsFormResult.CreateFromRevision = pfrmCreateFrom.CreateFromRevision;

                SPFComplexDocument pobjPartComplexDocument = null;
                // FromSelectedRevision uses the previous (selected) part document; any other
                // choice uses the current one.
                if (mobjProductsFormResult.CreateFromRevision == ProductFormCreateFromRevisions.FromSelectedRevision)
                    pobjPartComplexDocument = mobjProductsFormResult.PreviousPartComplexDocument;
                else
                    pobjPartComplexDocument = mobjProductsFormResult.CurrentPartComplexDocument;

               // Selected-routine choice: the chosen document goes to HandlePartFilesDownload,
               // which builds the manifest and closes the form.
               if (pfrmCreateFrom.rdbSelectedRoutine.Checked)
                {
                    mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromRoutine;
                    HandlePartFilesDownload(pobjPartComplexDocument, mobjProductsFormResult.CurrentCAD, mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);

                }
                else
                {
                    // Create-from-file path: no download and no manifest are made here. The
                    // routine is created directly, and this method does not close the form.
                    Cursor = Cursors.WaitCursor;

                    //--Create from File
                    mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromFile;

                    //-- Add to list of files to be checked in...
                    FileInfo pfilNewRoutine = new FileInfo(pfrmCreateFrom.txtRoutineFile.Text);
                    // A path that does not exist is skipped with no message, and FormAction stays
                    // RoutineCreateFromFile.
                    if (pfilNewRoutine.Exists)
                    {
                        try
                        {
                            // The file is queued on the form result for check-in before the
                            // creation call below runs.
                            mobjProductsFormResult.AddFileToSave(pfilNewRoutine.FullName);

                            // The CAD part takes its name from the document master's object and
                            // carries the chosen complex document, which ties the new routine to
                            // that revision.
                            CADPart pobjCADPart = new CADPart(RENVATECLoginUser, pobjPartComplexDocument.ProductID, pobjPartComplexDocument.DocumentMaster.IObject.Name);
                            pobjCADPart.ComplexDocument = pobjPartComplexDocument;

                            //-- do it
                            string filename = pfilNewRoutine.Name;
                            // Strips the extension. For example, "Bore.prg" with Extension ".prg"
                            // becomes "Bore"; a name with no extension is kept whole because
                            // Extension is then empty.
                            filename = filename.Substring(0, filename.Length - pfilNewRoutine.Extension.Length);
                            // RoutineAssignment runs before the creation call. mobjSession is set
                            // only by the four-argument constructor.
                            mobjSession.RoutineAssignment(mobjProductsFormResult);
                            ProductsFormModule.HandleProductsFormCreate(mobjProductsFormResult, filename, pobjCADPart);

                            //-- done
                            pbRefresh = true; // So everyone knows that something changed.
                        }
                        catch (Exception pexcError)
                        {
                            // Errors are reported through HelperModule and not rethrown. pbRefresh
                            // then keeps its old value, and the cursor is still restored below.
                            HelperModule.HandleException(pexcError);
                        }
                    }

                    Cursor = Cursors.Default;
                }
            }

        }

    }

    protected void PerformCreateRoutineWF(ListView pobjToDoList, bool pbAllowSelectedRoutine, ref bool pbRefresh)
    {
        // Offers the same three choices as PerformCreateRoutineFrom, but always against the
        // current part document and with the to-do list shown in the dialog.
        // pbAllowSelectedRoutine is passed to the dialog unchanged.
        using (RoutineCreateWF pfrmAssembly = new RoutineCreateWF(pobjToDoList, pbAllowSelectedRoutine))
        {
            if (pfrmAssembly.ShowDialog() == DialogResult.OK)
            {
                //-- handle what user did
                if (pfrmAssembly.rdbNewRoutine.Checked)
                {
                    // Create the Routine for the selected Product
                    PerformRoutineCreate();
                }
                else
                    if (pfrmAssembly.rdbSelectedRoutine.Checked)
                    {
                        // Uses the current part document and the form result's SelectedRoutine,
                        // which must already be set.
                        mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromRoutine;
                        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
                    }
                    else   
                    {
                        // This file path mirrors PerformCreateRoutineFrom: only an existing file
                        // is used, errors are reported and swallowed, and pbRefresh becomes true
                        // on success.
                        Cursor = Cursors.WaitCursor;

                        //--Create from File
                        mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromFile;

                        //-- Add to list of files to be checked in...
                        FileInfo pfilNewRoutine = new FileInfo(pfrmAssembly.txtRoutineFile.Text);
                        if (pfilNewRoutine.Exists)
                        {
                            try
                            {
                                mobjProductsFormResult.AddFileToSave(pfilNewRoutine.FullName);

                                SPFComplexDocument pobjPartComplexDocument = mobjProductsFormResult.CurrentPartComplexDocument;
                                CADPart pobjCADPart = new CADPart(RENVATECLoginUser, pobjPartComplexDocument.ProductID, pobjPartComplexDocument.DocumentMaster.IObject.Name);
                                pobjCADPart.ComplexDocument = pobjPartComplexDocument;

                                //-- do it
                                string filename = pfilNewRoutine.Name;
                                // Same extension stripping as in PerformCreateRoutineFrom.
                                filename = filename.Substring(0, filename.Length - pfilNewRoutine.Extension.Length);
                                mobjSession.RoutineAssignment(mobjProductsFormResult);
                                ProductsFormModule.HandleProductsFormCreate(mobjProductsFormResult, filename, pobjCADPart);

                                //-- done
                                pbRefresh = true; // So everyone knows that something changed.
                            }
                            catch (Exception pexcError)
                            {
                                HelperModule.HandleException(pexcError);
                            }
                        }

                        Cursor = Cursors.Default;
                    }                

            }

        }

    }

    protected void PerformRoutineEdit()
    {
        // RoutineEdit downloads the CAD, each routine file with its mini routines, and a
        // MachineModel read from the routine itself. IsCurrentPart decides whether the current or
        // the previous part document is used.
        mobjProductsFormResult.FormAction = ProductFormAction.RoutineEdit;
        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                   mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
    }

    protected void PerformRoutineExecute()
    {
        try
        {
            // RoutineExecute downloads the same files as RoutineEdit but writes no MachineModel
            // element.
            mobjProductsFormResult.FormAction = ProductFormAction.RoutineExecute;
            HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD,
                                                       mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
        }
        catch (Exception pexcError)
        {
            throw pexcError;
        }
    }

    protected void PerformIPCreate()
    {
        // InspectionPlanCreateNew downloads only the CAD; the manifest gets no plan files and no
        // MachineModel.
        mobjProductsFormResult.FormAction = ProductFormAction.InspectionPlanCreateNew;
        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                    mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
    }

    protected void PerformCreateIPWF(ListView pobjToDoListView, bool pbPlanSelected, bool pbRoutineOnly)
    {
        // pbPlanSelected and pbRoutineOnly go straight to the dialog, and the radio button checked
        // there picks one of three actions.
        using (IPCreateWF pfrmAssembly = new IPCreateWF(pobjToDoListView, pbPlanSelected, pbRoutineOnly))
        {
            if (pfrmAssembly.ShowDialog() == DialogResult.OK)
            {
                //-- what did they do?
                RENVATECToDoListItem pobjResultListItem = pfrmAssembly.ResultOfToDoListItem;
                // Only a non-null to-do item replaces the one already on the form result, so a
                // dialog that returns none keeps the earlier value.
                if (pobjResultListItem != null) mobjProductsFormResult.ResultOfToDoListItem = pobjResultListItem;

                // Checks run in this order: new plan first, then plan from plan, and any other
                // choice falls through to building a routine from the inspection plan.
                if (pfrmAssembly.rdbNewPlan.Checked)
                {
                    PerformIPCreate();
                }
                else 
                    if (pfrmAssembly.rdbPlan.Checked)
                    {
                        // Create the IP from an existing IP
                        mobjProductsFormResult.FormAction = ProductFormAction.InspectionPlanCreateFrom;
                        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                                mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
                    }
                    else
                    {
                        // Create the new IP from a selected Routine
                        mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromInspectionPlan;
                        // RoutineCreateFromInspectionPlan downloads the CAD, the files of the
                        // selected plan, and machine data.
                        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                                    mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
                    }
            }
        }
    }

    protected void PerformCreateIPFrom(string pstrSelectedRevision, string pstrCurrentRevision)
    {
        // Unlike the routine variant, both choices here go through HandlePartFilesDownload; only
        // the document passed to it differs by revision.
        using (frmCreateFrom pfrmCreateFrom = new frmCreateFrom(pstrSelectedRevision, pstrCurrentRevision))
        {
            if (pfrmCreateFrom.ShowDialog() == DialogResult.OK)
            {
                // The plan button means a new plan built from a plan; otherwise a routine is built
                // from the plan.
                if (pfrmCreateFrom.rdbPlan.Checked)
                {
                    mobjProductsFormResult.FormAction = ProductFormAction.InspectionPlanCreateFrom;
                }
                else
                {
                    mobjProductsFormResult.FormAction = ProductFormAction.RoutineCreateFromInspectionPlan;
                }

                //-- Save create from revision for Routine creation, if necessary
                mobjProductsFormResult.CreateFromRevision = pfrmCreateFrom.CreateFromRevision;

                // The revision choice selects the document for the Part element and for any
                // assembly download. For a single part, HandlePartFilesDownload picks the CAD
                // again from CreateFromRevision.
                if (mobjProductsFormResult.CreateFromRevision == ProductFormCreateFromRevisions.FromSelectedRevision)
                    HandlePartFilesDownload(mobjProductsFormResult.PreviousPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                        mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
                else
                    HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                            mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
            }
        }
    }

    protected void PerformIPEdit()
    {
        // InspectionPlanEdit downloads the CAD and every file under the plan structure, and writes
        // no MachineModel.
        mobjProductsFormResult.FormAction = ProductFormAction.InspectionPlanEdit;
        HandlePartFilesDownload(mobjProductsFormResult.CurrentPartComplexDocument, mobjProductsFormResult.CurrentCAD, 
                                mobjProductsFormResult.SelectedIP, mobjProductsFormResult.SelectedRoutine);
    }

    /// <summary>
    /// Returns true only when the user confirmed and the delete call returned without throwing. A
    /// null Tag or a No answer returns false.
    /// </summary>
    protected bool HandleDeleteItem(string pstrObjectType, ListViewItem listViewItem)
    {
        bool blnSucess = false;

        // The item's Tag must hold a StructuredObject or null; any other type makes this cast
        // throw InvalidCastException.
        StructuredObject objStructure = (StructuredObject)listViewItem.Tag;

        if (objStructure != null)
        {
            // The prompt is the resource question, the object type and the object's name joined by
            // spaces, followed by a question mark.
            if (MessageBox.Show(Resources.SPFMMSResources.SPFMMSAskForDeletiion + " " + pstrObjectType + " " + objStructure.IObject.Name + "?", Resources.SPFMMSResources.SPFMMSDeleteConfirmation, MessageBoxButtons.YesNo) 
                == DialogResult.Yes)
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // Delete the item from the Database
                    objStructure.IObject.Delete();
                    // Set only after Delete has returned. An exception leaves it false and reaches
                    // the caller once the cursor is restored.
                    blnSucess = true;

                }
                catch (Exception pexcError)
                {
                    throw pexcError;
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
                

            }
        }

        return blnSucess;
    }
    #endregion

    #region private code

    /// <summary>
    ///     Function called by real handle which handles all the files that needs to be 
    ///     check-out and download to client machine
    /// </summary>
    /// <param name="pobjComplexDocument"></param>
    /// <param name="pobjCADStructure"></param>
    /// <param name="pobjPlanStructure"></param>
    /// <param name="pobjRoutineStructure"></param>
    private void HandlePartFilesDownload(SPFComplexDocument pobjComplexDocument, StructuredObject pobjCADStructure,
                        StructuredObject pobjPlanStructure, StructuredObject pobjRoutineStructure)
    {
        try
        {
            // Order of work: show the wait dialog, start the FormResult document, empty the
            // session folder, download per action, stop on any worker error, save FormResult.xml,
            // then close with OK. Any exception closes the form with Cancel and is rethrown.
            Cursor = Cursors.WaitCursor;

            //--create and invoke wait dialog
            mfrmWait = new WaitDialog();
            // A new dialog is made for each call. Its handlers are hooked before Show, so the
            // first status message from a download reaches it.
            mfrmWait.BringToFront();            
            this.SubTaskStatusChanged += new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
            this.SubTaskErrorRaised += new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);

            // Shown modeless with this form as owner, so the UI thread can keep running the
            // download loops while the dialog is visible.
            mfrmWait.Show(this);

            //-- create the file with Routine and IP details, at this time no need to send file details
            XmlDocument dmDocumentProductsFormResult = new XmlDocument();
            // Root element. At most one Part child is added below; an action with no case in the
            // switch leaves it with only the Action and SessionID attributes.
            XmlNode nodProducts = dmDocumentProductsFormResult.CreateElement("FormResult");

            //--set action attribute
            XmlAttribute attAttrubute = dmDocumentProductsFormResult.CreateAttribute("Action");
            // Written as the enum name, for example "RoutineEdit", so FormResult.xml states the
            // action as text.
            attAttrubute.InnerText = mobjProductsFormResult.FormAction.ToString();
            nodProducts.Attributes.SetNamedItem(attAttrubute);

            //--set session id attribute
            attAttrubute = dmDocumentProductsFormResult.CreateAttribute("SessionID");
            attAttrubute.InnerText = mobjProductsFormResult.SessionID;
            nodProducts.Attributes.SetNamedItem(attAttrubute);

            //--create folder to create files which come from server
            string pstrFolderForPart = PrepareFolderForPart(mobjProductsFormResult.SessionID, mstrPartFolder);

            // Recorded before any download starts, so the form result knows the folder even if a
            // later step fails.
            mobjProductsFormResult.PartFolder = pstrFolderForPart;

            // Stays empty when no CAD is downloaded. The CAD element is then written with File=""
            // rather than left out.
            string pstrFileDownloaded = string.Empty;
            XmlNode nodPart = null;
            XmlNode nodFile = null;
            string pstrResultDocumentPath;
            IObject pobjPlan;

            //-- do this based upon the action.
            switch (mobjProductsFormResult.FormAction)
            {
                //-- Inspection Plan Actions
                case ProductFormAction.InspectionPlanEdit:
                    //-- Set form action to edit inspection plan
                    //-- handle based upon product revision
                    if (mobjProductsFormResult.IsCurrentPart)
                    {
                        //-- create the part node, set as current
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                        //-- download the parts CAD                      
                        if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                        {
                            // A selected part node with children means an assembly. The server
                            // prepares the assembly's files, and the path of the file flagged as
                            // the assembly CAD comes back.
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart, string.Empty);
                        }

                        // The CAD element is written even when no CAD was downloaded; its File
                        // attribute is then empty.
                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);


                        //-- download all inspection plans for the part
                        foreach (StructuredObject pobjPlanInfo in pobjPlanStructure.Children)
                        {
                            // Each child of the plan structure is one plan file. CreateFileNode
                            // receives the plan structure's own object, so every Plan element here
                            // carries that plan's Name, Revision, Version and UID next to its own
                            // File path.
                            pstrFileDownloaded = DownloadFileForPart("Downloading Inspection Plan file: ", pobjPlanInfo.IObject, pstrFolderForPart, string.Empty);

                            //-- create plan node
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Plan", pstrFileDownloaded, pobjPlanStructure.IObject);
                            nodPart.AppendChild(nodFile);
                        }

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    else
                    {
                        // Previous-revision branch: the Part element, the assembly check and the
                        // CAD all use the previous part document and PreviousCAD, while plan files
                        // still come from the plan structure that was passed in.
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", mobjProductsFormResult.PreviousPartComplexDocument);

                        //-- download the parts CAD                      
                        if (mobjProductsFormResult.PreviousCAD != null && mobjProductsFormResult.PreviousCAD.IObject != null)
                        {
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(mobjProductsFormResult.PreviousPartComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart, string.Empty);
                        }

                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);

                        //-- download all inspection plans for the part
                        foreach (StructuredObject pobjPlanInfo in pobjPlanStructure.Children)
                        {
                            pstrFileDownloaded = DownloadFileForPart("Downloading Inspection Plan file: ", pobjPlanInfo.IObject, pstrFolderForPart, string.Empty);

                            //-- create plan node
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Plan", pstrFileDownloaded, pobjPlanStructure.IObject);
                            nodPart.AppendChild(nodFile);
                        }

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    break;

                // A new plan has no files yet, so the manifest holds only the part and its CAD.
                case ProductFormAction.InspectionPlanCreateNew:
                    //-- create the part node, set as current
                    nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                    //-- download the parts CAD                      
                    if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                    {
                        if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                            pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                        else
                            pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart, string.Empty);
                    }

                    nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                    attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                    attAttrubute.InnerText = pstrFileDownloaded;
                    nodFile.Attributes.SetNamedItem(attAttrubute);
                    nodPart.AppendChild(nodFile);


                    //-- append part node
                    nodProducts.AppendChild(nodPart);
                    break;

                case ProductFormAction.InspectionPlanCreateFrom:
                    //-- create the part node, set as current
                    nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                    //-- DOWNLOAD THE FILES FOR THE PART

                    //-- download the parts CAD
                    if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                    {
                        // For an assembly, the passed document decides what is fetched. For a
                        // single part, CreateFromRevision picks PreviousCAD or the passed CAD, so
                        // FromSelectedRevision requires PreviousCAD to be set.
                        if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                            pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                        else
                            if (mobjProductsFormResult.CreateFromRevision == ProductFormCreateFromRevisions.FromSelectedRevision)
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                    }

                    nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                    attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                    attAttrubute.InnerText = pstrFileDownloaded;
                    nodFile.Attributes.SetNamedItem(attAttrubute);
                    nodPart.AppendChild(nodFile);


                    //-- download the inspection plan for the part
                    foreach (StructuredObject pobjPlanInfo in mobjProductsFormResult.SelectedIP.Children)
                    {
                        // Files come from the form result's SelectedIP, not from the
                        // pobjPlanStructure argument.
                        pstrFileDownloaded = DownloadFileForPart("Downloading Inspection Plan file: ", pobjPlanInfo.IObject, pstrFolderForPart);

                        //-- create plan node
                        nodFile = CreateFileNode(dmDocumentProductsFormResult, "Plan", pstrFileDownloaded, mobjProductsFormResult.SelectedIP.IObject);
                        nodPart.AppendChild(nodFile);
                    }

                    //-- append part node
                    nodProducts.AppendChild(nodPart);
                    break;

                //-- Routine actions
                case ProductFormAction.RoutineEdit:
                    //-- Create xml and serialize files which are downloaded
                    if (mobjProductsFormResult.IsCurrentPart)
                    {
                        //-- create the part node, set as current
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                        //-- download the parts CAD                      
                        if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                        {
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                        }

                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);
                       

                        //-- download all Routine files for the part
                        foreach (StructuredObject pobjRoutineInfo in pobjRoutineStructure.Children)
                        {
                            // Each routine child is downloaded and recorded with the routine
                            // structure's attributes. Its mini routines are then nested inside
                            // that routine's element.
                            pstrFileDownloaded = DownloadFileForPart("Downloading Routine file: ", pobjRoutineInfo.IObject, pstrFolderForPart);

                            //-- create the routine node
                            IObject pobjActiveRoutine = pobjRoutineInfo.IObject;
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Routine", pstrFileDownloaded, pobjRoutineStructure.IObject);
                            nodPart.AppendChild(nodFile);

                            //-- download all miniroutines for the part
                            DownloadMiniRoutines(dmDocumentProductsFormResult, nodFile, pobjActiveRoutine, pstrFolderForPart);
                        }

                        //-- add in machine data
                        nodPart.AppendChild(CreateMachineModelNode(dmDocumentProductsFormResult));

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    else
                    {
                        //-- create the previous part node
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", mobjProductsFormResult.PreviousPartComplexDocument);

                        //-- download the parts CAD
                        if (mobjProductsFormResult.PreviousCAD != null && mobjProductsFormResult.PreviousCAD.IObject != null)
                        {
                            // Same assembly test as in the current branch, applied to the previous
                            // part document.
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(mobjProductsFormResult.PreviousPartComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading Previous CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart);
                        }

                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);

                        //-- download all Routine files for the part
                        foreach (StructuredObject pobjRoutineInfo in pobjRoutineStructure.Children)
                        {
                            pstrFileDownloaded = DownloadFileForPart("Downloading Routine file: ", pobjRoutineInfo.IObject, pstrFolderForPart);

                            //-- create the routine node
                            IObject pobjActiveRoutine = pobjRoutineInfo.IObject;
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Routine", pstrFileDownloaded, pobjRoutineStructure.IObject);
                            nodPart.AppendChild(nodFile);

                            //-- download all miniroutines for the part
                            DownloadMiniRoutines(dmDocumentProductsFormResult, nodFile, pobjActiveRoutine, pstrFolderForPart);
                        }

                        //-- add in machine data
                        nodPart.AppendChild(CreateMachineModelNode(dmDocumentProductsFormResult));

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    break;

                // Matches RoutineEdit in both branches, except that no MachineModel element is
                // added.
                case ProductFormAction.RoutineExecute:
                    //-- Create xml and serialize files which are downloaded
                    if (mobjProductsFormResult.IsCurrentPart)
                    {
                        //-- create the part node, set as current
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                        //-- download the parts CAD                      
                        if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                        {
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                        }

                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);
                       

                        //-- download all Routine files for the part
                        foreach (StructuredObject pobjRoutineInfo in pobjRoutineStructure.Children)
                        {
                            pstrFileDownloaded = DownloadFileForPart("Downloading Routine file: ", pobjRoutineInfo.IObject, pstrFolderForPart);

                            //-- create the routine node
                            IObject pobjActiveRoutine = pobjRoutineInfo.IObject;
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Routine", pstrFileDownloaded, pobjRoutineStructure.IObject);
                            nodPart.AppendChild(nodFile);

                            //-- download all miniroutines for the part
                            DownloadMiniRoutines(dmDocumentProductsFormResult, nodFile, pobjActiveRoutine, pstrFolderForPart);
                        }

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    else
                    {
                        //-- create the previous part node
                        nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", mobjProductsFormResult.PreviousPartComplexDocument);

                        //-- download the parts CAD
                        if (mobjProductsFormResult.PreviousCAD != null && mobjProductsFormResult.PreviousCAD.IObject != null)
                        {
                            if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                                pstrFileDownloaded = DownloadFileForAssembly(mobjProductsFormResult.PreviousPartComplexDocument, pstrFolderForPart, string.Empty);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart);
                        }

                        nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                        attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                        attAttrubute.InnerText = pstrFileDownloaded;
                        nodFile.Attributes.SetNamedItem(attAttrubute);
                        nodPart.AppendChild(nodFile);

                        //-- download all Routine files for the part
                        foreach (StructuredObject pobjRoutineInfo in pobjRoutineStructure.Children)
                        {
                            pstrFileDownloaded = DownloadFileForPart("Downloading Routine file: ", pobjRoutineInfo.IObject, pstrFolderForPart);

                            //-- create the routine node
                            IObject pobjActiveRoutine = pobjRoutineInfo.IObject;
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Routine", pstrFileDownloaded, pobjRoutineStructure.IObject);
                            nodPart.AppendChild(nodFile);

                            //-- download all miniroutines for the part
                            DownloadMiniRoutines(dmDocumentProductsFormResult, nodFile, pobjActiveRoutine, pstrFolderForPart);
                        }

                        //-- append part node
                        nodProducts.AppendChild(nodPart);
                    }
                    break;

                // Only the CAD and machine data are included, because a new routine starts without
                // existing routine or plan files.
                case ProductFormAction.RoutineCreateNew:
                    //-- Set form action to create new routine
                    //-- create the part node
                    nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                    //-- download the parts CAD                      
                    if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                    {
                        if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                            pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                        else
                            pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                    }

                    nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                    attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                    attAttrubute.InnerText = pstrFileDownloaded;
                    nodFile.Attributes.SetNamedItem(attAttrubute);
                    nodPart.AppendChild(nodFile);

                    //-- include machine data configured by the user
                    nodPart.AppendChild(CreateMachineModelNode(dmDocumentProductsFormResult));

                    //-- append part node
                    nodProducts.AppendChild(nodPart);
                    break;

                // The CAD choice follows CreateFromRevision, as in InspectionPlanCreateFrom, and
                // the files of the selected plan and the machine data are added.
                case ProductFormAction.RoutineCreateFromInspectionPlan:
                    //-- create the routine from the selected inspection plan
                    //-- create the part node
                    nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);


                    //--Download cad file for selected revision
                    if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                    {
                        if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                            pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                        else
                            if (mobjProductsFormResult.CreateFromRevision == ProductFormCreateFromRevisions.FromSelectedRevision)
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                    }

                    nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                    attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                    attAttrubute.InnerText = pstrFileDownloaded;
                    nodFile.Attributes.SetNamedItem(attAttrubute);
                    nodPart.AppendChild(nodFile);

                    //-- download the selected inspection plan
                    foreach (StructuredObject pobjPlanInfo in mobjProductsFormResult.SelectedIP.Children)
                    {
                        pstrFileDownloaded = DownloadFileForPart("Downloading Inspection Plan file: ", pobjPlanInfo.IObject, pstrFolderForPart);

                        //-- create the plan node
                        nodFile = CreateFileNode(dmDocumentProductsFormResult, "Plan", pstrFileDownloaded, mobjProductsFormResult.SelectedIP.IObject);
                        nodPart.AppendChild(nodFile);
                    }

                    //-- include machine data configured by the user
                    nodPart.AppendChild(CreateMachineModelNode(dmDocumentProductsFormResult));

                    //-- append part node
                    nodProducts.AppendChild(nodPart);
                    break;

                // Builds from a prior routine. The manifest gets the CAD chosen by revision, the
                // files of SelectedRoutine, the files of the plan linked to that routine for this
                // product ID and revision, and then machine data.
                case ProductFormAction.RoutineCreateFromRoutine:
                    //-- create the routine from the selected prior Routine, include CAD (or no CAD) and IP (or no IP)
                    //-- create the part node
                    nodPart = CreatePartNode(dmDocumentProductsFormResult, "Part", pobjComplexDocument);

                    //--Download cad file for selected revision
                    if (pobjCADStructure != null && pobjCADStructure.IObject != null)
                    {
                        if (mnodSelectedPart != null && mnodSelectedPart.HasChildNodes)
                            pstrFileDownloaded = DownloadFileForAssembly(pobjComplexDocument, pstrFolderForPart, string.Empty);
                        else
                            if (mobjProductsFormResult.CreateFromRevision == ProductFormCreateFromRevisions.FromSelectedRevision)
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", mobjProductsFormResult.PreviousCAD.IObject, pstrFolderForPart);
                            else
                                pstrFileDownloaded = DownloadFileForPart("Downloading CAD file: ", pobjCADStructure.IObject, pstrFolderForPart);
                    }

                    nodFile = dmDocumentProductsFormResult.CreateElement("CAD");
                    attAttrubute = dmDocumentProductsFormResult.CreateAttribute("File");
                    attAttrubute.InnerText = pstrFileDownloaded;
                    nodFile.Attributes.SetNamedItem(attAttrubute);
                    nodPart.AppendChild(nodFile);

                    //-- download the selected routine
                    foreach (StructuredObject pobjRoutineInfo in mobjProductsFormResult.SelectedRoutine.Children)
                    {
                        pstrFileDownloaded = DownloadFileForPart("Downloading Routine file: ", pobjRoutineInfo.IObject, pstrFolderForPart);

                        //-- create the routine node
                        nodFile = CreateFileNode(dmDocumentProductsFormResult, "Routine", pstrFileDownloaded, mobjProductsFormResult.SelectedRoutine.IObject);
                        nodPart.AppendChild(nodFile);
                    }

                    //-- download the plan files of the current plan belonging to the old routine
                    pobjPlan = ProductsFormModule.GetCurrentPlanFromOldRoutine(pobjComplexDocument.ProductID, pobjComplexDocument.ProductRevision, mobjProductsFormResult.SelectedRoutine);
                    // When no plan is found, the manifest for this action simply has no Plan
                    // elements.
                    if (pobjPlan != null)
                    {
                        // The plan's files are the End1 objects of the SPFFileComposition
                        // relationships whose End2 is the plan.
                        IObjectDictionary pobjRoots2 = pobjPlan.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();
                        IObjectEnumerator pobjRootsEnumerator = pobjRoots2.GetEnumerator();
                        // The enumerator is advanced through the non-generic IEnumerator.MoveNext,
                        // and the current object is read from its Value property.
                        while (((System.Collections.IEnumerator)pobjRootsEnumerator).MoveNext())
                        {
                            IObject pobjChild = pobjRootsEnumerator.Value;
                            pstrFileDownloaded = DownloadFileForPart("Downloading Plan file: ", pobjChild, pstrFolderForPart);

                            //-- create the plan node
                            nodFile = CreateFileNode(dmDocumentProductsFormResult, "Plan", pstrFileDownloaded, pobjPlan);
                            nodPart.AppendChild(nodFile);
                        }
                    }

                    //-- include machine data
                    nodPart.AppendChild(CreateMachineModelNode(dmDocumentProductsFormResult));
                    

                    //-- append part node
                    nodProducts.AppendChild(nodPart);
                    break;
            }
            
            // A download that failed on its worker thread was reported only to the wait dialog; it
            // stops here, before FormResult.xml is written and the form is closed with OK.
            if (mfrmWait.SubTaskException != null) throw mfrmWait.SubTaskException;
            
            //-- write
            dmDocumentProductsFormResult.AppendChild(nodProducts);

            // Saved inside the session folder next to the downloaded files. PrepareFolderForPart
            // emptied that folder, so no manifest from an earlier run is left behind.
            pstrResultDocumentPath = Path.Combine(pstrFolderForPart, "FormResult.xml");
            dmDocumentProductsFormResult.Save(pstrResultDocumentPath);

            //-- to check in the files, save them in form result
            mobjProductsFormResult.FormResult = dmDocumentProductsFormResult;

            //-- set the dialog to closed / ready to close
            mfrmWait.Close();

            //--release eventwire ups, dont remove unnecessarry function from list of invokation
            this.SubTaskStatusChanged -= new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
            this.SubTaskErrorRaised -= new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);

            // If this form was opened with ShowDialog, assigning DialogResult closes it and
            // returns OK to the caller, which can then read FormResult.
            this.DialogResult = DialogResult.OK;
           
        }
        catch (Exception pexcError)
        {
             // Any failure, including a worker error rethrown above, closes the wait dialog and
             // unhooks it. Removing with new delegate instances works because delegates compare
             // equal by target and method.
             if (mfrmWait != null)
             {
                 mfrmWait.Close();
                 this.SubTaskStatusChanged -= new SubTaskStatusChangedEventHandler(mfrmWait.SubTaskStatusChangedHandler);
                 this.SubTaskErrorRaised -= new SubTaskErrorRaisedEventHandler(mfrmWait.SubTaskErrorRaisedHandler);
             }

             // Cancel tells the caller that no manifest was produced; the exception still
             // propagates after this.
             this.DialogResult = DialogResult.Cancel;
             throw pexcError;
        }
        finally
        {
            // Resets the cursor to the form's default on both success and failure.
            this.Cursor = this.DefaultCursor;
        }
    }

    //------------------------------------------------
    //-- Private Methods

    private void DownloadMiniRoutines(XmlDocument pdomProductsFormResult, XmlNode pnodeRoutineFile, IObject pobjRoutineFile, string pstrFolderForPart)
    {
        //-- skip the creation of nothing.
        if (pobjRoutineFile == null) return;
                

        //-- Get the miniroutines for the Routine
        var pobjNewRoutineMiniRoutineRels = pobjRoutineFile.GetEnd1Relationships().GetRels("RENVATECRoutineMiniRoutines", ExpandRelationSource.Database);
        // Mini routines are the End2 objects of RENVATECRoutineMiniRoutines relationships whose
        // End1 is the routine, loaded from the database. A routine with none adds no elements.
        IObjectDictionary pdicMiniRoutines = pobjNewRoutineMiniRoutineRels.GetEnd2s();
        IObjectEnumerator pobjMiniRoutineEnumerator = pdicMiniRoutines.GetEnumerator();

        //-- download the mini routines
        while (((System.Collections.IEnumerator)pobjMiniRoutineEnumerator).MoveNext())
        {
            // Each mini routine is downloaded into the same session folder as its routine. One
            // without ISPFFile produces an empty File attribute.
            IObject pobjMiniRoutine = pobjMiniRoutineEnumerator.Value;

            //-- download - this looks weird because it will check for the file - and download it!
            var pstrFileDownloaded = DownloadFileForPart("Downloading mini routine file: ", pobjMiniRoutine, pstrFolderForPart);

            //-- create a node for the file at this level
            XmlNode nodFile = pdomProductsFormResult.CreateElement("MiniRoutine");
            // MiniRoutine elements carry only the local path, with no Name, Revision or UID, and
            // are nested under the routine's element rather than under Part.
            XmlAttribute attAttrubute = pdomProductsFormResult.CreateAttribute("File");
            attAttrubute.InnerText = pstrFileDownloaded;
            nodFile.Attributes.SetNamedItem(attAttrubute);

            //-- attach it to the current node
            pnodeRoutineFile.AppendChild(nodFile);
        }
    }

    /// <summary>
    /// Builds a Part element from a complex document. ProductID and ProductRevision come from the
    /// document, and Name and GUID come from its revision object; the GUID attribute holds that
    /// object's UID. The document and its DocumentRevision must be non-null.
    /// </summary>
    private XmlNode CreatePartNode(XmlDocument pdomProductsFormResult, string pstrNodeName, SPFComplexDocument pobjPartComplexDocument)
    {
        //-- create the node
        XmlNode nodePartNode = pdomProductsFormResult.CreateElement(pstrNodeName);

        //-- ProductID
        XmlAttribute attPartAttribute = pdomProductsFormResult.CreateAttribute("ProductID");
        attPartAttribute.InnerText = pobjPartComplexDocument.ProductID;
        nodePartNode.Attributes.SetNamedItem(attPartAttribute);

        //-- ProductRevision
        attPartAttribute = pdomProductsFormResult.CreateAttribute("ProductRevision");
        attPartAttribute.InnerText = pobjPartComplexDocument.ProductRevision;
        nodePartNode.Attributes.SetNamedItem(attPartAttribute);

        //-- Name
        attPartAttribute = pdomProductsFormResult.CreateAttribute( "Name");
        attPartAttribute.InnerText = pobjPartComplexDocument.DocumentRevision.IObject.Name;
        nodePartNode.Attributes.SetNamedItem(attPartAttribute);

        //-- ObjectGUID
        attPartAttribute = pdomProductsFormResult.CreateAttribute( "GUID");
        attPartAttribute.InnerText = pobjPartComplexDocument.DocumentRevision.IObject.UID;
        nodePartNode.Attributes.SetNamedItem(attPartAttribute);

        //-- return the finished node.
        return nodePartNode;
    }

    /// <summary>
    /// Describes one downloaded file. File is its local path, while Name, Revision, Version and UID
    /// all describe pobjAttached, the object the caller pairs with it. Revision and version text
    /// come from ProductsFormModule helpers.
    /// </summary>
    private XmlNode CreateFileNode(XmlDocument pdomProductsFormResult, string pstrNodeName, string pstrFileDownloaded, IObject pobjAttached)
    {
        //-- create the node
        XmlNode nodeFile = pdomProductsFormResult.CreateElement(pstrNodeName);

        //-- Local File Path
        XmlAttribute attFileAttribute = pdomProductsFormResult.CreateAttribute("File");
        attFileAttribute.InnerText = pstrFileDownloaded;
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- Name of file
        attFileAttribute = pdomProductsFormResult.CreateAttribute("Name");
        attFileAttribute.InnerText = pobjAttached.Name;
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- The revision of the file
        attFileAttribute = pdomProductsFormResult.CreateAttribute("Revision");
        attFileAttribute.InnerText = ProductsFormModule.GetObjectRevision(pobjAttached);
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- The version of the file
        attFileAttribute = pdomProductsFormResult.CreateAttribute("Version");
        attFileAttribute.InnerText = ProductsFormModule.GetObjectVersion(pobjAttached);
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- The UID of the file
        attFileAttribute = pdomProductsFormResult.CreateAttribute("UID");
        attFileAttribute.InnerText = pobjAttached.UID;
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- send back the file
        return nodeFile;
    }

    /// <summary>
    /// Builds a MachineModel element whose FactoryName and MachineName attributes are always
    /// present, though either may be empty.
    /// </summary>
    private XmlNode CreateMachineModelNode(XmlDocument pdomProductsFormResult)
    {
        //-- create the node
        XmlNode nodeFile = pdomProductsFormResult.CreateElement("MachineModel");

        //-- get the fields...
        var pstrFactoryName = "";
        var pstrMachineName = "";


        //-- the problem is that for an edited program, the system MUST USE the model from the program as read-only
        if (mobjProductsFormResult.FormAction == ProductFormAction.RoutineEdit)
        {
            //-- use the values from the Routine.
            if (mobjProductsFormResult.SelectedRoutine.IObject.Interfaces.Contains("IMMSProgramMachineModel"))
            {
                // Editing keeps the machine model recorded on the routine. A routine without the
                // IMMSProgramMachineModel interface gives two empty names, and SelectedRoutine
                // must be set for RoutineEdit.
                IObject pobjActiveRoutine = mobjProductsFormResult.SelectedRoutine.IObject;
                pstrFactoryName = pobjActiveRoutine.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelFactory"].ToDisplayString(); // since they are strings!
                pstrMachineName = pobjActiveRoutine.Interfaces["IMMSProgramMachineModel"].Properties["RENVATECMachineModelMachine"].ToDisplayString();
            }
        }
        else
        {
            //-- use the values configured in the dialog by the user - default
            if (mobjProductsFormResult.Machine != null && mobjProductsFormResult.Machine.Factory != null)
            {
                // The factory name needs both Machine and its Factory. A machine without a factory
                // still supplies MachineName, with FactoryName left empty.
                pstrFactoryName = mobjProductsFormResult.Machine.Factory.Name;
            }

            if (mobjProductsFormResult.Machine != null)
            {
                pstrMachineName = mobjProductsFormResult.Machine.Name;
            }            
        }


        //-- Factory Name
        XmlAttribute attFileAttribute = pdomProductsFormResult.CreateAttribute("FactoryName");
        attFileAttribute.InnerText = pstrFactoryName;
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- Machine Name
        attFileAttribute = pdomProductsFormResult.CreateAttribute("MachineName");
        attFileAttribute.InnerText = pstrMachineName;
        nodeFile.Attributes.SetNamedItem(attFileAttribute);

        //-- send back the file
        return nodeFile;
    }

    /// <summary>
    /// Returns the part folder combined with the session ID, emptied. For example, folder "Parts"
    /// and session "S1" give Parts\S1 (with the platform separator). The root folder is created if
    /// missing and kept; only the session subfolder is wiped.
    /// </summary>
    private string PrepareFolderForPart(string pstrSessionID, string pstrPartFolder)
    {
        string pstrFolderForPart = pstrPartFolder;

        try
        {
            //-- create folder if it is not exists for user
            if (!Directory.Exists(pstrFolderForPart))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(pstrFolderForPart);
            }

            //--try to create the subdir
            if (Directory.Exists(pstrFolderForPart))
            {
                //--create folder for each user to keep thier session specific routine files
                //--set current folder for routine
                pstrFolderForPart = Path.Combine(pstrFolderForPart, pstrSessionID);

                //--check if folder already exists, removed all implementation overhead for previously saved files based on sessionid and patid
                if (Directory.Exists(pstrFolderForPart))
                {
                    // The recursive delete removes every file and subfolder left by an earlier
                    // call with the same session ID, so each download starts in an empty folder.
                    Directory.Delete(pstrFolderForPart, true);
                }

                //--create empty folder
                if (!Directory.Exists(pstrFolderForPart))
                {
                    Directory.CreateDirectory(pstrFolderForPart);
                }
            }
        }
        catch (Exception pexcError)
        {
            throw pexcError;
        }

        return pstrFolderForPart;
    }

    /// <summary>
    /// Convenience overload that downloads straight into the given folder, with no subfolder.
    /// </summary>
    private string DownloadFileForPart(string pstrMessage, IObject pobjFile, string pstrPartFolder)
    {
        return DownloadFileForPart(pstrMessage, pobjFile, pstrPartFolder, string.Empty);
    }

    /// <summary>
    /// Returns the local path reported by the download. It returns an empty string when the object
    /// has no ISPFFile interface or when the download failed on its worker thread.
    /// </summary>
    private string DownloadFileForPart(string pstrMessage, IObject pobjFile, string pstrPartFolder, string pstrSubFolder)
    {
        string pstrFolderForPart = pstrPartFolder;

        // A subfolder, when given, is created under the part folder if needed. For example,
        // Parts\S1 plus "CAD" gives Parts\S1\CAD.
        if (!string.IsNullOrEmpty(pstrSubFolder))
        {
            pstrFolderForPart = Path.Combine(pstrPartFolder, pstrSubFolder);

            if (!Directory.Exists(pstrFolderForPart))
            {
                Directory.CreateDirectory(pstrFolderForPart);
            }
        }

        // Cleared before each download because the worker writes its result into this shared
        // field. Without the reset, a skipped or failed download would return the previous file's
        // path.
        mstrFileDownloaded = string.Empty;

        //-- Download the File
        if (pobjFile.Interfaces.Contains("ISPFFile"))
        {
            ISPFFile pobjSPFFile = (ISPFFile)pobjFile.Interfaces["ISPFFile"];
            //-- fire event to show user the working file
            if (SubTaskStatusChanged != null)
            {
                // The status text is the caller's prefix followed by the file's local name, for
                // example "Downloading CAD file: " plus that name.
                SubTaskStatusChanged.Invoke(this, new MessageEventArgs(pstrMessage + pobjSPFFile.SPFLocalFileName));
            }

            // The download runs on a worker thread while this UI thread pumps messages with
            // DoEvents until it ends, so the wait dialog keeps repainting. The method still
            // returns only after the download is over, so downloads run one at a time.
            Thread pthrDownloadFile = new Thread(new ParameterizedThreadStart(this.DownloadFile));
            List<object> plstArguments = new List<object>();
            plstArguments.Add(pobjSPFFile);
            plstArguments.Add(pstrFolderForPart);
            pthrDownloadFile.Start(plstArguments);
            while (pthrDownloadFile.IsAlive)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        // Read only after the worker has stopped, so this is either the value DownloadFile wrote
        // or the empty value set above.
        return mstrFileDownloaded;
    }

    /// <summary>
    /// Asks the server to prepare the product's files and downloads each listed file from the view
    /// URL into the part folder. Returns the local path of the file flagged IsAssemblyCAD, or an
    /// empty string if none is flagged.
    /// </summary>
    private string DownloadFileForAssembly(SPFComplexDocument pobjComplexDocument, string pstrPartFolder, string pstrSubFolder)
    {
        string pstrFileCAD = string.Empty;
        string pstrFolderForPart = pstrPartFolder;

        if (!string.IsNullOrEmpty(pstrSubFolder))
        {
            pstrFolderForPart = Path.Combine(pstrPartFolder, pstrSubFolder);

            if (!Directory.Exists(pstrFolderForPart))
            {
                Directory.CreateDirectory(pstrFolderForPart);
            }
        }

        ServerRequest pobjFileRequest = SPFSession.CreateRequest("RENVATECPrepareAssemblyFilesForView");

        pobjFileRequest.AddQueryElement("ProductID", pobjComplexDocument.ProductID);
        pobjFileRequest.AddQueryElement("ProductRevision", pobjComplexDocument.ProductRevision);

        //--fire event to show user the working file name
        if (SubTaskStatusChanged != null) SubTaskStatusChanged.Invoke(this, new MessageEventArgs("Preparing files for download..."));

        // The preparation request runs on a worker thread so the UI keeps pumping messages.
        // Failures there are reported through SubTaskErrorRaised rather than thrown here.
        Thread pthrRequestWithDownload = new Thread(new ParameterizedThreadStart(OnExecuteServerRequest));
        List<object> plstRequestArguments = new List<object>();
        plstRequestArguments.Add(pobjFileRequest);
        pthrRequestWithDownload.Start(plstRequestArguments);
        while (pthrRequestWithDownload.IsAlive)
        {
            System.Windows.Forms.Application.DoEvents();
        }

        // Each file's URL is ViewURL with the file name appended as plain text. For example, a
        // ViewURL ending in a slash plus Name "a.stp" gives that URL followed by a.stp.
        string pstrViewUrl = pobjFileRequest.Response.SelectSingleNode(".//Reply/ViewURL").InnerText;

        XmlNodeList filelist = pobjFileRequest.Response.SelectNodes(".//Reply/File");
        foreach (XmlNode filenode in filelist)
        {
            string pstrLineSerializedFile = pstrViewUrl + filenode.Attributes.GetNamedItem("Name").InnerText;
            // The local path uses the same Name under the part folder.
            string pstrPathSerializedFile = Path.Combine(pstrFolderForPart, filenode.Attributes.GetNamedItem("Name").InnerText);

            // A name that resolves outside the part folder, such as one starting with ..\, stops
            // the whole download with InvalidDataException before that entry is fetched.
            if (!IsPathInsideFolder(pstrPathSerializedFile, pstrFolderForPart))
            {
                throw new InvalidDataException("Invalid file name in server response: " + filenode.Attributes.GetNamedItem("Name").InnerText);
            }

            // The flag is compared to TRUE without regard to case. If several files are flagged,
            // the last one listed wins.
            if (filenode.Attributes.GetNamedItem("IsAssemblyCAD") != null)
            {
                if (filenode.Attributes.GetNamedItem("IsAssemblyCAD").InnerText.ToUpper() == "TRUE")
                {
                    pstrFileCAD = pstrPathSerializedFile;
                }
            }

            //--fire event to show user the working file name
            if (SubTaskStatusChanged != null) SubTaskStatusChanged.Invoke(this, new MessageEventArgs("Downloading file " + filenode.InnerText));

            // Each file gets its own worker thread and finishes before the next one starts. A
            // failed file is reported through SubTaskErrorRaised, and the loop carries on with the
            // next entry.
            pthrRequestWithDownload = new Thread(new ParameterizedThreadStart(OnDownloadURLFile));
            plstRequestArguments = new List<object>();
            plstRequestArguments.Add(pstrLineSerializedFile);
            plstRequestArguments.Add(pstrPathSerializedFile);
            pthrRequestWithDownload.Start(plstRequestArguments);
            while (pthrRequestWithDownload.IsAlive)
            {
                System.Windows.Forms.Application.DoEvents();
            }

        }

        return pstrFileCAD;
    }

    private static bool IsPathInsideFolder(string pstrPath, string pstrFolder)
    {
        // Trimming and then adding one separator stops prefix matches on sibling folders. For
        // folder Parts\S1 the prefix is Parts\S1\, so Parts\S10\a fails and Parts\S1\a passes.
        // Both paths are made absolute first, which resolves .. segments, and the comparison
        // ignores case.
        string pstrFullFolder = Path.GetFullPath(pstrFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(pstrPath).StartsWith(pstrFullFolder, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Worker-thread body for DownloadFileForAssembly: runs the request, with the request object
    /// taken from the first entry of the argument list.
    /// </summary>
    private void OnExecuteServerRequest(object pobjArg)
    {
        List<object> plstParameters = (List<object>)pobjArg;
        ServerRequest pobjRequest = (ServerRequest)plstParameters[0];

        try
        {
            HelperModule.ExecuteServerRequest(pobjRequest);

            if (pobjRequest.HasFailures())
            {
                // Failures recorded on the request become an exception, so they take the same path
                // to SubTaskErrorRaised as a thrown error.
                throw pobjRequest.GetFailureException();
            }
        }
        catch (Exception pexcError)
        {
            //--tell event listnere that error raised
            if (SubTaskErrorRaised != null)
            {
                // The exception is not rethrown, so the thread ends normally and the waiting loop
                // returns. The error reaches the caller only through the handlers wired to
                // SubTaskErrorRaised.
                SubTaskErrorRaised.Invoke(this, new SPF.ErrorEventArgs(pexcError));
            }

            //--finishes this thread to go off

        }

    }

    /// <summary>
    /// Worker-thread body that fetches one URL into one local path. The argument list holds the URL
    /// and then the target path, the order DownloadFileForAssembly adds them.
    /// </summary>
    private void OnDownloadURLFile(object pobjArg)
    {
        List<object> plstParameters = (List<object>)pobjArg;
        string pstrURLLocation = (string)plstParameters[0];
        string pstrSaveAtLocation = (string)plstParameters[1];

        //-- download the file
        try
        {
            FileUtilities.DownloadFile(pstrURLLocation, pstrSaveAtLocation, false);
        }
        catch (Exception pexcError)
        {
            //--tell event listnere that error raised
            if (SubTaskErrorRaised != null)
            {
                // Errors are forwarded to SubTaskErrorRaised only. With no subscriber they are
                // dropped, and the thread still ends normally.
                SubTaskErrorRaised.Invoke(this, new SPF.ErrorEventArgs(pexcError));
            }

            //--finishes this thread to go off

        }


    }

    /// <summary>
    /// Worker-thread body for DownloadFileForPart. It takes the ISPFFile and the target folder from
    /// the argument list and stores the returned local path in mstrFileDownloaded.
    /// </summary>
    private void DownloadFile(Object pobjArg)
    {
        List<object> plstParameters = (List<object>)pobjArg;
        ISPFFile pobjSPFFile = (ISPFFile)plstParameters[0];
        string pstrPartFolderDynamic = (string)plstParameters[1];

        try
        {
            // IgnoreConfig is switched on around the Download call and switched off after a normal
            // return. The session object is shared, so anything else using it sees the flag while
            // the download runs.
            pobjSPFFile.IObject.SPFSession.IgnoreConfig = true;
            // Writes the shared field that DownloadFileForPart returns once this thread has ended.
            mstrFileDownloaded = pobjSPFFile.Download(pstrPartFolderDynamic);
            pobjSPFFile.IObject.SPFSession.IgnoreConfig = false;
        }
        catch (Exception pexcError)
        {
            //--tell event listnere that error raised
            if (SubTaskErrorRaised != null)
            {
                SubTaskErrorRaised.Invoke(this, new SPF.ErrorEventArgs(pexcError));
            }
        }
    }

    #endregion

    /// <summary>
    /// Maps the delete dialog's outcome. OK with the delete-part option gives ProductDeleted, and
    /// OK with the superseded-revisions option gives ProductUpdated. Cancel, or OK with neither
    /// option, gives Canceled.
    /// </summary>
    protected DeleteActions PerformPartDelete(TreeNode pobjSelectedTreeNode)
    {
        // This needs to handle assembly or part deletes.
        using (ProductsFormCADDelete pfrmCADDelete = new ProductsFormCADDelete(RENVATECLoginUser, pobjSelectedTreeNode))
        {
            if (pfrmCADDelete.ShowDialog() == DialogResult.OK)
            {
                //-- need to know what they did.
                if (pfrmCADDelete.rdbDeletePart.Checked)
                {
                    //-- Product was deleted
                    return DeleteActions.ProductDeleted;
                }
                else
                    if (pfrmCADDelete.rdbDeleteSupersededRevisions.Checked)
                    {
                        //-- Product superseded revisions were deleted
                        return DeleteActions.ProductUpdated;
                    }
            }
        }

        //-- Canceled
        return DeleteActions.Canceled;
    }

    /// <summary>
    /// ProductDeleted follows the delete-part option, ProductUpdated follows deleting only
    /// superseded revisions, and Canceled covers every other outcome of the dialog.
    /// </summary>
    protected enum DeleteActions
    {
        ProductDeleted,
        ProductUpdated,
        Canceled
    }

    protected bool IsConvertedCADModelFile(string pstrFileName)
    {
        // True only for a non-empty name ending in .XML in any case, such as "pump.xml" or
        // "PUMP.XML". "pump.stp", an empty string and null give false.
        if (!string.IsNullOrEmpty(pstrFileName) && pstrFileName.ToUpper().EndsWith(".XML")) // This is for a single part.
           return true;
        else
            // IF we are here, we just have a normal, single item part.
            return false;        
    }

    /// <summary>
    /// Returns the CAD part produced for the action, or null. When nothing handled the action, the
    /// form is closed with OK before this method returns.
    /// </summary>
    protected CADPart OnCheckCADModelFile(Control pobjCallFrom, ProductFormAction peFormAction, ProductsFormResult pobjProductsFormResult)
    {
        CADPart pobjCADPart = null;

        bool blnComplete = true;

        //--- We need to handle it locally, if necessary...

        var pstrFileName = "";

        // With no CADInterfaceResult nothing is handled, so blnComplete stays true and the form
        // closes with a null result.
        if (pobjProductsFormResult.CADInterfaceResult != null)
        {
            //--and handle others via interfaces
            CADInterfaceBase pobjCADInterfaceBase = null;

            if (!string.IsNullOrEmpty(pobjProductsFormResult.CADInterfaceResult.CADFile))
            {
                // we got a file, so lets look at it...
                pstrFileName = pobjProductsFormResult.CADInterfaceResult.CADFile;

                // Only converted .xml models go to the assembly handlers. Any other file name
                // falls through with blnComplete still true, so the form closes and null is
                // returned.
                if (IsConvertedCADModelFile(pstrFileName))
                {
                    //-- build a CAD interface handler
                    pobjCADInterfaceBase = new CADInterfaceBase(pobjProductsFormResult.RENVATECLoginUser);

                    //-- set the parent controls
                    pobjCADInterfaceBase.WaitFormParent = pobjCallFrom;

                    //-- send it to do what it has to do
                    switch (peFormAction)
                    {
                        case ProductFormAction.CADCreate:
                            // After creation, the new product's document master is recorded on the
                            // interface result as the top-line master, which requires the returned
                            // part to be non-null.
                            pobjCADPart = pobjCADInterfaceBase.HandleCADAssemblyCreate(pstrFileName, pobjProductsFormResult);
                            pobjProductsFormResult.CADInterfaceResult.ToplineProductMaster = pobjCADPart.ComplexDocument.DocumentMaster.IObject;
                            // Clearing blnComplete stops this method from closing the form after a
                            // handled action.
                            blnComplete = false;
                            break;
                        case ProductFormAction.CADEdit:
                            pobjCADPart = pobjCADInterfaceBase.HandleCADAssemblyEdit(pstrFileName, pobjProductsFormResult);
                            blnComplete = false;
                            break;
                        case ProductFormAction.CADInsert:
                            pobjCADPart = pobjCADInterfaceBase.HandleCADAssemblyInsert(pstrFileName, pobjProductsFormResult);
                            blnComplete = false;
                            break;
                        case ProductFormAction.CADRevise:
                            pobjCADPart = pobjCADInterfaceBase.HandleCADAssemblyRevise(pstrFileName, pobjProductsFormResult);
                            blnComplete = false;
                            break;
                    }
                }

            }
            else
            {
                // IF WE ARE HERE, no file name... So the part infrastructure without a file is in play...

                //-- build a CAD interface handler
                pobjCADInterfaceBase = new CADInterfaceBase(pobjProductsFormResult.RENVATECLoginUser);

                //-- set the parent controls
                pobjCADInterfaceBase.WaitFormParent = pobjCallFrom;

                //-- send it to do what it has to do
                switch (peFormAction)
                {
                    // No file was given: the part is created, inserted, edited or revised without
                    // a CAD file.
                    case ProductFormAction.CADCreate:
                        pobjCADPart = pobjCADInterfaceBase.CreateSinglePartWithNoFile( pobjProductsFormResult);
                        pobjProductsFormResult.CADInterfaceResult.ToplineProductMaster = pobjCADPart.ComplexDocument.DocumentMaster.IObject;
                        blnComplete = false;
                        break;
                    case ProductFormAction.CADInsert:
                        pobjCADPart = pobjCADInterfaceBase.InsertSinglePartWithNoFile(mobjProductsFormResult);
                        blnComplete = false;
                        break;
                    case ProductFormAction.CADEdit:
                        // Edit without a file builds a CADPart for the current product ID, using
                        // the interface result's product name, and attaches the current complex
                        // document. No handler call is made on this path.
                        pobjCADPart = new CADPart(RENVATECLoginUser, mobjProductsFormResult.CurrentPartComplexDocument.ProductID, 
                                                    mobjProductsFormResult.CADInterfaceResult.ProductName);
                        pobjCADPart.ComplexDocument = mobjProductsFormResult.CurrentPartComplexDocument;
                        blnComplete = false;
                        break;
                    case ProductFormAction.CADRevise:
                        // Revise creates a new revision from the current document master, then
                        // copies the product ID and complex document onto the returned part.
                        pobjCADPart = pobjCADInterfaceBase.RevisePartWithNoFile(mobjProductsFormResult.CurrentPartComplexDocument.DocumentMaster);
                        pobjCADPart.ProductID = mobjProductsFormResult.CurrentPartComplexDocument.ProductID;
                        pobjCADPart.ComplexDocument = mobjProductsFormResult.CurrentPartComplexDocument;
                        blnComplete = false;
                        break;
                }

            }

        } // done handling CAD 

        //-- close dialog
        if (blnComplete)
        {
            // Reached when no branch above handled the action: there was no interface result, the
            // file was not .xml, or the action was not one of the four in the switch.
            DialogResult = DialogResult.OK;
            Close();
        }

        return pobjCADPart;
    }
}
