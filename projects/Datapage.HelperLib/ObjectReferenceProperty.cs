/*
 * Pending reference: set TargetObject's property PropertyName to the object whose ObjectID
 * matches.
 */
namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class ObjectReferenceProperty
    {
        public object TargetObject = null;
        public string PropertyName = "";
        public string ReferenceObjectID = "";
    }
}
