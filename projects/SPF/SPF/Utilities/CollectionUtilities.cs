using System;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

namespace SPF.Utilities
{
    public class CollectionUtilities
    {

        /// <summary>
        /// Given any collection, get the type which it can accept and 
        /// return
        /// </summary>
        /// <param name="pobjList">Any collection - i-e : List<> or ArrayList</param>
        /// <returns></returns>
        public static Type GetItemType(IList pobjList)
        {
            MethodInfo objMethodInfo;
            // Returns the parameter type of the first public one-parameter Add method reflection
            // lists. For List<int> this is int; for ArrayList it is object. Returns null when no
            // such method exists.
            foreach (MethodInfo objMethodInfo_loopVariable in pobjList.GetType().GetMethods())
            {
                objMethodInfo = objMethodInfo_loopVariable;
                //Search for 'Add' method with single parameter
                if (objMethodInfo.Name == "Add" && objMethodInfo.GetParameters().Length == 1)
                {
                    return objMethodInfo.GetParameters()[0].ParameterType;
                }
            }
            return null;
        }

    }

}
