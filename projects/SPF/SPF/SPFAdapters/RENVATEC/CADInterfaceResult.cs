/*
 * Carries a product ID and name, a CAD file string, scope and public-access flags, and several
 * sets of factories and users as plain read-write properties over private fields. The class does
 * no checks or computation, so callers fill it in and read it back in any order. Selected, added
 * and removed sets sit side by side for both factories and users, but nothing here keeps them
 * consistent with each other or with the flags.
 */
using SPF.Client.Administration;
using SPF.Client.SearchParam;
using SPF.Client.Schema;
using SPF.Client.Schema.Interface;
using SPF.Client.Services.Change;
using SPF.Client.Services.Compare;
using SPF.Client.Services.Search;
using SPF.Client.Common;
using SPF.Client.Exceptions;
using SPF.Client.Schema.Collection;
using SPF.Client.Schema.Control;
using SPF.Client.Services.Transfer;
using SPF.Client.Services.Action;
using SPF.Client.Schema.Metadata;
using System.Windows.Forms;

namespace SPF.SPFAdapters.RENVATEC
{
	public class CADInterfaceResult
	{
		public string ProductID
		{
			get { return mstrProductID; }
			set { mstrProductID = value; }
		}

		public string ProductName
		{
			get { return mstrProductName; }
			set { mstrProductName = value; }
        }

        public string CADFile
        {
            get { return mstrCADFile; }
            set { mstrCADFile = value; }
        }

        public bool ScopeRestricted
        {
            get { return mbScopeRestricted; }
            set { mbScopeRestricted = value; }
        }

        public bool PublicAccess
        {
            get { return mbPublicAccess; }
            set { mbPublicAccess = value; }
        }
        /// <summary>
        /// The setter stores the reference it is given, so later changes the caller makes to that
        /// dictionary show through this property and the others like it.
        /// </summary>
        public IObjectDictionary SelectedFactories
		{
			get { return mobjSelectedFactories; }
			set { mobjSelectedFactories = value; }
		}

		public IObjectDictionary SelectedUsers
		{
			get { return mobjSelectedUsers; }
			set { mobjSelectedUsers = value; }
		}

		public IObject ToplineProductMaster
		{
			get { return mobjToplineProductMaster; }
			set { mobjToplineProductMaster = value; }
		}

		public IObjectDictionary AddedFactories
		{
			get { return mobjAddedFactories; }
			set { mobjAddedFactories = value; }
		}

		public IObjectDictionary RemovedFactories
		{
			get { return mobjRemovedFactories; }
			set { mobjRemovedFactories = value; }
		}

		public IObjectDictionary AddedUsers
		{
			get { return mobjAddedUsers; }
			set { mobjAddedUsers = value; }
		}

		public IObjectDictionary RemovedUsers
		{
			get { return mobjRemovedUsers; }
			set { mobjRemovedUsers = value; }
		}
		
		public IObject ParentPartMaster
		{
			get { return mobjParentPartMaster; }
			set { mobjParentPartMaster = value; }
		}

		/// <summary>
		/// String fields start empty and the flags false, so an untouched result reads as neither
		/// scope-restricted nor public rather than failing on null.
		/// </summary>
		private string mstrCADFile = string.Empty;
		private string mstrProductID = string.Empty;
		private string mstrProductName = string.Empty;
		private bool mbScopeRestricted = false;
		private bool mbPublicAccess = false;
        /// <summary>
        /// Object and dictionary fields start null, so a reader must check for null before
        /// enumerating any set that was never assigned.
        /// </summary>
        private IObjectDictionary mobjSelectedFactories = null;
        private IObjectDictionary mobjSelectedUsers = null;
		private IObject mobjToplineProductMaster = null;
		private IObjectDictionary mobjAddedFactories = null;
		private IObjectDictionary mobjRemovedFactories = null;
		private IObjectDictionary mobjAddedUsers = null;
		private IObjectDictionary mobjRemovedUsers = null;
		private IObject mobjParentPartMaster = null;
	}
}
