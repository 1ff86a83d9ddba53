/*
 * Footprint placement: the associated instance name, units, scale, XY location, board side and
 * rotation, with a FeatureLists for the features it carries.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Footprint: FeatureBase
    {
        private String m_assocInstance;
        private String m_units;
        private Double m_scale;
        private Double[] m_xyLoc;
        private BoardSide m_boardSide;
        private Double m_rotation;
        private FeatureLists m_features;

        /// <summary>
        /// Defaults are TOP side, rotation 0.0, scale 0.0 and null for the rest. Unlike Figure, the
        /// scale is not preset to 1.
        /// </summary>
        public Footprint()
        {
            m_assocInstance = null;
            m_units = null;
            m_scale = 0.0;
            m_xyLoc = null;
            m_boardSide = BoardSide.TOP;
            m_rotation = 0.0;
            m_features = null;
        }

        /// <summary>
        /// The associated instance is held as a string, not a reference, so finding the matching
        /// instance is left to the caller.
        /// </summary>
        public String AssocInstance
        {
            get { return m_assocInstance; }
            set { m_assocInstance = value; }
        }

        public String Units
        {
            get { return m_units; }
            set { m_units = value; }
        }

        public Double Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }

        public Double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }

        /// <summary>
        /// Exposed as Side, while Figure and ComponentInstance expose the same kind of value as
        /// BoardSide.
        /// </summary>
        public BoardSide Side
        {
            get { return m_boardSide; }
            set { m_boardSide = value; } 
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
