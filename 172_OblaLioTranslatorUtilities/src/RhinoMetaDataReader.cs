/*
 * Reads the layer and material metadata that RhinoMetaDataWriter produces back into RhinoLayer and
 * RhinoMaterial lists. Create wraps an XmlReader over the file. ReadLayerAndMaterial checks that
 * the RhinoMetaData root has Version "0.1", then reads the four tables in sequence, first building
 * layers or materials and then attaching comma-separated entity tags to them by ID. ReadToTable
 * moves the forward-only reader to each table, and onUnreadTable remembers when it stopped on a
 * table other than the one asked for.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace OblaLio.TranslatorUtilities
{
    public class RhinoMetaDataReader
    {
        private readonly XmlReader reader;

        /// <summary>
        /// True while the reader rests on a table start element where an earlier ReadToTable call
        /// stopped although it was not the table requested.
        /// </summary>
        private bool onUnreadTable;

        private RhinoMetaDataReader(XmlReader reader)
        {
            this.reader = reader;
        }

        public static RhinoMetaDataReader Create(string xmlFile)
        {
            // CheckCharacters = false turns off the reader's rejection of characters that XML does
            // not allow.
            var xmlSettings = new XmlReaderSettings { CheckCharacters = false };
            var reader = XmlReader.Create(xmlFile, xmlSettings);
            if (reader != null)
            {
                return new RhinoMetaDataReader(reader);
            }
            return null;
        }

        /// <summary>
        /// Reads just once: the reader is closed in finally. Tables are looked for in the order the
        /// writer emits them, since the reader only moves forward. Any error is traced and
        /// swallowed, which leaves the lists partly filled.
        /// </summary>
        public void ReadLayerAndMaterial(IList<RhinoLayer> layers, IList<RhinoMaterial> materials)
        {
            if (this.reader == null)
            {
                return;
            }

            try
            {
                // Any other root name or version leaves both lists untouched; the exact string
                // "0.1" is what the writer emits.
                if (this.reader.ReadToFollowing("RhinoMetaData") &&
                    this.reader.HasAttributes &&
                    this.reader.GetAttribute("Version") == "0.1")
                {
                    if (this.ReadToTable("LayerTable"))
                    {
                        if (this.reader.ReadToDescendant("Layer"))
                        {
                            do
                            {
                                // In a do-while, continue jumps to the loop condition, so a Layer
                                // without attributes is still stepped over through
                                // ReadToNextSibling.
                                if (!this.reader.HasAttributes)
                                {
                                    continue;
                                }
                                var layerId = this.reader.GetAttribute("ID");

                                var name = this.reader.GetAttribute("Name");

                                // A missing or non-integer Index or Color throws, which ends the
                                // whole read through the catch below; Color is the decimal ABGR
                                // int and may be negative.
                                var index = XmlConvert.ToInt32(this.reader.GetAttribute("Index"));

                                var color = RhinoColor.CreateFromABGR(
                                    XmlConvert.ToInt32(this.reader.GetAttribute("Color")));

                                // Only the exact text "True" counts, matching bool.ToString on the
                                // writer side; "true" or a missing attribute reads as false.
                                var visible = this.reader.GetAttribute("Visible") == bool.TrueString;

                                var locked = this.reader.GetAttribute("Locked") == bool.TrueString;

                                var isCurrent = this.reader.GetAttribute("IsCurrent") == bool.TrueString;

                                var parentId = this.reader.GetAttribute("ParentID");

                                var layer = new RhinoLayer(
                                    layerId, parentId, name, index, color, visible, locked, isCurrent);

                                layers.Add(layer);

                            } while (this.reader.ReadToNextSibling("Layer"));
                        }
                    }

                    // After the last Layer, ReadToNextSibling leaves the reader on the LayerTable
                    // end tag, so ReadToTable reads forward from there.
                    if (this.ReadToTable("EntityLayerInfoTable"))
                    {
                        if (this.reader.ReadToDescendant("EntityLayerInfo"))
                        {
                            do
                            {
                                if (!this.reader.HasAttributes)
                                {
                                    continue;
                                }
                                var layerId = this.reader.GetAttribute("LayerID");
                                // Tags go to the first layer in the list with an equal ID,
                                // including layers that were in the list before this call, and
                                // tags for an unknown ID are dropped. Once a layer matches, a
                                // missing EntityTags attribute makes Split fail and ends the read.
                                foreach (var rhinoLayer in layers)
                                {
                                    if (rhinoLayer.layerId != layerId)
                                    {
                                        continue;
                                    }
                                    // Splitting on ',' means an entity ID that contains a comma
                                    // comes back as several IDs; "a,b" adds "a" and "b".
                                    var tags = this.reader.GetAttribute("EntityTags").Split(',');
                                    foreach (var entityId in tags)
                                    {
                                        rhinoLayer.entityIds.Add(entityId);
                                    }
                                    break;
                                }
                            } while (this.reader.ReadToNextSibling("EntityLayerInfo"));
                        }
                    }

                    if (this.ReadToTable("MaterialTable"))
                    {
                        if (this.reader.ReadToDescendant("Material"))
                        {
                            do
                            {
                                if (!this.reader.HasAttributes)
                                {
                                    continue;
                                }
                                var materialId = this.reader.GetAttribute("ID");
                                var name = this.reader.GetAttribute("Name");
                                var material = new RhinoMaterial(materialId, name);
                                materials.Add(material);
                            } while (this.reader.ReadToNextSibling("Material"));
                        }
                    }

                    if (this.ReadToTable("EntityMaterialInfoTable"))
                    {
                        if (this.reader.ReadToDescendant("EntityMaterialInfo"))
                        {
                            do
                            {
                                if (!this.reader.HasAttributes)
                                {
                                    continue;
                                }
                                var materialId = this.reader.GetAttribute("MaterialID");
                                // Same lookup as for layers: the first material with a matching ID
                                // gets the tags.
                                foreach (var material in materials)
                                {
                                    if (material.materialId != materialId)
                                    {
                                        continue;
                                    }
                                    var tags = this.reader.GetAttribute("EntityTags").Split(',');
                                    foreach (var entityId in tags)
                                    {
                                        material.entityIds.Add(entityId);
                                    }
                                    break;
                                }
                            } while (this.reader.ReadToNextSibling("EntityMaterialInfo"));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            finally
            {
                this.reader?.Close();
            }
        }

        /// <summary>
        /// Returns true when the reader is on, or reaches, the start element named name, stopping
        /// at the first element whose name ends in "Table". Example: in a file with only materials,
        /// ReadToTable("LayerTable") stops on MaterialTable and returns false. The
        /// EntityLayerInfoTable call then returns false without moving, and the MaterialTable call
        /// matches the current node.
        /// </summary>
        private bool ReadToTable(string name)
        {
            if (this.reader.NodeType == XmlNodeType.Element && this.reader.LocalName == name)
            {
                this.onUnreadTable = false;
                return true;
            }
            // A later table reached while looking for a missing one is not read yet, so the
            // reader stays on it.
            if (this.onUnreadTable)
            {
                return false;
            }
            while (this.reader.Read())
            {
                if (this.reader.NodeType == XmlNodeType.Element &&
                    this.reader.LocalName.EndsWith("Table", StringComparison.Ordinal))
                {
                    this.onUnreadTable = this.reader.LocalName != name;
                    return !this.onUnreadTable;
                }
            }
            return false;
        }
    }
}
