/*
 * Graphic feature: a type string, a layer name and an Entities object, all null until set.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Graphic: FeatureBase
    {
        private String m_type;
        private String m_layer;
        private Entities m_entities;

        public Graphic()
        {
            m_type = null;
            m_layer = null;
            m_entities = null;
        }

        /// <summary>
        /// Type is a free string, and no set of allowed values is enforced here.
        /// </summary>
        public String Type
        {
            get { return m_type; }
            set { m_type = value;}
        }

        public String Layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        public Entities Entities
        {
            get { return m_entities; }
            set { m_entities = value; }
        }
    }
}
