/*
 * Holds the per-user session state for choosing a working machine. It lazily builds the list of
 * factories the login user can access, each prefilled with its machines, and resolves the current
 * machine from the factory and machine UIDs kept in the user's settings. SelectedMachine tries the
 * stored UIDs first, can ask the user whether to switch, and otherwise falls back to
 * ChangeMachine, which shows MachineForm and writes a new pick back to the settings.
 * RENVATECFactory and RENVATECMachine wrap the underlying objects and load related machines,
 * routines and batch routines on first use. Lookups run with SPFSession.IgnoreConfig switched on
 * and switched back afterwards.
 */
using System;
using System.Collections.Generic;

using SPF;
using SPF.Client;
using SPF.Client.Administration;
using SPF.Client.Schema.Collection;
using System.Windows.Forms;

namespace RENVATEC
{
    public class RENVATECSession
    {
        /// <summary>
        /// Supplies the SPF session, the accessible factories and the settings store that holds the
        /// saved selection.
        /// </summary>
        private RENVATECLoginUser mobjRENVATECLoginUser = null;
        /// <summary>
        /// Null until Factories is first read; after that the same list is returned for the
        /// session's lifetime, so later changes to access rights aren't picked up.
        /// </summary>
        private List<RENVATECFactory> mobjFactories = null;
        
        /// <summary>
        /// Only set when ChangeMachine yields a machine inside SelectedMachine; a machine rebuilt
        /// from the saved UIDs is returned without being stored here.
        /// </summary>
        private RENVATECMachine mobjMachine = null; //Selected Machine

        public RENVATECSession(RENVATECLoginUser pobjRENVATECUser)
        {
            mobjRENVATECLoginUser = pobjRENVATECUser;
        }

        public SPFSession SPFSession
        {
            get { return mobjRENVATECLoginUser.SPFSession; }
        }

        public RENVATECLoginUser RENVATECLoginUser
        {
            get { return mobjRENVATECLoginUser; }
        }

        public List<RENVATECFactory> Factories {
            get
            {
                if (mobjFactories == null)
                {
                    mobjFactories = new List<RENVATECFactory>();
                    // Turned on for the load and set back to false once all factories are read.
                    SPFSession.IgnoreConfig = true;
  
                    IObjectDictionary accessibleFactories = mobjRENVATECLoginUser.AccessibleFactories;
                    
                    //load factory objects
                    accessibleFactories.ExpandRelation("+RENVATECFactoryMachines", "", null);

                    if (accessibleFactories != null)
                    {
                        IObjectEnumerator itfac = accessibleFactories.GetEnumerator();
                        while (itfac.MoveNext())
                        {
                            // Only objects exposing IMMSFactory become factories; anything else in
                            // the accessible set is skipped.
                            if (itfac.Value.Interfaces.Contains("IMMSFactory"))
                            {
                                RENVATECFactory objfac = new RENVATECFactory(itfac.Value);
                                // Machines are filled here from the RENVATECFactoryMachines
                                // relation expanded above, so the factory's Machines getter later
                                // finds its list already built and doesn't query again.
                                IObjectDictionary machines = itfac.Value.GetEnd1Relationships().GetRels("RENVATECFactoryMachines").GetEnd2s();
                                objfac.AddMachines(machines);

                                mobjFactories.Add(objfac);
                            }
                        }
                    }

                    SPFSession.IgnoreConfig = false;
                }

                return mobjFactories;
            } 
        }

        /// <summary>
        /// Returns the current machine, or null if none is stored and the user cancels the picker.
        /// With pbAllowChange false and valid saved UIDs the dialog never opens; with it true the
        /// user is first asked to confirm a change.
        /// </summary>
        public RENVATECMachine SelectedMachine(bool pbAllowChange = false) {

            // Starts from the in-memory pick so that, when the settings hold no UIDs, the
            // previously chosen machine is still used.
            RENVATECMachine objMachine = mobjMachine;

            string strFactoryUID = mobjRENVATECLoginUser.RENVATECSettings.GetRENVATECSettingsKey(".//FactoryUID");
            string strMachineUID = mobjRENVATECLoginUser.RENVATECSettings.GetRENVATECSettingsKey(".//MachineUID");

            //If No selection then this is first time ever, i.e new users
            if(!string.IsNullOrEmpty(strFactoryUID) && !string.IsNullOrEmpty(strMachineUID))
            {
                // Remembers the caller's IgnoreConfig value so the finally block puts back exactly
                // that, whether or not the lookup throws.
                bool initialConfig = SPFSession.IgnoreConfig;
  
                try
                {
                    SPFSession.IgnoreConfig = true;
                    IObjectDictionary factories = SPFSession.GetObjectsByUID(strFactoryUID);

                    // Each UID must resolve to exactly one object; zero or several matches leave
                    // objMachine at its earlier value.
                    if (factories.Count.Equals(1))
                    {
                        IObjectDictionary machines = SPFSession.GetObjectsByUID(strMachineUID);

                        if (machines.Count.Equals(1))
                        {
                            // The machine's Config must equal the stored factory UID, which keeps
                            // a machine from being paired with a factory it isn't configured
                            // under.
                            if (machines[0].Config == strFactoryUID)
                                objMachine = new RENVATECMachine(factories[0], machines[0]);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    SPFSession.IgnoreConfig = initialConfig;
                }
            }

            if (pbAllowChange && objMachine != null)
            {
                string strMsg = SPFMMSAdapter.Resources.SPFMMSResources.CurrentFactory + " " + objMachine.Factory.Name;
                strMsg += System.Environment.NewLine;
                strMsg += SPFMMSAdapter.Resources.SPFMMSResources.CurrentMachine + " " + objMachine.Name;

                // Button2 makes No the default, so pressing Enter keeps the current machine.
                DialogResult div = MessageBox.Show(strMsg, SPFMMSAdapter.Resources.SPFMMSResources.ChangeCurrentMachine, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (div == System.Windows.Forms.DialogResult.No)
                    pbAllowChange = false;
            }
          
            // Example: the saved UIDs resolve and the user answers No, so pbAllowChange is false
            // and the found machine is returned as is; if nothing resolved, objMachine is null and
            // the picker opens regardless of pbAllowChange.
            if (pbAllowChange || objMachine == null)
            {
                objMachine = ChangeMachine(objMachine);

                if (objMachine != null)
                {
                    // A null result, such as a cancelled dialog with no prior machine, leaves the
                    // cached pick untouched.
                    mobjMachine = objMachine;
								    RENVATECLogger.Info("Selected Machine changed to: " + objMachine.Name);
                }
            }
            
            return objMachine;
        }

        /// <summary>
        /// Shows MachineForm preset with pobjMachine and returns a new machine for a changed
        /// selection, or pobjMachine itself when the dialog is cancelled, incomplete, or confirms
        /// the same factory and machine.
        /// </summary>
        public RENVATECMachine ChangeMachine(RENVATECMachine pobjMachine) {
          
            RENVATECMachine objMachine = pobjMachine;

            using (MachineForm objfrmmac = new MachineForm(mobjRENVATECLoginUser, this, pobjMachine))
            {
                if (objfrmmac.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (objfrmmac.Factory != null && objfrmmac.Machine != null)
                    {
                        // Comparing both UIDs avoids rewriting settings when the user confirms the
                        // pick already in place; a null pobjMachine always counts as a change.
                        if (pobjMachine == null || objfrmmac.Factory.UID != pobjMachine.Factory.UID || objfrmmac.Machine.UID != pobjMachine.UID)
                        {
                            objMachine = new RENVATECMachine(objfrmmac.Factory, objfrmmac.Machine);
                            mobjRENVATECLoginUser.RENVATECSettings.SetRENVATECSettingsKey("FactoryUID", objfrmmac.Factory.UID);
                            mobjRENVATECLoginUser.RENVATECSettings.SetRENVATECSettingsKey("MachineUID", objfrmmac.Machine.UID);
                            // Both keys are saved together so the next SelectedMachine call
                            // resolves the new factory and machine pair.
                            mobjRENVATECLoginUser.RENVATECSettings.SaveRENVATECSettings();

                            RENVATECLogger.Info("Changed Machine to: " + objfrmmac.Machine.Name + " in Factory: " + objfrmmac.Factory.Name);
                        }
                    }
                }
            }

            return objMachine;
        }

        /// <summary>
        /// Attaches the dialog to pobjProductsFormResult only when the user confirms with OK; on
        /// cancel the result is left as it was.
        /// </summary>
        public void RoutineAssignment(SPF.ProductsFormResult pobjProductsFormResult) {

            RoutineAssignmentFrom objFrm = new RoutineAssignmentFrom(pobjProductsFormResult, this);
            if (objFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pobjProductsFormResult.RoutineAssignmentForm = objFrm;
            }
        }
    }
    
    /// <summary>
    /// RENVATEC Factory has a collection of Machine which has reference for Routines and Plans
    /// </summary>
    public class RENVATECFactory 
    {
        private SPF.Client.Schema.Interface.IObject mobjIObject = null;
        /// <summary>
        /// Null until AddMachines runs, either from RENVATECSession.Factories or lazily from the
        /// Machines getter.
        /// </summary>
        private List<RENVATECMachine> mobjMachines = null; // all machines for the factory with associated Routines

        /// <summary>
        /// Initialize RENVATECFactory
        /// </summary>
        /// <param name="pobjIObject"></param>
        public RENVATECFactory(SPF.Client.Schema.Interface.IObject pobjIObject)
        {
            mobjIObject = pobjIObject;
        }

        /// <summary>
        /// IObject
        /// </summary>
        public SPF.Client.Schema.Interface.IObject IObject { get { return mobjIObject; } }
        /// <summary>
        /// Factory Name
        /// </summary>
        public string Name { get { return mobjIObject.Name; } }
        /// <summary>
        /// Factory UID
        /// </summary>
        public string UID { get { return mobjIObject.UID; } }
        /// <summary>
        /// Adds and returns Machines object
        /// </summary>
        public List<RENVATECMachine> Machines
        {
            get
            {
                // Factories built by RENVATECSession arrive already filled, so this query only
                // runs for factories made elsewhere, such as through RENVATECMachine's IObject
                // constructor.
                if (mobjMachines == null)
                {
                    var machines = mobjIObject.GetEnd1Relationships().GetRels("RENVATECFactoryMachines").GetEnd2s();

                    AddMachines(machines);       
                }
            
                return mobjMachines;
            }
        }

        /// <summary>
        /// Add Machines to Factory
        /// </summary>
        /// <param name="pobjMachines"></param>
        public void AddMachines(IObjectDictionary pobjMachines)
        {
            // Each call appends; machines already present aren't checked, so passing the same
            // dictionary twice adds them twice.
            if (mobjMachines == null && pobjMachines != null)
            {
                mobjMachines = new List<RENVATECMachine>();
            }

            IObjectEnumerator it = pobjMachines.GetEnumerator();
            while (it.MoveNext())
            {
                // Each machine is given this factory, so machine.Factory points back to the same
                // wrapper that owns the list.
                mobjMachines.Add(new RENVATECMachine(this, it.Value));
            }
        }
    }

    /// <summary>
    /// RENVATECMachine has references for associated Routines. Handles batch routine.
    /// </summary>
    public class RENVATECMachine
    {
        private SPF.Client.Schema.Interface.IObject mobjIObject = null;
        string mstrName = string.Empty;
        string mstrUID = string.Empty;
        string mstrFactoryName = string.Empty;
        RENVATECFactory mobjFactory = null;

        private IObjectDictionary mobjRoutines = null;
        private IObjectDictionary mobjBatchRoutines = null;

        public RENVATECMachine(RENVATECFactory pobjRENVATECFactory, SPF.Client.Schema.Interface.IObject pobjMachine)
        {
            mobjFactory = pobjRENVATECFactory;
            mobjIObject = pobjMachine;
        }

        /// <summary>
        /// Wraps the factory object in a fresh RENVATECFactory, whose machine list stays unloaded
        /// until its Machines getter is read.
        /// </summary>
        public RENVATECMachine(SPF.Client.Schema.Interface.IObject pobjFactory, SPF.Client.Schema.Interface.IObject pobjMachine)
        {
            mobjFactory = new RENVATECFactory(pobjFactory);
            mobjIObject = pobjMachine;
        }

        public SPF.Client.Schema.Interface.IObject IObject { get { return mobjIObject; } }

        public string Name { get { return mobjIObject.Name; } }
        public string UID { get { return mobjIObject.UID; } }
        public RENVATECFactory Factory { get { return mobjFactory; } }
        public string FactoryName { 
            get
            {
                // Without a factory this returns the last cached name, which is empty if none was
                // ever read.
                if (mobjFactory != null)
                {
                    mstrFactoryName = mobjFactory.Name;
                }
                return mstrFactoryName;
            } 
        }

        public IObjectDictionary AssignedRoutines(bool pbRefresh = false) {
            // The first call, or any call with pbRefresh true, reads the RENVATECMachinePrograms
            // relation from the database; other calls reuse the cached dictionary.
            if (mobjRoutines == null || pbRefresh)
            {
                mobjRoutines = mobjIObject.GetEnd1Relationships().GetRels("RENVATECMachinePrograms", ExpandRelationSource.Database).GetEnd2s();
            }

            return mobjRoutines;
        }

        public IObjectDictionary AssignedBatchRoutines(bool pbRefresh = false)
        {
            if (mobjBatchRoutines == null || pbRefresh)
            {
                // Same caching rule as AssignedRoutines, over the RENVATECMachineBatchProgram
                // relation.
                mobjBatchRoutines = mobjIObject.GetEnd1Relationships().GetRels("RENVATECMachineBatchProgram", ExpandRelationSource.Database).GetEnd2s();
            }

            return mobjBatchRoutines;
        }

        /// <summary>
        /// Get all Routines for Batch Routine
        /// </summary>
        /// <param name="pobjBatchRoutine"></param>
        /// <returns></returns>
        public IObjectDictionary GetRoutinesForBatchRoutine(SPF.Client.Schema.Interface.IObject pobjBatchRoutine)
        {
            IObjectDictionary dic = null;
            IRelDictionary reldic = pobjBatchRoutine.GetEnd1Relationships().GetRels("RENVATECBatchProgramComposition", ExpandRelationSource.Database);
            ((IObjectDictionary)reldic).Sort("IRel", "OrderValue");
            dic = reldic.GetEnd2s();

            return dic;
        }

    } //end RENVATECMachine  

   
}
