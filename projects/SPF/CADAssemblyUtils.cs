/*
 * Builds a CADAssembly tree for a product from the structure the server returns.
 * GetCADAssemblyForProduct sends a "RENVATECGetAssemblyLine" request and reads the first returned
 * container, then ConvertAssembly walks the structure recursively. In that walk, RENVATECFile
 * children are skipped, children with design document children become sub-assemblies, and all
 * other children become components. Every part created is also added to the shared mobjAllParts
 * list, so that list must exist before ConvertAssembly runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPF;
using SPF.Client;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;
using SPF.Client.Schema.Collection;


class CADAssemblyUtils
{
    private RENVATECLoginUser mobjLoginUser = null;
    /// <summary>
    /// Flat list of every part built by the last GetCADAssemblyForProduct call, filled by
    /// ConvertStructuredObjectToPart. It stays null until the first call on a non-empty structure.
    /// </summary>
    private List<CADPart> mobjAllParts = null;

    public CADAssemblyUtils(RENVATECLoginUser pobjLoginUser) {
        mobjLoginUser = pobjLoginUser;
    }

    protected SPF.Client.Administration.SPFSession SPFSession {
        get { return mobjLoginUser.IObject.SPFSession; }
    }


    /// <summary>
    /// Returns null when the structure is empty. Otherwise only the first root object becomes the
    /// assembly.
    /// </summary>
    public CADAssembly GetCADAssemblyForProduct(string pstrProductID) {
        SPF.Client.Administration.ServerRequest request = SPFSession.CreateRequest("RENVATECGetAssemblyLine");

        request.AddQueryElement("IncludeFiles", "True");
        request.AddQueryElement("ProductID", pstrProductID);

        HelperModule.ExecuteServerRequest(request);
        // Only the first Container element of the response is read.
        StructuredObjectContainer objAssemblyTree = SPFSession.InstantiateContainer(request.Response.GetElementsByTagName("Container")[0]);

        StructuredObjectCollection objCollection = objAssemblyTree.GetStructure();

        CADAssembly objAssembly = null;

        if (objCollection.Count > 0)
        {
            // A new list is made for each product, so parts from an earlier call are not carried
            // over.
            mobjAllParts = new List<CADPart>();
            objAssembly = new CADAssembly();
            ConvertAssembly(objCollection[0], objAssembly);
            objAssembly.CADPart.IsTopLine = true;
            objAssembly.AllParts = mobjAllParts;
        }
        

        return objAssembly;
    }

    private void ConvertAssembly(StructuredObject pobjStructuredObject, CADAssembly pobjCADAssembly)
    {
        //convert this assembly
        pobjCADAssembly.CADPart = ConvertStructuredObjectToPart(pobjStructuredObject);
        // Links the part back to the assembly that owns it.
        pobjCADAssembly.CADPart.Assembly = pobjCADAssembly;

        if (pobjStructuredObject.Children.Count > 0)
        {
            foreach (StructuredObject objChild in pobjStructuredObject.Children)
            {
                // RENVATECFile children are skipped here. Files are handled when the part's path is
                // resolved.
                if (objChild.IObject.ClassDefinitionUID == "RENVATECFile")
                {
                }
                else if (!IsAssemblyPart(objChild))
                {
                    // The lists are created on first use, so an assembly with no such children
                    // keeps SubComponents and SubAssemblies null.
                    if (pobjCADAssembly.SubComponents == null) {
                        pobjCADAssembly.SubComponents = new List<CADPart>();
                    }

                    CADPart objCADPart = ConvertStructuredObjectToPart(objChild);
                    objCADPart.Parent = pobjCADAssembly.CADPart;

                    pobjCADAssembly.SubComponents.Add(objCADPart);
                }
                else
                {
                    // Sub Assembly

                    
                    if (pobjCADAssembly.SubAssemblies == null)
                    {
                        pobjCADAssembly.SubAssemblies = new List<CADAssembly>();
                    }

                    // The sub-assembly is added to its parent before the recursive call fills it
                    // in. This keeps the order of the children, while AllParts gets each parent
                    // before its descendants.
                    CADAssembly objCADSubAssembly = new CADAssembly();
                    pobjCADAssembly.SubAssemblies.Add(objCADSubAssembly);

                    //recursive call
                    ConvertAssembly(objChild, objCADSubAssembly);

                    // The Parent link is set only here because the sub-assembly's CADPart does not
                    // exist until the recursive call returns.
                    objCADSubAssembly.CADPart.Parent = pobjCADAssembly.CADPart;

                }
            }
        }
    }

    private CADPart ConvertStructuredObjectToPart(StructuredObject pobjStructuredObject)
    {
        SPFComplexDocument objComplexDocument = new SPFComplexDocument(pobjStructuredObject.IObject);
        
        // The part id is the ProductID read through the complex document wrapper, and the part
        // name is the object's name.
        CADPart objCADPart = new CADPart(mobjLoginUser, objComplexDocument.ProductID, pobjStructuredObject.IObject.Name);
        objCADPart.ComplexDocument = objComplexDocument;

        if (pobjStructuredObject.Children.Count > 0)
        {
            foreach (StructuredObject objChild in pobjStructuredObject.Children)
            {
                // Only the first child with the IMMSCADFile interface supplies the local file
                // path. If no child has it, this method leaves Path unset.
                if (objChild.IObject.Interfaces.Contains("IMMSCADFile"))
                {
                    objCADPart.Path = ((ISPFFile)objChild.IObject.Interfaces["ISPFFile"]).SPFLocalFileName;
                    break;
                }
            }
        }

        mobjAllParts.Add(objCADPart);

        return objCADPart;
    }

    /// <summary>
    /// An object counts as an assembly when any direct child is of class SPFDesignDocVersion or
    /// SPFDesignDocMaster. An object with no children is not an assembly.
    /// </summary>
    private bool IsAssemblyPart(StructuredObject pobjStructuredObject) {
        if (pobjStructuredObject.Children.Count > 0) {
            foreach (StructuredObject objChild in pobjStructuredObject.Children) {
                if (objChild.IObject.ClassDefinitionUID == "SPFDesignDocVersion" ||
                    objChild.IObject.ClassDefinitionUID == "SPFDesignDocMaster") {
                    return true;
                }
            }
        }
        return false;
    }
}
