using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using SPF;
using SPF.Client;
using SPF.Client.Schema.Model;
using SPF.Client.Schema.Interface;

/// <summary>
/// Builds a CADAssembly tree from an AssemblyTree XML file. Every part created is also collected in
/// a flat list, so a part that occurs more than once in the tree can be found.
/// </summary>
public class CADAssemblyTree
{
    private CADAssembly mobjCADAssembly;
    private List<CADPart> mobjAllParts;
    private RENVATECLoginUser _renvatecLoginUser = null;
    private string mstrXMLFile = string.Empty;

    public CADAssemblyTree(RENVATECLoginUser pobjLoginUser, string pstrXMLFile)
    {
        _renvatecLoginUser = pobjLoginUser;
        mstrXMLFile = pstrXMLFile;
    }

    public CADAssembly CADAssembly
    {
        get { return mobjCADAssembly; }
    }

    /* this sample of the tree xml which should be converted into a cad tad tree 
     * <AssemblyTree>
    <Name>G1000_Bevel_200-Assy_01</Name>

    <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\G1000_Bevel_200-Assy_01.SLDASM</Path>

    <SubComponents>

      <Name>G1000_Bevel_Bevel Substructure</Name>

      <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\G1000_Bevel_Bevel Substructure.SLDPRT</Path>

    </SubComponents>

    <SubAssemblies>

      <Name>040-04101-20H22-Arm And Handle-Assy_01</Name>

      <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\040-04101-20H22-Arm And Handle-Assy_01.sldasm</Path>

      <SubComponents>

        <Name>DHP X1 Substructure B</Name>

        <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\DHP X1 Substructure B.SLDPRT</Path>

      </SubComponents>

      <SubComponents>

        <Name>Arm</Name>

        <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\Arm.SLDPRT</Path>

      </SubComponents>

      <SubComponents>

        <Name>Handle</Name>

        <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\Handle.SLDPRT</Path>

      </SubComponents>

      <SubComponents>

        <Name>ConnectorPin</Name>

        <Path>D:\Work 2009\SPF ME Model Manager 5.5 OCT\5.5 Oct Testing Files\RENVATEC TestFiles Oct-23-2009\ConnectorPin.SLDPRT</Path>
      </SubComponents>
    </SubAssemblies>
    </AssemblyTree>
     */
    public void LoadAssemblyTree()
    {
        // Load throws if the file is missing or is not well-formed XML.
        XmlDocument objXMLDocument = new XmlDocument();
        objXMLDocument.Load(mstrXMLFile);

        //this is for referece to check if a part occurs in tree more than once
        mobjAllParts = new List<CADPart>();

        // Matches the first AssemblyTree element at any depth. If there is none, CADAssembly stays
        // null and no AllParts list is attached.
        XmlNode nodeAssemblyTree = objXMLDocument.SelectSingleNode(".//AssemblyTree");
        if (nodeAssemblyTree != null)
        {
            mobjCADAssembly = LoadAssembly(nodeAssemblyTree);
            // Only the root part is flagged as the top line. Parts reached through recursion keep
            // the default.
            mobjCADAssembly.CADPart.IsTopLine = true;
            mobjCADAssembly.AllParts = mobjAllParts;
        }
    }

    /// <summary>
    /// Recursive. The assembly's own part is read from its first two child elements, and each
    /// SubAssemblies child becomes a nested CADAssembly.
    /// </summary>
    private CADAssembly LoadAssembly(XmlNode pnodAssemblyTree)
    {
        CADAssembly objCADAssembly = new CADAssembly();

        objCADAssembly.CADPart = LoadPart(pnodAssemblyTree);
        objCADAssembly.CADPart.Assembly = objCADAssembly;

        //components
        objCADAssembly.SubComponents = LoadSubComponents(objCADAssembly.CADPart, pnodAssemblyTree);

        //sub assemblies

        int nodeCount = 0;
        // nodeCount is a shared scan index. A match sets it to the match's own index, so the
        // increment below moves past it. For example, with SubAssemblies at children 3 and 4,
        // calls return 3, then 4, then null once the scan starts at 5.
        XmlNode nodeSubAssembly = GetNextSubAssembliesNode(pnodAssemblyTree, ref nodeCount);
        while (nodeSubAssembly != null)
        {
            CADAssembly objSubAssembly = LoadAssembly(nodeSubAssembly);
            objSubAssembly.CADPart.Parent = objCADAssembly.CADPart;

            if (objCADAssembly.SubAssemblies == null)
            {
                objCADAssembly.SubAssemblies = new List<CADAssembly>();
            }
            objCADAssembly.SubAssemblies.Add(objSubAssembly);

            nodeCount++;

            nodeSubAssembly = GetNextSubAssembliesNode(pnodAssemblyTree, ref nodeCount);
        }

        return objCADAssembly;
    }


    private CADPart LoadPart(XmlNode pnodeAssembly)
    {
        return LoadPart(pnodeAssembly, 0);
    }

    private CADPart LoadPart(XmlNode pnodeAssembly, int pintIndex)
    {
        CADPart objCADPart = null;
        // Name and Path are taken by position: Name at the index and Path at index + 1. A Name
        // with no following sibling yields null. XmlDocument drops whitespace-only nodes by
        // default, so blank lines in the file do not shift these indices.
        if (pintIndex + 1 < pnodeAssembly.ChildNodes.Count)
        {
            XmlNode nodeTemp = pnodeAssembly.ChildNodes.Item(pintIndex);
            if (nodeTemp.Name == "Name")
            {
                objCADPart = new CADPart(_renvatecLoginUser, Guid.NewGuid().ToString(), nodeTemp.InnerText);

                // If the second element is not Path, the part keeps no path but is still
                // registered.
                nodeTemp = pnodeAssembly.ChildNodes.Item(pintIndex + 1);
                if (nodeTemp.Name == "Path")
                {
                    objCADPart.Path = ResolvePath(nodeTemp.InnerText);
                }

                //store part to refer it in the whole tree
                mobjAllParts.Add(objCADPart);
            }
        }
        return objCADPart;
    }

    /// <summary>
    /// Reads Name/Path pairs from every SubComponents child. Returns null, not an empty
    /// list, when there are none.
    /// </summary>
    private List<CADPart> LoadSubComponents(CADPart pobjParent, XmlNode pnodeAssembly)
    {
        List<CADPart> objSubComponents = null;

        XmlNode nodeSubComponents = null;
        foreach (XmlNode nodeChild in pnodeAssembly.ChildNodes)
        {
            if (nodeChild.Name != "SubComponents")
            {
                continue;
            }
            nodeSubComponents = nodeChild;

            int i = 0;
            while (i < nodeSubComponents.ChildNodes.Count)
            {
                CADPart objCADPart = LoadPart(nodeSubComponents, i);

                objCADPart.Parent = pobjParent;
                if (objSubComponents == null)
                {
                    objSubComponents = new List<CADPart>();
                }
                objSubComponents.Add(objCADPart);
                // Advances by one Name/Path pair. With four children, parts are read at indices 0
                // and 2.
                i = i + 2;
            }
        }

        return objSubComponents;
    }

    /// <summary>
    /// Searches from pintStartIndex inclusive. Returns null, leaving the index unchanged, when no
    /// later SubAssemblies child exists.
    /// </summary>
    private XmlNode GetNextSubAssembliesNode(XmlNode pnodAssemblyTree, ref int pintStartIndex)
    {
        XmlNode nodeSubAssembly = null;

        if (pintStartIndex < pnodAssemblyTree.ChildNodes.Count)
        {
            for (int i = pintStartIndex; i <= pnodAssemblyTree.ChildNodes.Count - 1; i++)
            {
                if (pnodAssemblyTree.ChildNodes[i].Name == "SubAssemblies")
                {
                    nodeSubAssembly = pnodAssemblyTree.ChildNodes[i];
                    pintStartIndex = i;
                    break;
                }
            }
        }

        return nodeSubAssembly;
    }

    /// <summary>
    /// If the stored path does not exist, looks for the same file name next to the XML file. For
    /// example, D:\a\Arm.SLDPRT with the XML in C:\x becomes C:\x\Arm.SLDPRT. If neither path
    /// exists, the original is returned.
    /// </summary>
    private string ResolvePath(string pstrPathToResolve)
    {
        string strResolvedPath = pstrPathToResolve;

        if (!File.Exists(pstrPathToResolve))
        {
            // Use the path of the xml file to resolve
            string strXMLFileDir = Path.GetDirectoryName(mstrXMLFile);
            string strFileName = Path.GetFileName(pstrPathToResolve);

            string strTryPath = Path.Combine(strXMLFileDir, strFileName);
            // Test if the file exist
            if (File.Exists(strTryPath))
            {
                strResolvedPath = strTryPath;
            }
        }

        return strResolvedPath;
    }
}
