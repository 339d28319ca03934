/*
 * Defines the settings of a chart line and a set of stored chart parameters that follow the
 * selected part. HorizontalLine fills the DPLine properties from its constructor arguments.
 * SPCAssemblyQualifiedRateChartParameters adds two registry values and loads them from the
 * database. It then listens through weak events to the data context manager and, when one exists,
 * to the current data context. When the current context or its selected part changes, it renames
 * the variable set list value to a key for that part and reloads only that value.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Net.DalbeTor.SOLLETIX.Datapage.DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    #region type converter

    /// <summary>
    /// Abstract base holding the value, style and label text of a chart line; the protected
    /// constructor means only subclasses such as HorizontalLine create instances.
    /// </summary>
    public abstract class DPLine
    {
        public double Value { get; set; }
        public double Thickness { get; set; }
        public Color Color { get; set; }
        /// <summary>
        /// if null, doesn't add to label
        /// if not null, and empty string, add to label but not display.
        /// if not null, not empty, display.
        /// </summary>
        public string AxisLabel { get; set; }
        public string TipOnLegend { get; set; }
      
        public bool IsDashed { get; set; }

        protected DPLine()
        { 
        }
    }

   public class HorizontalLine:DPLine
    {
       /// <summary>
       /// Only copies the arguments into the properties; a caller that leaves out the last two gets
       /// no legend tip and a solid line.
       /// </summary>
       public HorizontalLine(double value, double thickness, Color color, string axisLabel, string tipOnLegend = null, bool isDashed = false)
       {
           Thickness = thickness;
           Value = value;
           Color = color;
           AxisLabel = axisLabel;
           TipOnLegend = tipOnLegend;
           IsDashed = isDashed;
       }
    }

    #endregion

    #region Default Values
   
    public class SPCAssemblyQualifiedRateChartParameters : DPDBRegister
    {
        #region Private Members

        /// <summary>
        /// Stores the variable set list ID under a key that contains the part ID, so each part
        /// keeps its own value and the key changes whenever the part changes.
        /// </summary>
        private RegistryValue<string> _regVariableSetListIDString;
        /// <summary>
        /// Defaults to true when added in Initialize.
        /// </summary>
        private RegistryValue<bool> _regAutoPopupConfigDialog;

        #endregion

        #region Public Method

        // Handle property changes of the data context manager and the current data context.
        public override bool ReceiveWeakEvent(Type managerType, object sender, System.EventArgs e)
        {
            // The base handling runs first; the method returns true for every event, including
            // events from other managers or senders.
            base.ReceiveWeakEvent(managerType, sender, e);
            if (managerType == typeof(NotifyPropertyChangedEventManager))
            {
                // The manager and the current context both report through the same event manager,
                // so the sender's type decides which handler runs.
                if (sender is DataPageDataContextManager)
                {
                    this.DataPageDataContextManager_PropertyChanged(sender,
                  (System.ComponentModel.PropertyChangedEventArgs)e);
                }
                else if (sender is DataPageDataContext)
                {
                    this.Database_PropertyChanged(sender,
                  (System.ComponentModel.PropertyChangedEventArgs)e);
                }
            }

            return true;
        }

        #endregion

        #region Constructor

        public SPCAssemblyQualifiedRateChartParameters()
        {
            Initialize();
        }

        public SPCAssemblyQualifiedRateChartParameters(DPRegister owner, string key)
            : base(owner, key)
        {
            Initialize();
        }

        private void Initialize()
        {
            this._optionSetType = OptionSetTypes.VariableSet;
            this._optionSetName = "VariableSetList";

            // At construction the key uses the static SelectedPartID; the event handlers later
            // rebuild it from the current context's selected part SID.
            this.Values.Add(
                this._regVariableSetListIDString = new RegistryValue<string>(this,
                string.Format("AssamblyQualifiedRate_Part_{0}", DataPageDataContext.SelectedPartID), ""));
            this.Values.Add(
                this._regAutoPopupConfigDialog = new RegistryValue<bool>(this,
                "AutoPopupConfigDialog", true));

            // Both values are added before this call, so it loads them together.
            DPRegisterExtensions.LoadFromDatabase(this);

            // The current context is subscribed to only if one exists; otherwise that happens in
            // DataPageDataContextManager_PropertyChanged once a context is set.
            NotifyPropertyChangedEventManager.AddListener(DataPageDataContextManager.Default, this);
            if (!DataPageDataContextManager.Default.CurrentDataContextIsNull)
            {
                NotifyPropertyChangedEventManager.AddListener(DataPageDataContext.Current, this);
            }
        }
        #endregion

        #region Event handlers

        private void DataPageDataContextManager_PropertyChanged(object sender,
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentDataContext")
            {
                if (!DataPageDataContextManager.Default.CurrentDataContextIsNull)
                {
                    // Subscribes to the new context so its SelectedPart changes reach
                    // Database_PropertyChanged.
                    NotifyPropertyChangedEventManager.AddListener(DataPageDataContext.Current, this);
                    // Only the variable set list value is renamed and reloaded;
                    // AutoPopupConfigDialog keeps its loaded value.
                    this._regVariableSetListIDString.Name = string.Format(
                    "AssamblyQualifiedRate_Part_{0}", DataPageDataContext.Current.SelectedPart.SID);
                    this.LoadFromDatabase(this._regVariableSetListIDString);
                }
            }
        }

        private void Database_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPart")
            {
                // For a selected part with SID 42 the key becomes "AssamblyQualifiedRate_Part_42",
                // and the value is then reloaded under that key.
                this._regVariableSetListIDString.Name = string.Format("AssamblyQualifiedRate_Part_{0}",
                    DataPageDataContext.Current.SelectedPart.SID);
                this.LoadFromDatabase(this._regVariableSetListIDString);
            }
        }

        #endregion

        #region Public Properties

        public RegistryValue<string> RegVariableSetListIDString
        {
            get
            {
                return this._regVariableSetListIDString;
            }
        }
 
        public RegistryValue<bool> RegAutoPopupConfigDialog
        {
            get
            {
                return this._regAutoPopupConfigDialog;
            }
        }
        #endregion
    }
    
     
    #endregion
}
