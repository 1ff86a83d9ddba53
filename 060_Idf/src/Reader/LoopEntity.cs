/*
 * Pairs a trimmed curve with the loop label it belongs to, so that later steps can regroup
 * consecutive curves into closed loops.
 */
using OblaLio.Geometry;

namespace Idf.Reader
{
    public class LoopEntity
    {
        private int m_loop;
        private ITrimmedCurve m_curve;

        public LoopEntity()
        {
            m_loop = 0;
            m_curve = null;
        }


        public LoopEntity(int loop, ITrimmedCurve curve)
        {
            m_loop = loop;
            m_curve = curve;
        }
        public int Loop      
        {
            get { return m_loop; }
        }


        public ITrimmedCurve Curve
        {
            get { return m_curve; }
        }
    }
}
