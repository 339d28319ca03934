using System;
using System.Collections.Generic;
using DBHandler;
using Net.DalbeTor.SOLLETIX.Datapage.HelperLib;

namespace Net.DalbeTor.SOLLETIX.Datapage.ChartsHandler
{
    /// <summary>
    /// Conditions of RFT: Selected Pars, TimePeriod and process No.
    /// </summary>
    public class RFTConditions
    {
        public RFTConditions()
        {
            SelectedParts = new List<Part>();
            PeriodQueryMode = RFTPeriodQueryMode.Currently;

            // Both dates start at the moment of construction, so the period is empty until a
            // caller sets them.
            StartDate = DateTime.Now;
            EndDate = DateTime.Now;

            ProcessNoValue = "";
            ApplyToMode = RFTApplyToEnum.Parts;
        }

        /// <summary>
        /// Selected parts
        /// </summary>
        public List<Part> SelectedParts { get; set; }      

        /// <summary>
        /// Start date of part creation or inspect
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// End date of part creation or inspect
        /// </summary>
        public DateTime EndDate { get; set; }


        /// <summary>
        /// Process no. The last process no of inspection if this inspection is done in multiple processes
        /// </summary>
        public string ProcessNoValue { get; set; }

       /// <summary>
       /// Apply to parts or only measurements
       /// </summary>
        public RFTApplyToEnum ApplyToMode { get; set; }

        /// <summary>
        /// The filter condition of time period
        /// </summary>
        public RFTPeriodQueryMode PeriodQueryMode { get; set; }

        public bool IsValid
        {
            get
            {
                // A null or empty part list or an empty process number makes the conditions
                // unusable. The default empty ProcessNoValue keeps a new instance invalid.
                if (SelectedParts == null || SelectedParts.Count == 0 || string.IsNullOrEmpty(ProcessNoValue))
                    return false;

                return true;
            }
        }
        }
}
