/*
 * Simple holders for relationship data: SPFRelation keeps the two end objects and the relationship
 * definition UID, taken either from given values or from an existing IRel, and SPFRelationships
 * groups an object, a dictionary of objects and a relationship name as public fields.
 */
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;

namespace SPFMMSAdapter
{
    class SPFRelation
    {
        IObject mobjEnd1;
        IObject mobjEnd2;
        string mstrRelDef;

        public SPFRelation(IObject pobjEnd1, IObject pobjEnd2, string pstrRelDef)
        {
            mobjEnd1 = pobjEnd1;
            mobjEnd2 = pobjEnd2;
            mstrRelDef = pstrRelDef;
        }

        public SPFRelation(IRel pobjRel)
        {
            mobjEnd1 = pobjRel.GetEnd1();
            mobjEnd2 = pobjRel.GetEnd2();
            mstrRelDef = pobjRel.DefUID;
        }

        public IObject End1
        {
            get { return mobjEnd1; }
        }

        public IObject End2
        {
            get { return mobjEnd2; }
        }

        public string RelDef
        {
            get { return mstrRelDef; }
        }
    }

    class SPFRelationships
    {
        public IObject IObject;
        public IObjectDictionary IObjectDictionary;
        public string Relationship;
    }
}
