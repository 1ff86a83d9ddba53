/*
 * Data holder for a board part's definition: name, type, units, scale and material, its Shape, the
 * physical layer stack, the feature lists, footprints and properties. It also keeps a list of
 * outline loops made of sketch curves and a separate IPart exposed as LayerCaptionPart. All
 * properties are direct get/set over their fields, and the entity id comes from Idf_BaseEntity.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;


namespace Idf.Reader
{
    public class BoardPart: Idf_BaseEntity
    {
        private String m_partName;
        private String m_type;
        private Shape m_shape;
        private IList<PhysicalLayer> m_physicalLayers;
        /// <summary>
        /// FeatureLists groups one list per feature kind, such as traces, holes and pads; it is
        /// null until assigned.
        /// </summary>
        private FeatureLists m_features;
        private String m_units;
        private Double m_scale;
        private IList<Footprint> m_footprints;
        private String m_material;
        private Properties m_properties;
        /// <summary>
        /// The outer list holds one entry per loop, and each entry is the collection of sketch
        /// curves forming that loop; curve order within a collection is whatever the caller
        /// supplied.
        /// </summary>
        private IList<ICollection<ISketchCurve>> m_outlineLoopList;
        private IPart m_layerCationPart;

        /// <summary>
        /// All references start null and Scale starts at 0.0. Nothing here creates the lists, so
        /// callers must assign them before adding items.
        /// </summary>
        public BoardPart()
        {
            m_partName = null;
            m_type = null;
            m_shape = null;
            m_physicalLayers = null;
            m_features = null;
            m_units = null;
            m_scale = 0.0;
            m_footprints = null;
            m_material = null;
            m_properties = null;
            m_outlineLoopList = null;
            m_layerCationPart = null;
        }

        public String PartName
        {
            get { return m_partName; }
            set { m_partName = value; }
        }

        public String Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public Shape Shape
        {
            get { return m_shape; }
            set { m_shape = value; }
        }

        /// <summary>
        /// Stores the caller's list reference itself, not a copy.
        /// </summary>
        public IList<PhysicalLayer> PhysicalLayerList
        {
            get { return m_physicalLayers; }
            set { m_physicalLayers = value; }
        }

        public FeatureLists Features
        {
            get { return m_features; }
            set { m_features = value; }
        }

        public String Units
        {
            get { return m_units; }
            set { m_units = value; }
        }

        public Double Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        public IList<Footprint> Footprints
        {
            get { return m_footprints; }
            set { m_footprints = value; }
        }

        public String Material
        {
            get { return m_material;  }
            set { m_material = value; }
        }

        public Properties Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        public IList<ICollection<ISketchCurve>> OutlineLoopList
        {
            get { return m_outlineLoopList; }
            set { m_outlineLoopList = value; }
        }

        public IPart LayerCaptionPart
        {
            get { return m_layerCationPart; }
            set { m_layerCationPart = value; }
        }
    }
}
