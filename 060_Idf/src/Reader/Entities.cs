/*
 * Holds the graphic entities that belong to one owner, sorted into eight lists by kind: pads,
 * outlines, polylines, polycurves, texts, circles, leaders and polygons. Each list is assigned
 * whole through its property setter. Nothing here creates or fills a list, so a kind that was
 * never set reads as null and must be checked before it is enumerated.
 */
using System.Collections.Generic;

namespace Idf.Reader
{
    public class Entities
    {
        private IList<Pad> m_padList;
        private IList<Outline> m_outlineList;
        private IList<Polyline> m_polylineList;
        private IList<Polycurve> m_polycurveList;
        private IList<Text> m_textList;
        private IList<Idf_Circle> m_circleList;
        private IList<Leader> m_leaderList;
        private IList<Polygon> m_polygonList;


        /// <summary>
        /// Every list starts as null rather than empty, so a missing kind and an empty kind look
        /// different to callers.
        /// </summary>
        public Entities()
        {
            m_padList = null;
            m_outlineList = null;
            m_polylineList = null;
            m_polycurveList = null;
            m_textList = null;
            m_circleList = null;
            m_leaderList = null;
            m_polygonList = null;
        }
        public IList<Idf_Circle> Circles
        {
            get { return m_circleList; }
            // Setters store the caller's list reference as given, so later changes the caller
            // makes to that list are visible through this object.
            set { m_circleList = value; }
        }
        public IList<Pad> Pads
        {
            get { return m_padList; }
            set { m_padList = value; }
        }
        public IList<Outline> Outlines
        {
            get { return m_outlineList; }
            set { m_outlineList = value; }
        }
        public IList<Polyline> Polylines
        {
            get { return m_polylineList; }
            set { m_polylineList = value; }
        }
        public IList<Polycurve> Polycurves
        {
            get { return m_polycurveList; }
            set { m_polycurveList = value; }
        }
        public IList<Text> Texts
        {
            get { return m_textList; }
            set { m_textList = value; }
        }
        public IList<Leader> Leaders
        {
            get { return m_leaderList; }
            set { m_leaderList = value; }
        }
        public IList<Polygon> Polygons
        {
            get { return m_polygonList; }
            set { m_polygonList = value; }
        }
    }
}
