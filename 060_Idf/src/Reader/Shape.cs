/*
 * Shape wraps a single Extrusion, null until set; BoardPart exposes it through its Shape property.
 */
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Shape
    {
        private Extrusion m_extrusion;

        public Shape()
        {
            m_extrusion = null;
        }

        public Extrusion Extrusion
        {
            get { return m_extrusion; }
            set { m_extrusion = value;  }
       }
    }
}
