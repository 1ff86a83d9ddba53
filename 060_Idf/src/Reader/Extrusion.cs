/*
 * Extrusion feature: an Outline with a top height and a bottom height, both 0.0 by default. Shape
 * holds one of these for a board part.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Extrusion: FeatureBase
    {
        private Double m_topHeight;
        private Double m_bottom_height;
        private Outline m_outline;

        public Extrusion()
        {
            m_topHeight = 0.0;
            m_bottom_height = 0.0;
            m_outline = null;
        }

        public Double TopHeight
        {
            get { return m_topHeight; }
            set { m_topHeight = value;  }
        }

        /// <summary>
        /// Stored independently of TopHeight; nothing here checks that the top value lies above the
        /// bottom value.
        /// </summary>
        public Double BottomHeight
        {
            get { return m_bottom_height; }
            set { m_bottom_height = value; }
        }

        public Outline Outline
        {
            get { return m_outline;  }
            set { m_outline = value;  }
        }
    }
}
