/*
 * Placed component that adds part number, side, placement status, offset, a linked IPart, a
 * bill-of-materials flag and an instance type to PartInstance's name, reference designator,
 * location and rotation. Subclasses set InstanceType in their own constructors.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class ComponentInstance: PartInstance
    {
        /// <summary>
        /// Runs after PartInstance's constructor and sets the defaults: TOP side, PLACED, offset
        /// 0.0 and InBom true. InstanceType is not assigned here, so a plain ComponentInstance
        /// keeps the enum's default (zero) value.
        /// </summary>
        public ComponentInstance(): base()
        {
            m_partNumber = null;
            m_BoardSide = BoardSide.TOP;
            m_PlacementStatus = PlacementStatus.PLACED;
            m_offset = 0.0;
            m_part = null;
            m_inBom = true;
        }

        private InstanceType m_instanceType;
        public InstanceType InstanceType
        {
            get { return m_instanceType; }
            set { m_instanceType = value; }
        }

        private String m_partNumber;
        public String PartNumber
        {
            get { return m_partNumber; }
            set { m_partNumber = value;  }
        }

        private Double m_offset;
        public Double Offset
        {
            get { return m_offset; }
            set { m_offset = value;  }
        }

        private BoardSide m_BoardSide;
        public BoardSide BoardSide
        {
            get { return m_BoardSide; }
            set { m_BoardSide = value; }
        }

        private PlacementStatus m_PlacementStatus;
        public PlacementStatus Status
        {
            get { return m_PlacementStatus; }
            set { m_PlacementStatus = value; }
        }

        private IPart m_part;
        public IPart Part
        {
            set { m_part = value; }
            get { return m_part; }
        }

        private bool m_inBom;
        public bool InBom
        {
            set { m_inBom = value; }
            get { return m_inBom; }
        }
    }
}
