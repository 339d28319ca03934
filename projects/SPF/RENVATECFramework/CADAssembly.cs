/*
 * Holds one node of a CAD product tree: the node's own part, its direct part children and its
 * nested assemblies. The child lists stay null until something is put in them, so readers must
 * check for null before using them.
 */
using SPF.Client.Schema.Model;
using System.Collections.Generic;

namespace RENVATECFramework
{
    public class CADAssembly
    {
        CADPart _cadPart = null;
        List<CADPart> _subComponents = null;
        List<CADAssembly> _subAssemblies = null;
        List<CADPart> _allParts = null;

        public CADPart CADPart
        {
            get { return _cadPart; }
            set { _cadPart = value; }
        }
        /// <summary>
        /// Parts Only
        /// </summary>
        public List<CADPart> SubComponents
        {
            get { return _subComponents; }
            set { _subComponents = value; }
        }
        public List<CADAssembly> SubAssemblies
        {
            get { return _subAssemblies; }
            set { _subAssemblies = value; }
        }
        public List<CADPart> AllParts
        {
            get { return _allParts; }
            set { _allParts = value; }
        }
        public bool HasChildren
        {
            get
            {
                // True only when at least one child list exists and is non-empty. A node whose
                // lists are null or empty counts as a leaf.
                if ((SubComponents != null && SubComponents.Count > 0) ||
                    (SubAssemblies != null && SubAssemblies.Count > 0))
                    return true;
                else
                    return false;
            }
        }
    }
}
