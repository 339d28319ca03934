/*
 * Searches a tree of RenvatecDataNode objects by element name, ID, attribute values, child names
 * and sibling values, and tests a single node's parent, children and siblings. The private find
 * methods walk the tree depth first from a start node, which is itself tested first. They add
 * matches to a list the caller passes in. Each public get method checks its arguments, runs one of
 * these collectors, and turns the list into null when nothing matched. Otherwise it returns either
 * the one match, throwing if several were found, or the whole list. The class holds no state
 * between calls, so calls may come in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataServerCommon;
using System.Runtime;
using RenvatecEventManager;
using DataServerDataContracts;
using DataServerResources.Properties;

namespace RenvatecDataImporter
{
	/// <summary>
	/// Has no fields; every method works only on the nodes and values passed to it.
	/// </summary>
	public class RenvatecDataNodeFinder
	{
		#region Object Finding
		/// <summary>
		/// Uses current-culture, case-insensitive comparison. string.Equals treats two nulls as
		/// equal and null against text as unequal, so a null search value matches only a null Name
		/// or Value.
		/// </summary>
		private bool areEqual(string paramOne, string paramTwo)
		{
			return string.Equals(paramOne, paramTwo, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Looks among the node's parent's children for one named siblingName whose Value equals
		/// siblingValue, ignoring case. For example, from Item with siblings Item and Type="x", a
		/// search for Type "X" returns true. A node without a parent has no siblings, so the result
		/// is false.
		/// </summary>
		private bool nodeHasSiblingValue(RenvatecDataNode node, string siblingName, string siblingValue)
		{
			if (node == null)
			{
				return false;
			}
			if (node.Parent == null)
			{
				return false;
			}
			foreach (RenvatecDataNode sibling in node.Parent.Children)
			{
				// Every child with the same name as the node is skipped, the node itself included.
				// So searching from a Type node for a sibling named Type is always false.
				if (!areEqual(sibling.Name,node.Name))
				{
					if (areEqual(sibling.Name, siblingName))
					{
						if (areEqual(sibling.Value, siblingValue))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
	
		/// <summary>
		/// Collects every node named name in the subtree under node, the start node included. It
		/// keeps those that have the requested sibling and returns the single survivor, or null if
		/// there is none.
		/// </summary>
		private RenvatecDataNode findDataNodeWithSiblingValue(string name, RenvatecDataNode node, string siblingName, string siblingValue)
		{

			List<RenvatecDataNode> nodesWithName = new List<RenvatecDataNode>();
			findAllDataNodes(name, node, nodesWithName); 
			List<RenvatecDataNode> nodesWithExpectedValue = new List<RenvatecDataNode>();
			bool valueFound;
			foreach ( RenvatecDataNode dataNode in nodesWithName)
			{
				valueFound = nodeHasSiblingValue(dataNode, siblingName, siblingValue);
				if (valueFound)
				{
					nodesWithExpectedValue.Add(dataNode);
				}
			}
			if (nodesWithExpectedValue.Count == 0)
			{
				return null;
			}
			// A single answer was asked for, so two or more matching nodes anywhere in the subtree
			// are an error rather than a first pick.
			if (nodesWithExpectedValue.Count > 1)
			{
				throw new Exception(LogStrings.DataServerMoreThanOneResultFound);
			}
			return nodesWithExpectedValue[0];
		}

		/// <summary>
		/// Same filter as findDataNodeWithSiblingValue, but it returns all survivors in depth-first
		/// order. When none match it returns null rather than an empty list.
		/// </summary>
		private List<RenvatecDataNode> findAllDataNodesWithSiblingValue(string name, RenvatecDataNode node, string siblingName, string siblingValue)
		{
			List<RenvatecDataNode> nodesWithName = new List<RenvatecDataNode>();
			findAllDataNodes(name, node, nodesWithName);
			List<RenvatecDataNode> nodesWithExpectedValue = new List<RenvatecDataNode>();
			bool valueFound;
			foreach (RenvatecDataNode dataNode in nodesWithName)
			{
				valueFound = nodeHasSiblingValue(dataNode, siblingName, siblingValue);
				if (valueFound)
				{
					nodesWithExpectedValue.Add(dataNode);
				}
			}
			if (nodesWithExpectedValue.Count == 0)
			{
				return null;
			}
			return nodesWithExpectedValue;
		}

		/// <summary>
		/// A named node qualifies only if every key/value pair is found among its siblings. Each
		/// pair may be met by a different sibling. An empty collection lets every named node
		/// through, which is why the public wrapper rejects it.
		/// </summary>
		private RenvatecDataNode findDataNodeWithAllSiblingValues(string name, RenvatecDataNode node, ICollection<KeyValuePair<string, string>>  siblingValues)
		{
			List<RenvatecDataNode> nodeByName = new List<RenvatecDataNode>();
			findAllDataNodes(name, node, nodeByName);
			List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
			bool valueFound;
			foreach (RenvatecDataNode dataNode in nodeByName)
			{
				valueFound = true;
				foreach (KeyValuePair<string, string> siblingValue in siblingValues)
				{
					// The first pair that is missing rules the node out, so the remaining pairs
					// are not checked.
					if (!nodeHasSiblingValue(dataNode, siblingValue.Key, siblingValue.Value))
					{
						valueFound = false;
						break;
					}
				}
				if (valueFound)
				{
					resultNodes.Add(dataNode);
				}
			}
			if (resultNodes.Count == 0)
			{
				return null;
			}
			if (resultNodes.Count > 1)
			{
				throw new Exception(LogStrings.DataServerMoreThanOneResultFound);
			}
			return resultNodes[0];
		}

		/// <summary>
		/// Collection form of findDataNodeWithAllSiblingValues: same all-pairs rule, with null in
		/// place of an empty list.
		/// </summary>
		private List<RenvatecDataNode> findAllDataNodesWithAllSiblingValues(string name, RenvatecDataNode node, ICollection<KeyValuePair<string, string>> siblingValues)
		{
			List<RenvatecDataNode> nodeByName = new List<RenvatecDataNode>();
			findAllDataNodes(name, node, nodeByName);
			List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
			bool valueFound;
			foreach (RenvatecDataNode dataNode in nodeByName)
			{
				valueFound = true;
				foreach (KeyValuePair<string, string> siblingValue in siblingValues)
				{
					if (!nodeHasSiblingValue(dataNode, siblingValue.Key, siblingValue.Value))
					{
						valueFound = false;
						break;
					}
				}
				if (valueFound)
				{
					resultNodes.Add(dataNode);
				}
			}
			if (resultNodes.Count == 0)
			{
				return null;
			}
			return resultNodes;
		}

		/// <summary>
		/// Pre-order recursion: the node is tested before its children, and children are visited in
		/// list order. The result order therefore follows document order. Matches accumulate in the
		/// shared nodes list across all recursive calls.
		/// </summary>
		private void findAllDataNodes(string name, RenvatecDataNode node, List<RenvatecDataNode> nodes)
		{
			// This compares upper-cased copies with ==, not areEqual. A null name or null
			// node.Name therefore throws here instead of comparing.
			if (node.Name.ToUpper() == name.ToUpper())
			{
				nodes.Add(node);
			}
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodes(name, dataNode, nodes);
				}
			}
		}

		/// <summary>
		/// Looks only at the direct children of node, not at node itself or at deeper descendants.
		/// </summary>
		private void findChildDataNodes(string name, RenvatecDataNode node, List<RenvatecDataNode> nodes)
		{
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					if (areEqual(dataNode.Name, name))
					{
						nodes.Add(dataNode);
					}
				}
			}
		}

		/// <summary>
		/// Direct children named name qualify if at least one of their attributes matches both the
		/// key and the value of attributeValue, ignoring case.
		/// </summary>
		private void findChildDataNodesWithAttributeValue(string name, RenvatecDataNode node, List<RenvatecDataNode> nodes, KeyValuePair<string, string> attributeValue)
		{
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					if (areEqual(dataNode.Name, name))
					{
						foreach (RenvatecDataAttribute attribute in dataNode.Attributes)
						{
							if (areEqual(attribute.Name, attributeValue.Key))
							{
								if (areEqual(attribute.Value, attributeValue.Value))
								{
									nodes.Add(dataNode);
									// Stops at the first matching attribute, so a child with
									// several matching attributes is added only once.
									break;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Pre-order walk of the whole subtree, start node included, adding every node whose ID
		/// equals id. The null test keeps nodes without an ID out.
		/// </summary>
		private void findAllDataNodesByID(int id, RenvatecDataNode node, List<RenvatecDataNode> nodes)
		{
			if (node.ID == id && node.ID != null)
			{
				nodes.Add(node);
			}
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesByID(id, dataNode, nodes);
				}
			}
		}


		/// <summary>
		/// Collects the parents, not the children: a node is added when at least one direct child
		/// has the given name. Leaf nodes can never be added.
		/// </summary>
		private void findAllDataNodesWithChildNode (RenvatecDataNode node, string name, List<RenvatecDataNode> nodes)
		{
			// We want to find data nodes that contain the given child element.
			if (node.Children.Count > 0)
			{
				// This is somewhat inefficient.  We are searching for the existance of the same child node multiple times
				// for each node.  It would probably be more efficient if we searched from the child to the parent rather
				// than the parent to the child.  But we'll leave it as it is at the moment since it is ok for our purposes.
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					if (areEqual(dataNode.Name, name))
					{
						// The break adds a parent once even if several of its children share the
						// name.
						nodes.Add(node);
						break;
					}
				}
				// The recursion runs whether or not this node matched, so nested parents that each
				// hold such a child are all collected.
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesWithChildNode(dataNode, name, nodes);
				}
			}
		}

		/// <summary>
		/// A node with children is added when, for each name in childNames, some direct child
		/// carries that name. The same child may satisfy repeated names. An empty childNames would
		/// add every non-leaf node, which is why the public wrappers reject an empty list.
		/// </summary>
		private void findAllDataNodesWithAllChildNodes(RenvatecDataNode node, List<string> childNames, List<RenvatecDataNode> nodes)
		{
			// We want to find data nodes that contain the given child element.
			if (node.Children.Count > 0)
			{
				// This is somewhat inefficient.  We are searching for the existance of the same child node multiple times
				// for each node.  It would probably be more efficient if we searched from the child to the parent rather
				// than the parent to the child.  But we'll leave it as it is at the moment since it is ok for our purposes.
				bool allChildElementsFound = true;
				bool matchFound;
				foreach (string name in childNames)
				{
					matchFound = false;
					foreach (RenvatecDataNode dataNode in node.Children)
					{
						if (areEqual(dataNode.Name, name))
						{
							matchFound = true;
							break;
						}
					}
					if (!matchFound)
					{
						allChildElementsFound = false;
						break;
					}
				}
				if (allChildElementsFound)
				{
					nodes.Add(node);
				}
			}
			// The descent is separate from the match test, so descendants are searched even when
			// this node failed the test.
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesWithAllChildNodes(dataNode, childNames, nodes);
				}
			}
		}

		/// <summary>
		/// Adds each node in the subtree that has an attribute matching both name and value,
		/// ignoring case, then descends into its children. A node is added at most once because of
		/// the break.
		/// </summary>
		private void findAllDataNodesWithAttributeValue(string name, string value, RenvatecDataNode node, List<RenvatecDataNode> nodes)
		{
			if (node.Attributes.Count > 0)
			{
				foreach (RenvatecDataAttribute attribute in node.Attributes)
				{
					if (areEqual(attribute.Name,name))
					{
						if (areEqual(attribute.Value,value))
						{
							nodes.Add(node);
							break;
						}
					}
				}
			}
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesWithAttributeValue(name, value, dataNode, nodes);
				}
			}
		}

		/// <summary>
		/// A node needs at least one attribute, and each requested pair must be matched by one of
		/// its attributes. For example, pairs (a,1) and (b,2) match a node with attributes a=1, b=2
		/// and c=3, but not one with only a=1.
		/// </summary>
		private void findAllDataNodesWithAllAttributeValues(RenvatecDataNode node, List<KeyValuePair<string, string>> attributeValues, List<RenvatecDataNode> nodes)
		{
			if (node.Attributes.Count > 0)
			{
				// Test to see if all values are present in the node.
				bool allValuesPresentInCurrentNode = true;
				bool matchFound;
				foreach (KeyValuePair<string, string> attributeValue in attributeValues)
				{
					matchFound = false;
					foreach (RenvatecDataAttribute attribute in node.Attributes)
					{
						if (areEqual(attribute.Name,attributeValue.Key))
						{
							if (areEqual(attribute.Value,attributeValue.Value))
							{
								matchFound = true;
								break;
							}
						}
					}
					if (!matchFound)
					{
						// Requested attribute value not found in current node.
						allValuesPresentInCurrentNode = false;
						break;
					}
				}
				// We add the node if all of the values are present in the node.
				if (allValuesPresentInCurrentNode)
				{
					nodes.Add(node);
				}
			}
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesWithAllAttributeValues(dataNode, attributeValues, nodes);
				}
			}
		}

		/// <summary>
		/// Like the attribute-value search, but only names are checked, so the attribute values are
		/// ignored. A node without attributes is never added, even when attributeNames is empty.
		/// </summary>
		private void findAllDataNodesWithAllAttributeNames(RenvatecDataNode node, List<string> attributeNames, List<RenvatecDataNode> nodes)
		{
			if (node.Attributes.Count > 0)
			{
				// Test to see if all values are present in the node.
				bool allValuesPresentInCurrentNode = true;
				bool matchFound;
				foreach (string attributeName in attributeNames)
				{
					matchFound = false;
					foreach (RenvatecDataAttribute attribute in node.Attributes)
					{
						if (areEqual(attribute.Name, attributeName))
						{
							matchFound = true;
							break;
						}
					}
					if (!matchFound)
					{
						// Requested attribute name not found in current node.
						allValuesPresentInCurrentNode = false;
						break;
					}
				}
				// We add the node if all of the values are present in the node.
				if (allValuesPresentInCurrentNode)
				{
					nodes.Add(node);
				}
			}
			if (node.Children.Count > 0)
			{
				foreach (RenvatecDataNode dataNode in node.Children)
				{
					findAllDataNodesWithAllAttributeNames(dataNode, attributeNames, nodes);
				}
			}
		}
		#endregion object finding

		#region Node Identification
		#region Hierarchy Identification
		/// <summary>
		/// Tests only the direct children of node, unlike the recursive find methods. A null or
		/// blank targetName gives false.
		/// </summary>
		public bool nodeHasChildElement(RenvatecDataNode node, string targetName, string targetValue)
		{
			if (node == null)
			{
				return false;
			}
			if (node.Children == null)
			{
				return false;
			}
			if (node.Children.Count == 0)
			{
				return false;
			}
			if (string.IsNullOrEmpty(targetName) || string.IsNullOrWhiteSpace(targetName))
			{
				return false;
			}

			List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
			foreach (RenvatecDataNode dataNode in node.Children)
			{
				// Plain == makes this match case-sensitive and ordinal, unlike the areEqual-based
				// searches. A null targetValue matches only a child whose Value is null.
				if (dataNode.Name == targetName && dataNode.Value == targetValue)
				{
					resultNodes.Add(dataNode);
				}
			}

			if (resultNodes.Count == 0)
			{
				return false;
			}
			else if (resultNodes.Count == 1)
			{
				return true;
			}
			else if (resultNodes.Count > 1)
			{
				// More than one child with the same name and value counts as an error, not as a
				// match.
				throw new Exception(string.Format("More than one node found with name {0} and value: {1}", targetName, targetValue));
			}
			return false;
		}

		/// <summary>
		/// True when exactly one direct child carries an attribute equal to targetName and
		/// targetValue, checked through nodeHasAttribute and therefore case-sensitive. Two or more
		/// such children cause a throw.
		/// </summary>
		public bool nodeHasChildAttribute(RenvatecDataNode node, string targetName, string targetValue)
		{
			if (node == null)
			{
				return false;
			}
			if (node.Children == null)
			{
				return false;
			}
			if (node.Children.Count == 0)
			{
				return false;
			}
			if (string.IsNullOrEmpty(targetName) || string.IsNullOrWhiteSpace(targetName))
			{
				return false;
			}

			List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
			foreach (RenvatecDataNode dataNode in node.Children)
			{
				if (nodeHasAttribute(dataNode, targetName, targetValue))
				{
					resultNodes.Add(dataNode);
				}
			}

			if (resultNodes.Count == 0)
			{
				return false;
			}
			else if (resultNodes.Count == 1)
			{
				return true;
			}
			else if (resultNodes.Count > 1)
			{
				throw new Exception(string.Format("More than one node found with attribute name {0} and value: {1}", targetName, targetValue));
			}
			return false;
		}

		/// <summary>
		/// Checks only this node's own attributes, and returns true at the first attribute whose
		/// Name and Value both equal the targets exactly.
		/// </summary>
		public bool nodeHasAttribute(RenvatecDataNode node, string targetName, string targetValue)
		{
			if (node == null)
			{
				return false;
			}
			if (node.Attributes == null)
			{
				return false;
			}
			if (node.Attributes.Count == 0)
			{
				return false;
			}
			if (string.IsNullOrEmpty(targetName) || string.IsNullOrWhiteSpace(targetName))
			{
				return false;
			}

			foreach ( RenvatecDataAttribute attribute in node.Attributes)
			{
				if (attribute.Name == targetName && attribute.Value == targetValue)
				{
					return true;
				}
			}
			
			return false;
		}
		#endregion hierarchy identification
		#region horizontal identification
		/// <summary>
		/// Walks the parent's children, skipping any child named sourceName, and looks for one
		/// named targetName whose Value is targetValue, ignoring case. It does not skip by node's
		/// own name, so sourceName must be supplied for the node to exclude itself.
		/// </summary>
		public bool nodeHasSiblingElement(RenvatecDataNode node, string sourceName, string targetName, string targetValue)
		{
			// Get the parent node, then look through all of its children for the target node.
			RenvatecDataNode parentNode = node.Parent;
			if (parentNode == null)
			{
				return false;
			}
			if (parentNode.Children == null)
			{
				return false;
			}
			// A single child can only be node itself, so there is no sibling to find.
			if (parentNode.Children.Count == 1)
			{
				return false;
			}
			foreach (RenvatecDataNode siblingNode in parentNode.Children)
			{
				// All three tests use areEqual, so a null targetValue matches a sibling whose
				// Value is null.
				if (!areEqual(siblingNode.Name, sourceName) && areEqual(siblingNode.Name, targetName) && areEqual(siblingNode.Value,targetValue))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same sibling walk as nodeHasSiblingElement, but it looks at the siblings' attributes.
		/// Any non-skipped sibling holding the name/value pair, ignoring case, is enough.
		/// </summary>
		public bool nodeHasSiblingAttribute(RenvatecDataNode node, string sourceName, string targetName, string targetValue)
		{
			RenvatecDataNode parentNode = node.Parent;
			if (parentNode == null)
			{
				return false;
			}
			if (parentNode.Children == null)
			{
				return false;
			}
			if (parentNode.Children.Count == 1)
			{
				return false;
			}
			foreach (RenvatecDataNode siblingNode in parentNode.Children)
			{
				if (!areEqual(siblingNode.Name, sourceName))
				{
					// A sibling without attributes cannot match, so it is passed over.
					if (siblingNode.Attributes.Count == 0)
					{
						continue;
					}
					foreach (RenvatecDataAttribute attribute in siblingNode.Attributes)
					{
						if (areEqual(attribute.Name, targetName) && areEqual(attribute.Value, targetValue))
						{
							return true;
						}
					}
				}
			}
			return false;
		}
		#endregion horizontal identification
		#region vertical identification
		/// <summary>
		/// Looks one level up only. Grandparents and higher ancestors are not checked.
		/// </summary>
		public bool nodeHasParentElement(RenvatecDataNode node, string targetName, string targetValue)
		{
			RenvatecDataNode parentNode = node.Parent;
			if (parentNode == null)
			{
				return false;
			}
			if (string.IsNullOrEmpty(targetName) || string.IsNullOrWhiteSpace(targetName))
			{
				return false;
			}
			return areEqual(parentNode.Name, targetName) && areEqual(parentNode.Value, targetValue);
		}

		/// <summary>
		/// Delegates to nodeHasAttribute on the parent, so this comparison is exact and
		/// case-sensitive, unlike nodeHasParentElement.
		/// </summary>
		public bool nodeHasParentAttribute(RenvatecDataNode node, string targetName, string targetValue)
		{
			RenvatecDataNode parentNode = node.Parent;
			if (parentNode == null)
			{
				return false;
			}
			return nodeHasAttribute(parentNode, targetName, targetValue);
		}
		#endregion vertical identification
		#endregion node identification
		
		#region Value Retrieval
		/// <summary>
		/// Searches the whole subtree, start node included, and returns the Value of the one node
		/// named name. There are no argument checks and no exception wrapping, so a null name or
		/// node ends in an exception from the search itself.
		/// </summary>
		public string getDataNodeValue(string name, RenvatecDataNode node)
		{
			List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
			findAllDataNodes(name, node, resultNodes);
			if (resultNodes.Count == 0)
			{
				return null;
			}
			else if (resultNodes.Count > 1)
			{
				throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
			}
			return resultNodes[0].Value;
		}

		/// <summary>
		/// Reads only this node's attributes, not its descendants'. When several attributes share a
		/// name ignoring case, the first in the list wins; null means no such attribute.
		/// </summary>
		public string getDataAttributeValue(string name, RenvatecDataNode node)
		{
			foreach (RenvatecDataAttribute attribute in node.Attributes)
			{
				if (areEqual(attribute.Name, name))
				{
					return attribute.Value;
				}
			}
			return null;
		}
		#endregion value retrieval
		
		#region Node Retrieval
		/// <summary>
		/// Every public get method follows this pattern. A null parentNode returns null. A null or
		/// blank name throws. Zero matches return null rather than an empty list. Any exception
		/// raised inside is rethrown with a context prefix.
		/// </summary>
		public List<RenvatecDataNode> getAllChildDataNodes(string nodeName, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findChildDataNodes(nodeName, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				// A new plain Exception carries the prefix, a space and the original message. The
				// original exception is not attached as an inner exception, so callers get a fresh
				// Exception of base type Exception with the prefixed message in place of the
				// original exception.
				throw new Exception(LogStrings.DataServerErrorFindingChildNode + " " + e.Message);
			}
		}

		/// <summary>
		/// Direct children only: returns the one child named nodeName, null for none, and throws
		/// for two or more.
		/// </summary>
		public RenvatecDataNode getChildDataNode(string nodeName, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findChildDataNodes(nodeName, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingChildNode + " " + e.Message);
			}
		}

		/// <summary>
		/// Direct child named nodeName that also has the given attribute key and value, ignoring
		/// case. Several such children cause a throw.
		/// </summary>
		public RenvatecDataNode getChildDataNodeWithAttributeValue(string nodeName, RenvatecDataNode parentNode, KeyValuePair<string, string> attributeValue)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findChildDataNodesWithAttributeValue(nodeName, parentNode, resultNodes, attributeValue);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingChildNode + " " + e.Message);
			}
		}

		/// <summary>
		/// Searches the entire subtree, parentNode itself included. If parentNode already has that
		/// name, it is a match and counts toward the duplicate check.
		/// </summary>
		public RenvatecDataNode getDataNode(string nodeName, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodes(nodeName, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingFirstDataElement + " " + e.Message);
			}
		}

		/// <summary>
		/// Sorts the list in place by ascending ID and returns the same list object. For IDs 3,1,2:
		/// i=1 swaps 3 and 1, giving 1,3,2. Then i=2 swaps 3 and 2, giving 1,2,3. Both loops cover
		/// the full range, so the work grows with the square of the count.
		/// </summary>
		public List<RenvatecDataNode> sort(List<RenvatecDataNode> nodes)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				for (int x = 0; x < nodes.Count; x++)
				{
					// Any comparison involving a null ID is false, so a node without an ID is
					// never moved by a swap.
					if (nodes[x].ID > nodes[i].ID && nodes[x].ID != null && nodes[i].ID != null)
					{
						RenvatecDataNode volatileNode = nodes[x] ;
						nodes[x] = nodes[i] ;
						nodes[i] = volatileNode;
					}
				}
			}
			return nodes;
		}

		/// <summary>
		/// Returns every node named nodeName in the subtree, in pre-order, including parentNode
		/// itself when it matches.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodes(string nodeName, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodes(nodeName, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingAllDataElements + " " + e.Message);
			}
		}

		/// <summary>
		/// Returns the one node in the subtree that has a direct child named childNodeName. This is
		/// the parent, not the child. Two such parents anywhere below parentNode cause a throw.
		/// </summary>
		public RenvatecDataNode getDataNodeWithChildNode(RenvatecDataNode parentNode, string childNodeName)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (childNodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (childNodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithChildNode(parentNode, childNodeName, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingDataNodeWithChildNodeName + " " + e.Message);
			}
		}

		/// <summary>
		/// List form of getDataNodeWithChildNode: every node that has a direct child with that
		/// name, or null.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithChildNode(RenvatecDataNode parentNode, string childNodeName)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (childNodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (childNodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithChildNode(parentNode, childNodeName, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingAllDataNodesWithChildNodeName + " " + e.Message);
			}
		}

		/// <summary>
		/// The single node in the subtree whose children cover all the names in childNodeNames. The
		/// list must be non-null and non-empty.
		/// </summary>
		public RenvatecDataNode getDataNodeWithAllChildNodes(RenvatecDataNode parentNode, List<string> childNodeNames)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (childNodeNames == null)
				{
					throw new Exception(LogStrings.DataServerInvalidListOfChildNodeNames);
				}
				if (childNodeNames.Count == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidListOfChildNodeNames);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAllChildNodes(parentNode, childNodeNames, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingNodeWithAllChildNodeNames + " " + e.Message);
			}
		}

		/// <summary>
		/// Every node in the subtree whose children cover all the names in childNodeNames, or null
		/// when there are none.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithAllChildNodes(RenvatecDataNode parentNode, List<string> childNodeNames)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (childNodeNames == null)
				{
					throw new Exception(LogStrings.DataServerInvalidListOfChildNodeNames);
				}
				if (childNodeNames.Count == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidListOfChildNodeNames);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAllChildNodes(parentNode, childNodeNames, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingAllNodesWithAllChildNodeNames + " " + e.Message);
			}
		}

		/// <summary>
		/// siblingName must be non-blank, but siblingValue is not checked. A null siblingValue
		/// therefore matches siblings whose Value is null.
		/// </summary>
		public RenvatecDataNode getDataNodeWithSiblingValue(string nodeName, RenvatecDataNode parentNode, string siblingName, string siblingValue)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (siblingName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidSiblingName);
				}
				if (siblingName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidSiblingName);
				}
				// findDataNodeWithSiblingValue returns null for no match and throws for several.
				// That throw is caught below and rethrown with the prefix.
				return findDataNodeWithSiblingValue(nodeName, parentNode, siblingName, siblingValue);
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingNodeWithSiblingValue + " " + e.Message);
			}
		}

		/// <summary>
		/// Same checks as getDataNodeWithSiblingValue, returning every qualifying node or null.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithSiblingValue(string nodeName, RenvatecDataNode parentNode, string siblingName, string siblingValue)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (siblingName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidSiblingName);
				}
				if (siblingName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidSiblingName);
				}
				return findAllDataNodesWithSiblingValue(nodeName, parentNode, siblingName, siblingValue);
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingNodesWithSiblingValue + " " + e.Message);
			}
		}

		/// <summary>
		/// At least one sibling pair is required, because an empty set would let every node named
		/// nodeName match.
		/// </summary>
		public RenvatecDataNode getDataNodeWithAllSiblingValues(string nodeName, RenvatecDataNode parentNode, ICollection<KeyValuePair<string, string>>  siblingValues)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (siblingValues == null)
				{
					throw new Exception(LogStrings.DataServerNoSiblingValuesSpecified);
				}
				if (siblingValues.Count == 0)
				{
					throw new Exception(LogStrings.DataServerNoSiblingValuesSpecified);
				}
				return findDataNodeWithAllSiblingValues(nodeName, parentNode, siblingValues);
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingNodeWithAllSiblingValues + " " + e.Message);
			}
		}

		/// <summary>
		/// List form of getDataNodeWithAllSiblingValues, with the same argument rules.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithAllSiblingValues(string nodeName, RenvatecDataNode parentNode, ICollection<KeyValuePair<string, string>>  siblingValues)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (nodeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (nodeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidNodeName);
				}
				if (siblingValues == null)
				{
					throw new Exception(LogStrings.DataServerNoSiblingValuesSpecified);
				}
				if (siblingValues.Count == 0)
				{
					throw new Exception(LogStrings.DataServerNoSiblingValuesSpecified);
				}
				return findAllDataNodesWithAllSiblingValues(nodeName, parentNode, siblingValues);
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingNodesWithSiblingValues + " " + e.Message);
			}
		}

		/// <summary>
		/// Finds the one node in the subtree, parentNode included, with an attribute matching
		/// attributeName and attributeValue, ignoring case.
		/// </summary>
		public RenvatecDataNode getDataNodeWithAttributeValue(string attributeName, string attributeValue, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (attributeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeName);
				}
				if (attributeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeName);
				}
				// A null or blank attributeValue is rejected. An attribute whose value is empty or
				// whitespace therefore cannot be searched for here.
				if (attributeValue == null)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeValue);
				}
				if (attributeValue.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeValue);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAttributeValue(attributeName, attributeValue, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMoreThanOneResultFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingAllDataElements + " " + e.Message);
			}
		}

		/// <summary>
		/// Returns all nodes in the subtree carrying the attribute pair, in pre-order, or null when
		/// none do.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithAttributeValue(string attributeName, string attributeValue, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (attributeName == null)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeName);
				}
				if (attributeName.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeName);
				}
				if (attributeValue == null)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeValue);
				}
				if (attributeValue.Trim().Length == 0)
				{
					throw new Exception(LogStrings.DataServerInvalidAttributeValue);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAttributeValue(attributeName, attributeValue, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorFindingAllDataElements + " " + e.Message);
			}
		}

		/// <summary>
		/// The single node whose attributes include every requested pair. The list must be
		/// non-empty, or every node with attributes would qualify.
		/// </summary>
		public RenvatecDataNode getDataNodeWithAllAttributeValues(RenvatecDataNode parentNode, List<KeyValuePair<string, string>> attributeValues)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (attributeValues == null)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				if (attributeValues.Count == 0)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAllAttributeValues(parentNode, attributeValues, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMoreThanOneResultFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorGettingNodeWithAllAttributeValues + " " + e.Message);
			}
		}

		/// <summary>
		/// Every node in the subtree whose attributes include all the requested pairs, or null.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithAllAttributeValues(RenvatecDataNode parentNode, List<KeyValuePair<string, string>> attributeValues)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (attributeValues == null)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				if (attributeValues.Count == 0)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAllAttributeValues(parentNode, attributeValues, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorGettingAllNodesWithAllAttributeValues + " " + e.Message);
			}
		}

		/// <summary>
		/// Every node in the subtree that has an attribute for each listed name, whatever the
		/// values.
		/// </summary>
		public List<RenvatecDataNode> getAllDataNodesWithAllAttributeNames(RenvatecDataNode parentNode, List<string> attributeNames)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				if (attributeNames == null)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				if (attributeNames.Count == 0)
				{
					throw new Exception(LogStrings.DataServerNoAttributesSpecified);
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesWithAllAttributeNames(parentNode, attributeNames, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				return resultNodes;
			}
			catch (Exception e)
			{
				throw new Exception(LogStrings.DataServerErrorGettingAllNodesWithAllAttributeNames + " " + e.Message);
			}
		}

		/// <summary>
		/// There is no argument check on id. The whole subtree is searched, and only nodes with a
		/// non-null ID equal to it match. Duplicate IDs cause a throw.
		/// </summary>
		public RenvatecDataNode getDataNodeByID(int id, RenvatecDataNode parentNode)
		{
			try
			{
				if (parentNode == null)
				{
					return null;
				}
				List<RenvatecDataNode> resultNodes = new List<RenvatecDataNode>();
				findAllDataNodesByID(id, parentNode, resultNodes);
				if (resultNodes.Count == 0)
				{
					return null;
				}
				else if (resultNodes.Count > 1)
				{
					throw new Exception(LogStrings.DataServerMultipleDataNodesFound);
				}
				return resultNodes[0];
			}
			catch (Exception e)
			{
				// Unlike the other wrappers, this message also includes the searched id between
				// the prefix and the original message.
				throw new Exception($"{LogStrings.DataServerErrorFindingDataByID}: {id}, {e.Message}");
			}
		}
		#endregion
	}
}
