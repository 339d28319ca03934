/*
 * Holds the version container found by the lookup and derives the next two-digit version for a
 * program or inspection plan. NextVersion computes the value once and caches both the string and
 * its number. NextVersionNumber triggers that computation when needed so that the two values
 * always agree. Without a container the version is "01" and the number is 1.
 */
using System;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Modeling;

    /// <summary>
    /// Version result data
    /// </summary>
    internal class VersioningResult
    {
        #region Private

        private VersioningType meVersioningType;
        /// <summary>
        /// Empty means not computed yet; it is filled on the first read of NextVersion.
        /// </summary>
        private string mstrNextVersion = String.Empty;
        private IObject mobjVersionContainer = null;
        /// <summary>
        /// Defaults to 1 because the null-container branch sets only the string "01" and relies on
        /// this default for the number.
        /// </summary>
        private int mintNextVersionNumber = 1;

        #endregion

        #region Constructors

        public VersioningResult(VersioningType peVersioningType, IObject pobjVersionContainer)
        {
            this.meVersioningType = peVersioningType;
            this.mobjVersionContainer = pobjVersionContainer;
        }
        #endregion

        #region Properties
        
        public int NextVersionNumber
        {
            get
            {
                if (String.IsNullOrEmpty(mstrNextVersion))
                {
                    // The read is made only for its side effect of filling mintNextVersionNumber.
                    string s = this.NextVersion;
                }

                return mintNextVersionNumber;
            }
        }
        
        public string NextVersion
        {
            get
            {
                if (String.IsNullOrEmpty(this.mstrNextVersion))
                {
                    if (this.mobjVersionContainer == null)
                    {
                        this.mstrNextVersion = "01";
                    }
                    else
                    {
                        // The base value is the stored last-version property when it is present,
                        // otherwise the count of relationships to the versioned objects; one is
                        // then added.
                        int intRowCount = 0;
                        if (this.meVersioningType == VersioningType.RENVATECProgramVersions)
                        {
                            // When the last-version property is missing, the relationship rows are
                            // counted instead.
                            if (this.mobjVersionContainer.Interfaces["IMMSProgramVersions"].Properties["RENVATECProgramVersionsLastVersion"] == null)
                            {
                                intRowCount = this.mobjVersionContainer.GetEnd1Relationships().GetRels("RENVATECProgramVersionsProgram").Count;
                            }
                            else
                            {
                                intRowCount = this.mobjVersionContainer.Interfaces["IMMSProgramVersions"].Properties["RENVATECProgramVersionsLastVersion"].ToInteger();
                            }
                        }
                        else if (this.meVersioningType == VersioningType.RENVATECInspectionPlanVersions)
                        {
                            if (this.mobjVersionContainer.Interfaces["IMMSInspectionPlanVersions"].Properties["MMSIPVersionsLastVersion"] == null)
                            {
                                intRowCount = this.mobjVersionContainer.GetEnd1Relationships().GetRels("RENVATECInspectionPlanVersionsPlan").Count;
                            }
                            else
                            {
                                intRowCount = this.mobjVersionContainer.Interfaces["IMMSInspectionPlanVersions"].Properties["MMSIPVersionsLastVersion"].ToInteger();
                            }
                        }

                        // Example: a last version of 4 gives 5 and "05"; 99 gives 100 and "100",
                        // because D2 pads to at least two digits but does not truncate. For any
                        // other type the base stays 0, giving "01".
                        intRowCount = intRowCount + 1;
                        this.mstrNextVersion = intRowCount.ToString("D2");
                        this.mintNextVersionNumber = intRowCount;
                    }
                }

                return this.mstrNextVersion;
            }
        }

        
        public IObject VersionContainer
        {
            get
            {
                return this.mobjVersionContainer;
            }
        }
        #endregion
    }
