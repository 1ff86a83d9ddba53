/*
 * Filled area feature on a named layer: an outer Outline, the Voids cut from it and a net name,
 * all null until set.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class FilledArea: FeatureBase
    {
        private String m_layer;
        private Outline m_outline;
        /// <summary>
        /// Voids keeps its own NetName, separate from this area's NetName, and nothing here keeps
        /// the two in step.
        /// </summary>
        private Voids m_voids;
        private String m_netName;

        public FilledArea()
        {
            m_layer = null;
            m_outline = null;
            m_voids = null;
            m_netName = null;
        }

        public String Layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        public Outline Outline
        {
            get { return m_outline;  }
            set { m_outline = value; }
        }

        public Voids Voids
        {
            set { m_voids = value; }
            get { return m_voids; }
        }

        public String NetName
        {
            get { return m_netName; }
            set { m_netName = value; }
        }
    }
}
