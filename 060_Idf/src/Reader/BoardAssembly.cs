/*
 * Plain data holder for one board assembly: a name, part number, units string, scale and type,
 * plus the board instance, the component instances and the sublayouts placed in it. Every property
 * is a direct get/set over its field, with no validation. The entity id comes from Idf_BaseEntity.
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
    public class BoardAssembly: Idf_BaseEntity
    {
        private String m_assemblyName;
        private String m_partNumber;
        private String m_units;
        private double m_scale;
        private String m_type; 
        private BoardInstance m_boardInstance;
        private IList<ComponentInstance> m_componentInstances;
        private IList<Sublayout> m_sublayouts;

        /// <summary>
        /// Everything starts unset: references and lists are null and Scale is 0.0. Code reading an
        /// assembly must null-check the lists before iterating them, and cannot tell a zero scale
        /// from one that was never assigned.
        /// </summary>
        public BoardAssembly()
        {
            m_assemblyName = null;
            m_partNumber = null;
            m_units = null;
            m_scale = 0.0;
            m_type = null;
            m_boardInstance = null;
            m_componentInstances = null;
            m_sublayouts = null;
        }

        public String AssemblyName
        {
            get { return m_assemblyName; }
            set { m_assemblyName = value; }
        }

        public String PartNumber
        {
            get { return m_partNumber; }
            set { m_partNumber = value; }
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

        public String Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public BoardInstance BoardInstance
        {
            get { return m_boardInstance; }
            set { m_boardInstance = value; }
        }

        /// <summary>
        /// The setter stores the list reference it is given, so later changes made through that
        /// list show up here.
        /// </summary>
        public IList<ComponentInstance> ComponentInstanceList
        {
            get { return m_componentInstances;}
            set { m_componentInstances = value; }
        }

        public IList<Sublayout> SubLayouts
        {
            get { return m_sublayouts;  }
            set { m_sublayouts = value; }
        }
    }
    
}
