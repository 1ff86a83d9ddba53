/*
 * Trace feature: a layer name, a net name and one Curve, all null until set, on top of
 * FeatureBase's id, lock and properties.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Trace: FeatureBase
    {
        private String m_layer;
        private String m_netName;
        private Curve m_curve;

        public Trace()
        {
            m_layer = null;
            m_netName = null;
            m_curve = null;
        }

        /// <summary>
        /// NetName is a free string, and nothing here links it to other features that share the
        /// same net.
        /// </summary>
        public String NetName
        {
            set { m_netName = value; }
            get { return m_netName; }
        }

        public String Layer
        {
            get { return m_layer;  }
            set { m_layer = value;  }
        }

        public Curve Curve
        {
            get { return m_curve; }
            set { m_curve = value; }
        }
    }
}
