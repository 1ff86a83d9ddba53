/*
 * Hole feature that extends PadHoleBase with a board side, a shape type string, a plated string
 * and a span array.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Hole: PadHoleBase
    {
        private BoardSide m_boardSide;
        private String m_shapeType;
        /// <summary>
        /// Plated is stored as text, not a bool, so any value the caller supplies is kept as given.
        /// </summary>
        private String m_plated;
        /// <summary>
        /// Span holds strings, and its length and contents are not checked here.
        /// </summary>
        private String[] m_span;

        public Hole(): base()
        {
            m_boardSide = BoardSide.TOP;
            m_shapeType = null;
            m_span = null;
            m_plated = null;
        }

        public BoardSide Side
        {
            get { return m_boardSide;  }
            set { m_boardSide = value; }
        }

        public String ShapeType
        {
            get { return m_shapeType;  }
            set { m_shapeType = value; }
        }

        public String[] Span
        {
            set { m_span = value; }
            get { return m_span; }
        }

        public String Plated
        {
            set { m_plated = value; }
            get { return m_plated; }
        }

    }
}
