/*
 * Writes layer and material metadata as an indented XML file that RhinoMetaDataReader reads back.
 * The small Write* methods each emit one element or open a table, and every WriteEndElement closes
 * the element opened most recently, so they must be called in matching pairs.
 * WriteLayerAndMaterial calls them in the fixed order LayerTable, EntityLayerInfoTable,
 * MaterialTable, EntityMaterialInfoTable, which the forward-only reader depends on. Past its null
 * check, it closes the writer in a finally block, so an instance writes one document.
 */
using System.Collections.Generic;
using System.Xml;

namespace OblaLio.TranslatorUtilities
{
    public class RhinoMetaDataWriter
    {
        private readonly XmlWriter writer;

        private RhinoMetaDataWriter(XmlWriter writer)
        {
            this.writer = writer;
        }

        public void CloseXmlWriter()
        {
            if (writer != null)
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Indent = true puts each element on its own line; XmlWriter.Create creates the file, or
        /// overwrites it if it exists.
        /// </summary>
        public static RhinoMetaDataWriter Create(string xmlFile)
        {
            var xmlSettings = new XmlWriterSettings { Indent = true };
            var writer = XmlWriter.Create(xmlFile, xmlSettings);
            if (writer != null)
            {
                return new RhinoMetaDataWriter(writer);
            }
            return null;
        }

        public void WriteMetaDataStartElement()
        {
            writer.WriteComment("Data generated with OblaLio Rhino Translator ");
            writer.WriteStartElement("RhinoMetaData");
            // The reader accepts only this exact Version value.
            writer.WriteAttributeString("Version", "0.1");
        }

        public void WriteEndElement()
        {
            writer.WriteEndElement();
        }

        public void WriteLayerTableStartElement()
        {
            writer.WriteStartElement("LayerTable");
        }

        public void WriteMaterialTableStartElement()
        {
            writer.WriteStartElement("MaterialTable");
        }

        public void WriteEntityLayerInfoTableStartElement()
        {
            writer.WriteStartElement("EntityLayerInfoTable");
        }

        public void WriteEntityMaterialInfoTableStartElement()
        {
            writer.WriteStartElement("EntityMaterialInfoTable");
        }

        /// <summary>
        /// The attribute text must match what the reader parses. Color is RhinoColor's decimal
        /// ABGR, and the flags are bool.ToString's "True" or "False", where "True" is the only text
        /// the reader takes as true.
        /// </summary>
        public void WriteLayer(
            string layerID,
            string parentLayerID,
            string name,
            int index,
            RhinoColor color,
            bool visible,
            bool locked,
            bool isCurrent) 
        {
            writer.WriteStartElement("Layer");
            writer.WriteAttributeString("ID", layerID);
            writer.WriteAttributeString("Name", name);
            writer.WriteAttributeString("Index", index.ToString());
            writer.WriteAttributeString("Color", color.ToString());
            writer.WriteAttributeString("Visible", visible.ToString());
            writer.WriteAttributeString("Locked", locked.ToString());
            writer.WriteAttributeString("IsCurrent", isCurrent.ToString());
            writer.WriteAttributeString("ParentID", parentLayerID);
            writer.WriteEndElement();
        }

        public void WriteMaterial(string materialID, string name) 
        {
            writer.WriteStartElement("Material");
            writer.WriteAttributeString("ID", materialID);
            writer.WriteAttributeString("Name", name);
            writer.WriteEndElement();
        }

        public void WriteEntityLayerInfo(string layerID, string entityTags) 
        {
            writer.WriteStartElement("EntityLayerInfo");
            writer.WriteAttributeString("LayerID", layerID);
            writer.WriteAttributeString("EntityTags", entityTags);
            writer.WriteEndElement();
        }

        public void WriteEntityMaterialInfo(string materialID, string entityTags) 
        {
            writer.WriteStartElement("EntityMaterialInfo");
            writer.WriteAttributeString("MaterialID", materialID);
            writer.WriteAttributeString("EntityTags", entityTags);
            writer.WriteEndElement();
        }

        public void WriteLayerAndMaterial(
            ICollection<RhinoLayer> layers, 
            ICollection<RhinoMaterial> materials)
        {
            // With both collections null nothing is written; with both empty, the file holds only
            // the comment and an empty RhinoMetaData element.
            if (layers == null && materials == null)
            {
                return;
            }
            try
            {
            WriteMetaDataStartElement();
            // Layer entity info is written only together with the layer table, right after it, and
            // links back to a layer by its layerId.
            if (layers != null && 
                layers.Count > 0)
            {
                WriteLayerTableStartElement();
                foreach (var rhinoLayer in layers)
                {
                    WriteLayer(
                        rhinoLayer.layerId,
                        rhinoLayer.parentLayerId,
                        rhinoLayer.layerName,
                        rhinoLayer.layerIndex,
                        rhinoLayer.layerColor,
                        rhinoLayer.layerVisible,
                        rhinoLayer.layerLocked,
                        rhinoLayer.isCurrentLayer);
                }
                WriteEndElement();
                WriteEntityLayerInfoTableStartElement();
                foreach (var rhinoLayer in layers)
                {
                    // Joins the IDs with a trailing comma and then cuts it off, so {"a", "b"}
                    // becomes "a,b". A layer with no entities writes no EntityLayerInfo, although
                    // the table element is still written. A null entityIds throws here, and the
                    // finally below still closes the writer.
                    var entityTags = string.Empty;
                    foreach (var entityTag in rhinoLayer.entityIds)
                    {
                        entityTags += entityTag + ",";
                    }
                    if (!string.IsNullOrEmpty(entityTags))
                    {
                        WriteEntityLayerInfo(rhinoLayer.layerId, entityTags.Substring(0, entityTags.Length - 1));
                    }
                }
                WriteEndElement();
            }
            if (materials != null && 
                materials.Count > 0)
            {
                WriteMaterialTableStartElement();
                foreach (var material in materials)
                {
                    WriteMaterial(material.materialId, material.materialName);
                }
                WriteEndElement();
                WriteEntityMaterialInfoTableStartElement();
                foreach (var rhinoMaterial in materials)
                {
                    var entityTags = string.Empty;
                    foreach (var entityTag in rhinoMaterial.entityIds)
                    {
                        entityTags += entityTag + ",";
                    }
                    if (!string.IsNullOrEmpty(entityTags))
                    {
                        WriteEntityMaterialInfo(
                            rhinoMaterial.materialId, 
                            entityTags.Substring(0, entityTags.Length - 1));
                    }
                }
                WriteEndElement();
            }
            // Closes RhinoMetaData; every table start above is matched by one WriteEndElement.
            WriteEndElement();
            }
            finally
            {
                // Runs even when an exception propagates, so the file is closed either way.
                CloseXmlWriter();
            }
        }        
    }
}
