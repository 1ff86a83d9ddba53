/*
 * Component instance that adds a footprint name and a layer name, both strings starting null.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class ElectricalPartInstance: ComponentInstance
    {
        private String m_footprint;
        private String m_layer;

        public ElectricalPartInstance() : base()
        {
            m_footprint = null;
            m_layer = null;
            // Sets the type after the base constructor has run, so InstanceType reads
            // ELECTRICAL_INSTANCE for every object built this way.
            base.InstanceType = Idf.Reader.InstanceType.ELECTRICAL_INSTANCE;
        }

        public String Footprint
        {
            get { return m_footprint; }
            set { m_footprint = value; }
        }

        public String Layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }
    }
}
