/*
 * Voids groups the void shapes of a filled area: a list of polygons, a list of circles and a net
 * name, all null until set.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Voids
    {
        private IList<Polygon> m_polygons;
        private IList<Idf_Circle> m_circles;
        private String m_netName;
        

        public Voids()
        {
            m_polygons = null;
            m_circles = null;
            m_netName = null;
        }

        /// <summary>
        /// Polygons and circles are kept in separate lists, so code that gathers every void must
        /// read both.
        /// </summary>
        public IList<Polygon> Polygons
        {
            get { return m_polygons; }
            set { m_polygons = value;  }
        }


        public IList<Idf_Circle> Circles
        {
            get { return m_circles;  }
            set { m_circles = value;  }
        }

        public String NetName
        {
            set { m_netName = value; }
            get { return m_netName; }
        }

    }
}
