/*
 * Provides lazy iterators over an XmlNode's children, its following siblings and its ancestors,
 * filtered by a predicate or by node type, and builds nearest-ancestor lookups on the ancestor
 * walk. It also copies attributes between elements and formats short node descriptions for debug
 * output. The iterators run only as their results are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using OblaLio.Collections;

namespace OblaLio.Xml
{
	static class XmlDomHelper
	{
		/// <summary>
		/// A null node or a childless node yields nothing, and a null predicate lets every child
		/// through.
		/// </summary>
		public static IEnumerable<XmlNode> WalkChildNodes(XmlNode node, Predicate<XmlNode> pred)
		{
			if (node != null)
			{
				if (!node.HasChildNodes)
				{
					yield break;
				}

				foreach (XmlNode child in node.ChildNodes)
				{
					if (pred == null || pred(child))
					{
						yield return child;
					}
				}
			}
		}

		/// <summary>
		/// Passes every child, unfiltered, to Walk.Filter.
		/// </summary>
		public static IEnumerable<TNode> WalkChildNodes<TNode>(this XmlNode node) where TNode : XmlNode
		{
			return Walk.Filter<TNode>(WalkChildNodes(node, null));
		}

		/// <summary>
		/// Starts with the node itself and then follows NextSibling, so earlier siblings are never
		/// visited.
		/// </summary>
		public static IEnumerable<TNode> WalkNodeAndSiblings<TNode>(XmlNode node) where TNode : XmlNode
		{
			while (node != null)
			{
				TNode tnode;
				if ((tnode = node as TNode) != null)
				{
					yield return tnode;
				}
				node = node.NextSibling;
			}
		}


		public static IEnumerable<TNode> WalkParentNodes<TNode>(XmlNode node) where TNode : XmlNode
		{
			while (node != null)
			{
				// The parent is taken before the type test, so the starting node is never yielded,
				// and the walk ends after reaching a node whose ParentNode is null.
				node = node.ParentNode;
				TNode tnode;
				if ((tnode = node as TNode) != null)
				{
					yield return tnode;
				}
			}
		}

		/// <summary>
		/// Returns the nearest matching ancestor, or null when none matches.
		/// </summary>
		public static TNode FindParent<TNode>(XmlNode node) where TNode : XmlNode
		{
			foreach (var node1 in WalkParentNodes<TNode>(node))
			{
				return node1;
			}

			return null;
		}

		public static TNode FindParentOrSelf<TNode>(XmlNode node) where TNode : XmlNode
		{
			return (node as TNode) ?? FindParent<TNode>(node);
		}


		public static void CopyAttributes(XmlElement source, XmlElement target)
		{
			if (source == null || target == null)
			{
				return;
			}

			if (source.HasAttributes)
			{
				foreach (XmlAttribute attr in source.Attributes)
				{
					// SetAttribute changes the value of an attribute the target already has with
					// that name, so source values win.
					target.SetAttribute(attr.Name, attr.Value);
				}
			}
		}


		public static string GetNodeName(XmlNode node)
		{
			return string.Format("<{0}>", node == null ? "null" : node.Name);
		}

		public static string GetDebugName(XmlElement element)
		{
			if (element == null)
			{
				return "<NULL>";
			}

			// For example, <item id="3" kind="a"> gives "item: id=3, kind=a".
			string name = element.LocalName;
			if (element.HasAttributes)
			{
				string attr = string.Empty;
				foreach (XmlAttribute attribute in element.Attributes)
				{
					string attr2 = string.Format("{0}={1}", attribute.Name, attribute.Value);
					if (!string.IsNullOrEmpty(attr))
					{
						attr += ", ";
					}
					attr += attr2;
				}
				name += ": " + attr;
			}

			return name;
		}

		/// <summary>
		/// Calls to this method are dropped unless DEBUG is defined.
		/// </summary>
		[Conditional("DEBUG")]
		public static void PrintContents(XmlElement element)
		{
			string indent1 = GetDebugName(element);
			if (element == null || !element.HasChildNodes)
			{
				return;
			}

			bool comment = false;
			foreach (XmlNode child in element.ChildNodes)
			{
				if (child is XmlElement)
				{
					continue;
				}

				if (comment)
				{
					string indent2 = string.Format("node {0} type {1}", child.Name, child.NodeType);
				}
			}
		}

		[Conditional("DEBUG")]
		public static void PrintContents(XmlDocument doc)
		{
			if (doc == null)
			{
				return;
			}

			var element = doc.DocumentElement;
		}
	}
}
