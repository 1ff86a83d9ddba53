/*
 * Holds one material's name and five optional electrical properties, and moves lists of them
 * between XML and an Edb layout. WriteXml turns each entry into a Material element whose set
 * properties each become a property element wrapping a Double, and ReadXml walks the same shape
 * back, using ReadMaterialProperty to pull each Double. GetFromLayout fills entries from the
 * material definitions in the layout's database. A null property means "not set": it is skipped on
 * writing and stays null when absent on reading, so a write followed by a read keeps the same set
 * of properties.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Melmedex.Prireza.Edb.Cell;
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    public class MaterialSetupInfo
    {
        public string Name { get; set; }
        /// <summary>
        /// Each property stays null unless a value is read or copied in; WriteXml uses null to
        /// decide whether to emit the element.
        /// </summary>
        public Value Permeability { get; set; }
        public Value Conductivity { get; set; }
        public Value Permittivity { get; set; }
        public Value DielLossTangent { get; set; }
        public Value MagLossTangent { get; set; }

        /// <summary>
        /// Returns a detached Materials element that the caller must append (SetupInfo puts it
        /// inside Stackup). Entries are written in enumeration order, and every entry gets a
        /// Material element with its Name attribute even when no property is set.
        /// </summary>
        public static XmlElement WriteXml(XmlDocument doc, IEnumerable<MaterialSetupInfo> mats)
        {
            var xmlRoot = doc.CreateElement("Materials");
            foreach (MaterialSetupInfo i in mats)
            {
                XmlElement matEl = doc.CreateElement("Material");
                matEl.SetAttribute("Name", i.Name);

                if (i.Permeability != null)
                {
                    XmlElement prop = doc.CreateElement("Permeability");
                    XmlElement dbl = doc.CreateElement("Double");
                    // Assigning InnerXml parses the text as markup, so the Value's string form
                    // becomes the Double element's content.
                    dbl.InnerXml = i.Permeability.ToString();
                    prop.AppendChild(dbl);
                    matEl.AppendChild(prop);
                }

                if (i.Conductivity != null)
                {
                    XmlElement prop = doc.CreateElement("Conductivity");
                    XmlElement dbl = doc.CreateElement("Double");
                    dbl.InnerXml = i.Conductivity.ToString();
                    prop.AppendChild(dbl);
                    matEl.AppendChild(prop);
                }

                if (i.Permittivity != null)
                {
                    XmlElement prop = doc.CreateElement("Permittivity");
                    XmlElement dbl = doc.CreateElement("Double");
                    dbl.InnerXml = i.Permittivity.ToString();
                    prop.AppendChild(dbl);
                    matEl.AppendChild(prop);
                }

                if (i.DielLossTangent != null)
                {
                    // The element is named DielectricLossTangent while the property is
                    // DielLossTangent; ReadXml matches on the element name, so both must change
                    // together, and the same holds for MagneticLossTangent.
                    XmlElement prop = doc.CreateElement("DielectricLossTangent");
                    XmlElement dbl = doc.CreateElement("Double");
                    dbl.InnerXml = i.DielLossTangent.ToString();
                    prop.AppendChild(dbl);
                    matEl.AppendChild(prop);
                }

                if (i.MagLossTangent != null)
                {
                    XmlElement prop = doc.CreateElement("MagneticLossTangent");
                    XmlElement dbl = doc.CreateElement("Double");
                    dbl.InnerXml = i.MagLossTangent.ToString();
                    prop.AppendChild(dbl);
                    matEl.AppendChild(prop);
                }

                xmlRoot.AppendChild(matEl);
            }
            return xmlRoot;
        }

        /// <summary>
        /// Scans the property element's subtree and returns the value of its Double child, or null
        /// if there is none; when several Double children exist the last one wins.
        /// </summary>
        private static Value ReadMaterialProperty(XmlReader reader)
        {
            Value val = null;
            XmlReader subTree = reader.ReadSubtree();
            while (subTree.Read())
            {
                if (!subTree.IsStartElement()) continue;
                switch (subTree.Name)
                {
                    case "Double":
                        val = new Value(Convert.ToDouble(subTree.ReadInnerXml()));
                        break;
                }
            }
            return val;
        }

        /// <summary>
        /// Returns an empty list when no Material element follows; otherwise one entry per readable
        /// Material element, in document order.
        /// </summary>
        public static IList<MaterialSetupInfo> ReadXml(XmlReader reader)
        {
            var materialSetupInfos = new List<MaterialSetupInfo>();
            
            XmlReader xml = reader.ReadSubtree();
            // ReadToFollowing matches the exact name, so the enclosing Materials element is not
            // taken for a Material.
            if (!xml.ReadToFollowing(@"Material"))
                return materialSetupInfos;
            do
            {
                // An exception while reading one material discards only that material; reading
                // resumes at the next Material element.
                try
                {
                    // The first node of this subtree is the Material element itself, which is
                    // where its Name attribute is read.
                    XmlReader subTree = xml.ReadSubtree();
                    var matInfo = new MaterialSetupInfo();
                    while (subTree.Read())
                    {
                        if (!subTree.IsStartElement()) continue;

                        Value val = null;
                        switch (subTree.Name)
                        {
                            case "Material":
                                matInfo.Name = subTree["Name"];
                                break;
                            case "Permittivity":
                                val = ReadMaterialProperty(subTree);
                                // This continue applies to the while loop, so the property is left
                                // null when its element holds no Double.
                                if (val == null) continue;
                                matInfo.Permittivity = val;
                                break;
                            case "Permeability":
                                val = ReadMaterialProperty(subTree);
                                if (val == null) continue;
                                matInfo.Permeability = val;
                                break;
                            case "Conductivity":
                                val = ReadMaterialProperty(subTree);
                                if (val == null) continue;
                                matInfo.Conductivity = val;
                                break;
                            case "DielectricLossTangent":
                                val = ReadMaterialProperty(subTree);
                                if (val == null) continue;
                                matInfo.DielLossTangent = val;
                                break;
                            case "MagneticLossTangent":
                                val = ReadMaterialProperty(subTree);
                                if (val == null) continue;
                                matInfo.MagLossTangent = val;
                                break;
                        }
                    }
                    materialSetupInfos.Add(matInfo);
                }
                catch (Exception)
                {
                    //ignored
                }
            } while (xml.ReadToFollowing(@"Material"));
            return materialSetupInfos;
        }

        /// <summary>
        /// Builds one entry per material definition in the database reached through the layout's
        /// cell, in the order the database lists them.
        /// </summary>
        public static IList<MaterialSetupInfo> GetFromLayout(Layout layout)
        {
            var materialSetupInfos = new List<MaterialSetupInfo>();

            foreach (MaterialDef mat in layout.GetCell().GetDatabase().MaterialDefs)
            {
                var matInfo = new MaterialSetupInfo();
                matInfo.Name = mat.GetName();
                // Only properties listed by GetAllProperties and returned successfully by
                // GetProperty are copied; the rest stay null and WriteXml omits them.
                foreach (var id in mat.GetAllProperties())
                {
                    switch (id)
                    {
                        case MaterialPropertyId.Permittivity:
                            Value val;
                            if (mat.GetProperty(MaterialPropertyId.Permittivity, out val))
                                matInfo.Permittivity = val;
                            break;
                        case MaterialPropertyId.Permeability:
                            if (mat.GetProperty(MaterialPropertyId.Permeability, out val))
                                matInfo.Permeability = val;
                            break;
                        case MaterialPropertyId.DielectricLossTangent:
                            if (mat.GetProperty(MaterialPropertyId.DielectricLossTangent, out val))
                                matInfo.DielLossTangent = val;
                            break;
                        case MaterialPropertyId.MagneticLossTangent:
                            if (mat.GetProperty(MaterialPropertyId.MagneticLossTangent, out val))
                                matInfo.MagLossTangent = val;
                            break;
                        case MaterialPropertyId.Conductivity:
                            if (mat.GetProperty(MaterialPropertyId.Conductivity, out val))
                                matInfo.Conductivity = val;
                            break;
                    }
                }
                materialSetupInfos.Add(matInfo);
            }

            return materialSetupInfos;
        }
    }
}
