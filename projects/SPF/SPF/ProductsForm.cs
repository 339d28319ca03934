/*
 * Enums for the products form: the action it performs and the revision a create-from starts with.
 */
using SPF.Client.Administration;
using SPF.Client.Enums;
using SPF.Client.Schema;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Converter;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Model;
using static SPF.Client.Schema.Utilities;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace SPF
{
    public enum ProductFormAction
    {
        None,
        InspectionPlanCreateFrom,
        InspectionPlanCreateNew,
        InspectionPlanEdit,
        /// <summary>
        /// Explicit numbering groups the actions: plan actions take 1 to 3, routine actions start
        /// at 10 and CAD actions at 20, so RoutineExecute is 15 and CADDelete is 24.
        /// </summary>
        RoutineCreateFromInspectionPlan = 10,
        RoutineCreateFromRoutine,
        RoutineCreateFromFile,
        RoutineCreateNew,
        RoutineEdit,
        RoutineExecute,
        CADCreate = 20,
        CADInsert,
        CADEdit,
        CADRevise,
        CADDelete
    }

    public enum ProductFormCreateFromRevisions
    {
        None,
        FromSelectedRevision,
        FromCurrentRevision
    }
}
