using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// The assembly file a translation passes between the program and a translator: one Node
        /// element a DataArray (its names, files, parent, depth, placement, colour and flags) and
        /// one Group element a group written with it. Write writes it, GetXmlAssembly reads it back.
        /// </summary>
        public class TranslatorXml
        {
            private const string AssemblyElement = "Assembly";
            private const string NodeElement = "Node";
            private const string GroupElement = "Group";
            private const string ItemElement = "Item";

            /// <summary>
            /// Writes the nodes of an assembly to xmlFile. Placements are written with their
            /// translations multiplied by scale; with relativePaths the files are written relative
            /// to the folder of xmlFile. Colours and visibility are written when writeDisplay is
            /// set, the nodes' user attributes when writeAttributes is set, and the groups and the
            /// document properties when given.
            /// </summary>
            public bool Write(SuffixAndType entry, string xmlFile, IList<DataArray> data, string assemblyName,
                bool relativePaths, double scale, IList<Group> groups, bool writeDisplay, bool writeAttributes,
                IDictionary<string, string> properties)
            {
                var document = new XmlDocument();
                document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = document.CreateElement(AssemblyElement);
                document.AppendChild(root);
                root.SetAttribute("Name", assemblyName ?? string.Empty);
                if (entry != null)
                {
                    root.SetAttribute("Type", entry.Name ?? string.Empty);
                    root.SetAttribute("Class", entry.Class.ToString());
                }

                string folder = Path.GetDirectoryName(Path.GetFullPath(xmlFile));
                Func<string, string> pathOf = path => relativePaths ? MakeRelative(folder, path) : path;

                if (properties != null)
                {
                    foreach (KeyValuePair<string, string> property in properties)
                    {
                        XmlElement propertyElement = document.CreateElement("Property");
                        propertyElement.SetAttribute("Name", property.Key);
                        propertyElement.SetAttribute("Value", property.Value ?? string.Empty);
                        root.AppendChild(propertyElement);
                    }
                }

                for (int i = 0; i < data.Count; i++)
                {
                    DataArray node = data[i];
                    XmlElement nodeElement = document.CreateElement(NodeElement);
                    nodeElement.SetAttribute("Id", ToText(i));
                    nodeElement.SetAttribute("ParentId", ToText(node.ParentId));
                    nodeElement.SetAttribute("Depth", ToText(node.Depth));
                    SetText(nodeElement, "Name", node.Name);
                    SetText(nodeElement, "OriginalName", node.OriginalName);
                    SetText(nodeElement, "Identifier", node.Identifier);
                    SetText(nodeElement, "ConfigName", node.ConfigName);
                    SetText(nodeElement, "InstanceSuffix", node.InstanceSuffix);
                    SetText(nodeElement, "OriginalFile", pathOf(node.OriginalFile));
                    SetText(nodeElement, "TranslatedFile", pathOf(node.TranslatedFile));
                    SetText(nodeElement, "BodyFile", pathOf(node.BodyFile));
                    SetText(nodeElement, "RefLink", node.RefLink);
                    nodeElement.SetAttribute("LeafNode", ToText(node.LeafNode));
                    nodeElement.SetAttribute("Suppressed", ToText(node.Suppressed));
                    nodeElement.SetAttribute("Intermediate", ToText(node.Intermediate));
                    nodeElement.SetAttribute("Translated", ToText(node.Translated));
                    nodeElement.SetAttribute("IsMissing", ToText(node.IsMissing));
                    nodeElement.SetAttribute("Placement", PlacementText(node.Placement, scale));
                    if (writeDisplay)
                    {
                        nodeElement.SetAttribute("Visibility", ToText(node.Visibility));
                        if (!node.DiffuseColor.IsEmpty)
                        {
                            nodeElement.SetAttribute("DiffuseColor", ToText(node.DiffuseColor.ToArgb()));
                        }

                        if (node.UseOverrideColor)
                        {
                            nodeElement.SetAttribute("OverrideColor", ToText(node.OverrideColor.ToArgb()));
                        }
                    }

                    if (writeAttributes && node.UserDefinedAttributes != null)
                    {
                        foreach (UdaData attribute in node.UserDefinedAttributes)
                        {
                            XmlElement attributeElement = document.CreateElement("Attribute");
                            SetText(attributeElement, "Name", attribute.Name);
                            SetText(attributeElement, "Value", attribute.Value);
                            SetText(attributeElement, "ValueType", attribute.ValueType);
                            nodeElement.AppendChild(attributeElement);
                        }
                    }

                    root.AppendChild(nodeElement);
                }

                if (groups != null)
                {
                    foreach (Group group in groups)
                    {
                        XmlElement groupElement = document.CreateElement(GroupElement);
                        SetText(groupElement, "Name", group.Name);
                        SetText(groupElement, "Identifier", group.Identifier);
                        groupElement.SetAttribute("IsNamedSelection", ToText(group.IsNamedSelection));
                        groupElement.SetAttribute("IsSharedTopology", ToText(group.IsSharedTopology));
                        groupElement.SetAttribute("IsBeam", ToText(group.IsBeam));
                        groupElement.SetAttribute("IsBeamProfile", ToText(group.IsBeamProfile));
                        groupElement.SetAttribute("IsShell", ToText(group.IsShell));
                        foreach (GroupItem item in group.Items)
                        {
                            XmlElement itemElement = document.CreateElement(ItemElement);
                            SetText(itemElement, "Identifier", item.Identifier);
                            itemElement.SetAttribute("IsComponent", ToText(item.IsComponent));
                            groupElement.AppendChild(itemElement);
                        }

                        root.AppendChild(groupElement);
                    }
                }

                try
                {
                    document.Save(xmlFile);
                }
                catch (Exception e)
                {
                    System.Diagnostics.Trace.WriteLine("Assembly file not written: " + xmlFile + ": " + e.Message);
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Reads the nodes of an assembly file into data (after what it holds), with the
            /// placements' translations multiplied by scale; with relativePaths the files are
            /// taken relative to the folder of xmlFile. False when the file cannot be read.
            /// </summary>
            public bool GetXmlAssembly(IList<DataArray> data, string xmlFile, bool relativePaths, double scale)
            {
                XmlElement root = Load(xmlFile);
                if (root == null)
                {
                    return false;
                }

                string folder = Path.GetDirectoryName(Path.GetFullPath(xmlFile));
                Func<string, string> pathOf = path => relativePaths && !string.IsNullOrEmpty(path) && !Path.IsPathRooted(path)
                    ? Path.GetFullPath(Path.Combine(folder, path))
                    : path;

                int first = data.Count;
                foreach (XmlElement nodeElement in root.GetElementsByTagName(NodeElement).OfType<XmlElement>())
                {
                    var node = new DataArray();
                    int parentId = IntOf(nodeElement, "ParentId", -1);
                    node.ParentId = parentId < 0 ? parentId : parentId + first;
                    node.Depth = IntOf(nodeElement, "Depth", 0);
                    node.Name = TextOf(nodeElement, "Name");
                    node.OriginalName = TextOf(nodeElement, "OriginalName");
                    node.Identifier = TextOf(nodeElement, "Identifier");
                    node.ConfigName = TextOf(nodeElement, "ConfigName");
                    node.InstanceSuffix = TextOf(nodeElement, "InstanceSuffix");
                    node.OriginalFile = pathOf(TextOf(nodeElement, "OriginalFile"));
                    node.TranslatedFile = pathOf(TextOf(nodeElement, "TranslatedFile"));
                    node.BodyFile = pathOf(TextOf(nodeElement, "BodyFile"));
                    node.RefLink = TextOf(nodeElement, "RefLink");
                    node.LeafNode = BoolOf(nodeElement, "LeafNode", true);
                    node.Suppressed = BoolOf(nodeElement, "Suppressed", false);
                    node.Intermediate = BoolOf(nodeElement, "Intermediate", false);
                    node.Translated = BoolOf(nodeElement, "Translated", false);
                    node.IsMissing = BoolOf(nodeElement, "IsMissing", false);
                    node.Visibility = BoolOf(nodeElement, "Visibility", true);
                    node.Placement = PlacementOf(nodeElement.GetAttribute("Placement"), scale);
                    if (nodeElement.HasAttribute("DiffuseColor"))
                    {
                        node.DiffuseColor = Color.FromArgb(IntOf(nodeElement, "DiffuseColor", 0));
                    }

                    if (nodeElement.HasAttribute("OverrideColor"))
                    {
                        node.UseOverrideColor = true;
                        node.OverrideColor = Color.FromArgb(IntOf(nodeElement, "OverrideColor", 0));
                    }

                    foreach (XmlElement attributeElement in nodeElement.GetElementsByTagName("Attribute").OfType<XmlElement>())
                    {
                        node.UserDefinedAttributes.Add(new UdaData(TextOf(attributeElement, "Name"),
                            TextOf(attributeElement, "Value"), TextOf(attributeElement, "ValueType")));
                    }

                    data.Add(node);
                }

                return true;
            }

            /// <summary>
            /// The files the nodes of an assembly file refer to for their bodies: the node's name
            /// with its body file (else its translated file), for the nodes that have one.
            /// </summary>
            public IEnumerable<KeyValuePair<string, string>> GetReferencedFilesForTGFExport(string xmlFile)
            {
                var data = new List<DataArray>();
                var files = new List<KeyValuePair<string, string>>();
                if (!GetXmlAssembly(data, xmlFile, true, 1.0))
                {
                    return files;
                }

                foreach (DataArray node in data)
                {
                    string file = !string.IsNullOrEmpty(node.BodyFile) ? node.BodyFile : node.TranslatedFile;
                    if (!string.IsNullOrEmpty(file))
                    {
                        files.Add(new KeyValuePair<string, string>(node.Name, file));
                    }
                }

                return files;
            }

            /// <summary>
            /// Sets the parent of the node at index from the depths of a list in depth-first order:
            /// the nearest node before it that lies one level higher, or -1 for a node at the top.
            /// </summary>
            public static void SetParentId(IList<DataArray> data, int index)
            {
                DataArray node = data[index];
                node.ParentId = -1;
                for (int i = index - 1; i >= 0; i--)
                {
                    if (data[i].Depth < node.Depth)
                    {
                        node.ParentId = i;
                        break;
                    }
                }
            }

            private static XmlElement Load(string xmlFile)
            {
                if (string.IsNullOrEmpty(xmlFile) || !File.Exists(xmlFile))
                {
                    return null;
                }

                try
                {
                    var document = new XmlDocument();
                    document.Load(xmlFile);
                    XmlElement root = document.DocumentElement;
                    return root != null && root.Name == AssemblyElement ? root : null;
                }
                catch (XmlException e)
                {
                    System.Diagnostics.Trace.WriteLine("Assembly file not read: " + xmlFile + ": " + e.Message);
                    return null;
                }
            }

            private static string MakeRelative(string folder, string path)
            {
                if (string.IsNullOrEmpty(path) || !Path.IsPathRooted(path))
                {
                    return path;
                }

                string prefix = folder.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folder : folder + Path.DirectorySeparatorChar;
                return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? path.Substring(prefix.Length) : path;
            }

            private static void SetText(XmlElement element, string name, string value)
            {
                if (!string.IsNullOrEmpty(value))
                {
                    element.SetAttribute(name, value);
                }
            }

            private static string TextOf(XmlElement element, string name)
            {
                return element.HasAttribute(name) ? element.GetAttribute(name) : null;
            }

            private static int IntOf(XmlElement element, string name, int otherwise)
            {
                int value;
                return int.TryParse(element.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : otherwise;
            }

            private static bool BoolOf(XmlElement element, string name, bool otherwise)
            {
                bool value;
                return bool.TryParse(element.GetAttribute(name), out value) ? value : otherwise;
            }

            private static string ToText(int value)
            {
                return value.ToString(CultureInfo.InvariantCulture);
            }

            private static string ToText(bool value)
            {
                return value ? "true" : "false";
            }

            /// <summary>The placement's 16 numbers row by row, its translation (A03, A13, A23) times scale.</summary>
            private static string PlacementText(Matrix placement, double scale)
            {
                var numbers = new[]
                {
                    placement.A00, placement.A01, placement.A02, placement.A03 * scale,
                    placement.A10, placement.A11, placement.A12, placement.A13 * scale,
                    placement.A20, placement.A21, placement.A22, placement.A23 * scale,
                    placement.A30, placement.A31, placement.A32, placement.A33
                };
                return string.Join(" ", numbers.Select(n => n.ToString("R", CultureInfo.InvariantCulture)));
            }

            private static Matrix PlacementOf(string text, double scale)
            {
                if (string.IsNullOrEmpty(text))
                {
                    return Matrix.Identity;
                }

                double[] numbers = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                if (numbers.Length != 16)
                {
                    return Matrix.Identity;
                }

                numbers[3] *= scale;
                numbers[7] *= scale;
                numbers[11] *= scale;
                return Matrix.Create(numbers);
            }
        }
    }
}
