/*
 * Component instance that adds only a footprint name. Its constructor sets InstanceType to
 * MECHANICAL_INSTANCE after the base defaults are applied, so every such object reports that type.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class MechanicalPartInstance: ComponentInstance
    {
        private String m_footprint;

        public MechanicalPartInstance() : base()
        {
            m_footprint = null;
            base.InstanceType = Idf.Reader.InstanceType.MECHANICAL_INSTANCE;
        }

        public String Footprint
        {
            get { return m_footprint;} 
            set { m_footprint = value; } 
        }
    }
}
