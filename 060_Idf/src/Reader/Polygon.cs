/*
 * Polyline is an Idf_Entity with no members of its own. Curve pairs a Polyline with a list of
 * LoopEntity items, and both start as null until assigned.
 */
using System.Collections.Generic;

namespace Idf.Reader
{
    public class Polyline : Idf_Entity
    {
        public Polyline()
            :
            base()
        {
        }
    }

    public class Curve
    {
        private Polyline m_polyline;
        private IList<LoopEntity> m_loopEntityList;
        /// <summary>
        /// Either part of a Curve may stay null, so readers of Polyline and LoopEntityList must
        /// check each one.
        /// </summary>
        public Curve()
        {
            m_polyline = null;
            m_loopEntityList = null;
        }
        public Polyline Polyline
        {
            get { return m_polyline; }
            set { m_polyline = value; }
        }
        public IList<LoopEntity> LoopEntityList
        {
            get { return m_loopEntityList; }
            set { m_loopEntityList = value; }
        }
    }

}
