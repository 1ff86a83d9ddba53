/*
 * Cutout feature that carries only an Outline, null until set, on top of FeatureBase's id, lock
 * and properties.
 */
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Cutout: FeatureBase
    {
        private Outline m_outline;

        public Cutout()
        {
            m_outline = null;
        }

        public Outline Outline
        {
            get { return m_outline; }
            set { m_outline = value; }
        }

    }
}
