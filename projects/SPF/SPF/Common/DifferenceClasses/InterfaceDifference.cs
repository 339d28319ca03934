/*
 * Records the difference state of one interface definition together with the differences of its
 * properties, and rolls those up into a single overall state.
 */
namespace SPF.Common.DifferenceClasses {
    public class InterfaceDifference : DifferenceBase {
        PropertyDifferenceCollection mobjProperties;

        public InterfaceDifference() {
        }

        public InterfaceDifference(DifferenceState pobjState, string pstrInterfaceDefinitionUID) {
            State = pobjState;
            DefUID = pstrInterfaceDefinitionUID;
            // The property collection is created here with this instance as its parent.
            mobjProperties = new PropertyDifferenceCollection(this);
            ((SmartAttributeCollection)Attributes).SetAttribute("Icon").Value = "InterfaceDef";
        }

        public string InterfaceDefinitionUID => DefUID;

        public PropertyDifferenceCollection Properties => mobjProperties;

        public override SPF.SmartComponentModel.ISmartComponentCollection Children {
            get {
                return mobjProperties;
            }
        }
        public override bool SupportsChildren {
            get {
                if (Properties.Count > 0) return true; else {
                    return false;
                }
            }
        }
        /// <summary>
        /// Example: a Deleted or New interface maps straight to that state. Otherwise, one property
        /// in the New, Changed or Deleted state makes the result Updated, and with none the result
        /// stays Identical.
        /// </summary>
        public DifferenceOverallState GetOverAllState() {
            DifferenceOverallState aEnum = DifferenceOverallState.Identical;
            switch (State) {
                case DifferenceState.Deleted:
                    aEnum = DifferenceOverallState.Deleted;
                    break;
                case DifferenceState.New:
                    aEnum = DifferenceOverallState.New;
                    break;
                default:
                    foreach (PropertyDifference aProp in Properties) {
                        if (aProp.State == DifferenceState.New || aProp.State == DifferenceState.Changed || aProp.State == DifferenceState.Deleted) {
                            aEnum = DifferenceOverallState.Updated;
                            break;
                        }
                    }
                    break;
            }
            // The OverallState attribute is written only for Deleted and Updated results; an
            // Identical or New result leaves any earlier value in place.
            if (!(aEnum == DifferenceOverallState.Identical | aEnum == DifferenceOverallState.New)) ((SmartAttributeCollection)Attributes).SetAttribute("OverallState").Value = aEnum;
            return aEnum;
        }
    }
}
