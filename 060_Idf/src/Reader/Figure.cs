/*
 * Named figure placed on the board: units, scale, an XY location, a side and a rotation, with its
 * own FeatureLists holding the features it groups.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Figure: FeatureBase
    {
        private String m_figureName;
        private String m_units;
        private Double m_scale;
        private Double[] m_xyLoc;
        private BoardSide m_BoardSide;
        private Double m_rotation;
        private FeatureLists m_features;

        /// <summary>
        /// Scale defaults to 1 here, while Footprint and BoardPart start at 0.0. A figure left
        /// unscaled therefore multiplies by one if a consumer applies Scale.
        /// </summary>
        public Figure()
        {
            m_figureName = null;
            m_units = null;
            m_scale = 1;
            m_xyLoc = null;
            m_BoardSide = BoardSide.TOP;
            m_rotation = 0.0;
            m_features = null;
        }

        public String FigureName
        {
            get { return m_figureName; }
            set { m_figureName = value; }
        }

        public String Units
        {
            set { m_units = value; }
            get {return m_units; }
        }

        public Double Scale
        {
            set { m_scale = value; }
            get { return m_scale;  }
        }

        /// <summary>
        /// Location is a raw double array whose length is not checked, so a caller may store null
        /// or any number of coordinates.
        /// </summary>
        public Double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }

        public BoardSide BoardSide
        {
            get { return m_BoardSide; }
            set { m_BoardSide = value; }
        }

        public Double Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        public FeatureLists Features
        {
            get { return m_features; }
            set { m_features = value; }
        }
    }
}
