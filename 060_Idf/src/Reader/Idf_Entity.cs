/*
 * Base for drawn geometry entities (polygon, polycurve, polycurve area and circle): line font,
 * width, fill and line colours, a list of PointStruct points and properties.
 * Outline.GetOutlineColor reads FillColor from these entities.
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
    public class Idf_Entity: Idf_BaseEntity
    {
        private string m_lineFont;
        private Double m_width;
        private Color m_fillcolor;
        private Color m_linecolor;
        private IList<PointStruct> m_pointStructList;
        private Properties m_properties;

        /// <summary>
        /// Colours start as Color.Empty, so a caller can test IsEmpty to tell an unset colour from
        /// any real one, including black or transparent.
        /// </summary>
        public Idf_Entity() 
        {
            m_lineFont = null;
            m_width = 0.0;
            m_fillcolor = Color.Empty;
            m_linecolor = Color.Empty;
            m_pointStructList = null;
            m_properties = null;
        }

        public string LineFont
        {
            set { m_lineFont = value; }
            get { return m_lineFont; }
        }

        public Double Width
        {
            set { m_width = value; }
            get { return m_width; }
        }

        public Color FillColor
        {
            get { return m_fillcolor; }
            set { m_fillcolor = value; }
        }

        public Color LineColor
        {
            get { return m_linecolor; }
            set { m_linecolor = value; }
        }

        /// <summary>
        /// The point list is null until set, and its order is kept as supplied.
        /// </summary>
        public IList<PointStruct> PointStructList
        {
            set { m_pointStructList = value; }
            get { return m_pointStructList; }
        }

        public Properties Properties
        {
            set { m_properties = value; }
            get { return m_properties; }
        }
    }
}
