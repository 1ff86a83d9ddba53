/*
 * Base for placed part instances: part name, reference designator, XY location and rotation, with
 * the entity id from Idf_BaseEntity.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class PartInstance: Idf_BaseEntity
    {
        private String m_partName;
        private String m_refDes;
        private Double[] m_xyLoc;
        private Double m_rotation;

        public PartInstance()
        {
            m_partName = null;
            m_refDes = null;
            m_xyLoc = null;
            m_rotation = 0.0;
        }

        public String PartName
        {
            get { return m_partName; }
            set { m_partName = value; }
        }

        public String RefDes
        {
            get { return m_refDes; }
            set { m_refDes = value; }
        }

        public Double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }

        public Double Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }

        /// <summary>
        /// Joins the runtime type's full name and the reference designator. For example, an
        /// ElectricalPartInstance with RefDes U1 gives "Idf.Reader.ElectricalPartInstance U1", and
        /// a null RefDes leaves only the type name and a trailing space.
        /// </summary>
        public override String ToString()
        {
            return GetType() + " " + RefDes;
        }
    }
}
