/*
 * Shared base for pads and holes: a type string, an Outline, an associated pin id, an XY location,
 * rotation, net name and a loop entity, plus the names of an associated part and a hole owner.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class PadHoleBase: FeatureBase
    {
        private String m_type;
        private Outline m_outline;
        private int m_assocPinId;
        private Double[] m_xyLoc;
        private Double m_rotation;
        private String m_netName;
        private LoopEntity m_loopEntity;
        private String m_associatedPart;
        private String m_holeOwner;

        /// <summary>
        /// AssocPinId starts at -1 and rotation at 0.0. AssociatedPart and HoleOwner are not set
        /// here, so they start null as default field values.
        /// </summary>
        public PadHoleBase()
        {
            m_type = null;
            m_outline = null;
            m_assocPinId = -1;
            m_xyLoc = null;
            m_rotation = 0.0;
            m_netName = null;
            m_loopEntity = null;
        }

        public String Type
        {
            get { return m_type; }
            set { m_type = value;  }
        }

        public Outline Outline
        {
            get { return m_outline;  }
            set { m_outline = value;  }
        }

        /// <summary>
        /// The pin reference is a plain integer, and nothing here links it to an actual pin object.
        /// </summary>
        public int AssocPinId
        {
            get { return m_assocPinId;  }
            set { m_assocPinId = value; }
        }

        /// <summary>
        /// The location array's length is not checked, so null or any length may be stored.
        /// </summary>
        public Double[] XYLoc
        {
            get { return m_xyLoc;  }
            set { m_xyLoc = value; }
        }

        public Double Rotation 
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        public String NetName
        {
            set { m_netName = value; }
            get { return m_netName; }
        }

        public LoopEntity LoopEntity
        {
            get { return m_loopEntity; }
            set { m_loopEntity = value; }
        }

        public String AssociatedPart
        {
            set { m_associatedPart = value; }
            get { return m_associatedPart; }
        }

        public String HoleOwner
        {
            set { m_holeOwner = value; }
            get { return m_holeOwner; }
        }

    }
}
