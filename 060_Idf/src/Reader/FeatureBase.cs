/*
 * Common base for features: a string feature id, a LockType and a Properties block, with the
 * numeric entity id inherited from Idf_BaseEntity.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class FeatureBase: Idf_BaseEntity
    {
        private String m_featureID;
        private LockType m_lock;
        private Properties m_properties;

        /// <summary>
        /// Lock starts at LockType.NONE; the id and properties start null.
        /// </summary>
        public FeatureBase()
        {
            m_featureID = null;
            m_lock = LockType.NONE;
            m_properties = null;
        }

        /// <summary>
        /// This string id is kept apart from the integer EntityId, and setting one does not change
        /// the other.
        /// </summary>
        public String FeatureID
        {
            get { return m_featureID; }
            set { m_featureID = value; }
        }

        public LockType Lock
        {
            get { return m_lock; }
            set { m_lock = value; }
        }

        public Properties Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }
    }
}
