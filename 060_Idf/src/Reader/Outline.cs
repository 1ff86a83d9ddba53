/*
 * Outline holds one shape description in several optional slots: a polycurve area, a polygon, a
 * circle, a polyline, a list of text items and a list of loop entities, plus a reference id.
 * GetOutlineColor picks a fill colour from the first filled shape it finds. The classes after it
 * are geometry entities built on Idf_Entity, and only Idf_Circle adds fields: a radius and an XY
 * location.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;
using System.Drawing;

namespace Idf.Reader
{
    public class Outline
    {
        private PolycurveArea m_polycurveArea;
        private Polygon m_polygon;
        private Idf_Circle m_circle;
        private Polyline m_polyline;
        private IList<Text> m_textList;
        private IList<LoopEntity> m_loopEntityList;
        /// <summary>
        /// ReferenceID starts at -1 and is separate from any EntityId, since Outline does not
        /// derive from Idf_BaseEntity.
        /// </summary>
        private int m_referenceID;

        public Outline()
        {
            m_polycurveArea = null;
            m_polygon = null;
            m_circle = null;
            m_polyline = null;
            m_textList = null;
            m_loopEntityList = null;
            m_referenceID = -1;
        }

        public Polygon Polygon
        {
            set { m_polygon = value; }
            get { return m_polygon; }
        }

        public PolycurveArea PolycurveArea
        {
            set { m_polycurveArea = value; }
            get { return m_polycurveArea; }
        }

        public Polyline Polyline
        {
            get { return m_polyline; }
            set { m_polyline = value; }
        }

        public IList<Text> TextList
        {
            get { return m_textList; }
            set { m_textList = value;  }
        }

        public Idf_Circle Circle
        {
            get { return m_circle;  }
            set { m_circle = value;  }
        }

        public IList<LoopEntity> LoopEntityList
        {
            set { m_loopEntityList = value; }
            get { return m_loopEntityList; }
        }

        public int ReferenceID
        {
            set { m_referenceID = value; }
            get { return m_referenceID; }
        }

        /// <summary>
        /// Checks PolycurveArea, then Polygon, then Circle, and returns the first one's FillColor.
        /// An outline holding both a polygon and a circle therefore gives the polygon's colour.
        /// Polyline, text and loop entities are never consulted. Color.Empty is returned when none
        /// of the three is set or when the chosen one has an empty FillColor.
        /// </summary>
        public Color GetOutlineColor()
        {
            Color color = Color.Empty;
            if (this.PolycurveArea != null)
            {
                color = this.PolycurveArea.FillColor;
            }
            else if (this.Polygon != null)
            {
                color = this.Polygon.FillColor;
            }
            else if (this.Circle != null)
            {
                color = this.Circle.FillColor;
            }
            return color;
        }
    }

    public class Polygon: Idf_Entity
    {

    }

    public class Polycurve: Idf_Entity
    {

    }

    public class PolycurveArea: Idf_Entity
    {

    }

    public class Idf_Circle: Idf_Entity
    {
        private Double m_radius;
        private Double[] m_xyLoc;

        public Idf_Circle()
        {
            m_radius = 0.0;
            m_xyLoc = null;
        }

        public Double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }

        public Double Radius
        {
            set { m_radius = value; }
            get { return m_radius; }
        }
    }
}
