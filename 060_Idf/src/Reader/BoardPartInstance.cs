/*
 * BoardInstance wraps a single BoardPartInstance, which starts null. BoardPartInstance adds
 * nothing to PartInstance, so its name, reference designator, location and rotation all come from
 * the base class.
 */
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;


namespace Idf.Reader
{
    public class BoardInstance
    {
        private BoardPartInstance m_boardPartInstance;

        public BoardInstance()
        {
            m_boardPartInstance = null;
        }

        public BoardPartInstance BoardPartInstance
        {
            get { return m_boardPartInstance; }
            set { m_boardPartInstance = value; }
        }
        
    }

    public class BoardPartInstance: PartInstance
    {
        public BoardPartInstance(): base()
        {
        }
    }
}
