/*
 * Sublayout feature that lists component instances by integer id, together with a footprint name;
 * both start null.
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
    public class Sublayout: FeatureBase
    {
        /// <summary>
        /// The ids are plain integers, not references, so resolving them to instances is left to
        /// callers.
        /// </summary>
        private IList<int> m_compInsts;
        private String m_footprint;

        public Sublayout()
        {
            m_compInsts = null;
            m_footprint = null;
        }

        public IList<int> CompInsts
        {
            get { return m_compInsts; }
            set { m_compInsts = value; }
        }

        public String Footprint
        {
            get { return m_footprint; }
            set { m_footprint = value; }
        }
    }
}
