/*
 * Wraps a measurement routine object together with the CADRevision it was built with, and exposes
 * its features, datums and tolerances as wrapper lists. Each list is filled from the end-2 objects
 * of one named end-1 relationship on the routine. The list is built on its first read and cached
 * for later reads. Save follows a different direction: the files are the end-1 objects of
 * SPFFileComposition, with the routine at end 2, and each one is downloaded into a folder.
 */
using System.Collections.Generic;
using System.Linq;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Interface;

public class MeasurementRoutine
{
    #region Members
    /// <summary>
    /// Stored as given and only handed back through the CADRevision property; nothing in this class
    /// reads it.
    /// </summary>
    private CADRevision _cadRevision = null;
    private readonly IObject _routine = null;
    private List<Feature> _features = null;
    private List<Datum> _datums = null;
    private List<Tolerance> _tolerances = null;
    #endregion

    #region Constructor
    public MeasurementRoutine(CADRevision cadRevision, IObject routine)
    {
        this._cadRevision = cadRevision;
        this._routine = routine;
    }
    #endregion

    #region Get Properties
    /// <summary>
    /// Returns the SPF object
    /// </summary>
    public IObject RoutineObject
    {
        get
        {
            return _routine;
        }
    }
    /// <summary>
    /// Returns the CADRevision object
    /// </summary>
    public CADRevision CADRevision
    {
        get
        {
            return _cadRevision;
        }
    }

    /// <summary>
    /// Returns a collecion of features
    /// </summary>
    public List<Feature> Featrues
    {
        get
        {
            // The first read queries the routine and caches the list. Later reads return that same
            // list instance, so items added or removed by callers persist. Assigning null through
            // the setter makes the next read query the relationships again.
            if (this._features == null)
            {
                this._features = new List<Feature>();

                // get all measurement routine features
                IObjectDictionary dic = this._routine.GetEnd1Relationships().GetRels("RENVATECRoutineFeature").GetEnd2s();

                IObjectEnumerator feaEnumerator = dic.GetEnumerator();
                while (feaEnumerator.MoveNext())
                {
                    // One Feature is added per related end-2 object, in enumerator order; if there
                    // are no relationships the result is an empty list, not null.
                    this._features.Add(new Feature(feaEnumerator.Value));
                }
            }

            return this._features;
        }
        set
        {
            this._features = value;
        }
    }

    /// <summary>
    /// Returns a collecion of datums
    /// </summary>
    public List<Datum> Datums
    {
        get
        {
            if (this._datums == null)
            {
                this._datums = new List<Datum>();

                // get all measurement routine datums
                IObjectDictionary dic = this._routine.GetEnd1Relationships().GetRels("RENVATECRoutineDatums").GetEnd2s();

                IObjectEnumerator datumEnumerator = dic.GetEnumerator();
                while (datumEnumerator.MoveNext())
                {
                    // The same caching pattern as Featrues, over the RENVATECRoutineDatums
                    // relationship.
                    this._datums.Add(new Datum(datumEnumerator.Value));
                }
            }

            return this._datums;
        }
        set
        {
            this._datums = value;
        }
    }

    /// <summary>
    /// Returns a collecion of tolerances
    /// </summary>
    public List<Tolerance> Tolerances
    {
        get
        {
            if (this._tolerances == null)
            {
                this._tolerances = new List<Tolerance>();

                // get all measurement routine tolerances
                IObjectDictionary dic = this._routine.GetEnd1Relationships().GetRels("RENVATECRoutineTolerance").GetEnd2s();

                IObjectEnumerator toleranceEnumerator = dic.GetEnumerator();
                while (toleranceEnumerator.MoveNext())
                {
                    // The same caching pattern, over the RENVATECRoutineTolerance relationship.
                    this._tolerances.Add(new Tolerance(toleranceEnumerator.Value));
                }
            }

            return this._tolerances;
        }
        set
        {
            this._tolerances = value;
        }
    }
    #endregion

    #region Public Functions
    /// <summary>
    /// Downloads all the API files in the selected folder
    /// </summary>
    /// <param name="saveToFolder">Selected folder to save API files</param>
    public void Save(string saveToFolder)
    {
        // get all API files from the SPFFileComposition relationship
        IObjectDictionary dic = this._routine.GetEnd2Relationships().GetRels("SPFFileComposition").GetEnd1s();

        // Nothing is cached here, so each call queries the relationships again. Calling it twice
        // downloads every file twice into the same folder.
        IObjectEnumerator enumerator = dic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            IObject obj = enumerator.Value;
            // The cast assumes every composed object carries the ISPFFile interface.
            ISPFFile ispfFile = (ISPFFile)obj.Interfaces["ISPFFile"];
            ispfFile.Download(saveToFolder);
        }
    }
    #endregion
}
