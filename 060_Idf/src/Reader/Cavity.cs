/*
 * Cavity feature: an outline on one side of the board with a depth, added to FeatureBase's id,
 * lock and properties.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Cavity: FeatureBase
    {
        private BoardSide m_BoardSide;
        private Double m_depth;
        private Outline m_outline;

        /// <summary>
        /// Defaults to the TOP side, depth 0.0 and no outline, so a cavity built without further
        /// assignments still reports TOP.
        /// </summary>
        public Cavity()
        {
            m_BoardSide = BoardSide.TOP;
            m_depth = 0.0;
            m_outline = null;
        }

        public BoardSide Surface
        {
            get { return m_BoardSide; }
            set { m_BoardSide = value; }
        }

        public Double Depth
        {
            get { return m_depth; }
            set { m_depth = value; }
        }

        public Outline Outline
        {
            set { m_outline = value; }
            get { return m_outline;  }
        }
    }
}
