/*
 * Pad feature that extends PadHoleBase with a testpoint flag, a list of layer names and an integer
 * geometry value.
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
    public class Pad: PadHoleBase
    {
        private bool m_testpoint;
        private IList<String> m_layers;
        private int m_geometry;

        public Pad(): base()
        {
            m_testpoint = false;
            m_layers = null;
            // Geometry starts at -1 and Testpoint at false; the layer list stays null until
            // assigned.
            m_geometry = -1;
        }

        public bool Testpoint
        {
            get { return m_testpoint; }
            set { m_testpoint = value; }
        }

        public IList<String> Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }

        public int Geometry
        {
            get { return m_geometry; }
            set { m_geometry = value; }
        }
    }
}
