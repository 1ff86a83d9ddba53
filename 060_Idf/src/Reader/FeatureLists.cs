/*
 * Groups one list per feature kind: traces, keep-outs, keep-ins, filled areas, holes, pads,
 * figures, cutouts, annotations, graphics and cavities. Board parts, figures and footprints each
 * hold one of these, so a Figure or Footprint can nest further features inside itself. Every
 * property returns or replaces the stored list reference directly.
 */
using System.Collections.Generic;

using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class FeatureLists
    {
        private IList<Trace> m_traceList;
        private IList<Keepout> m_keepoutList;
        private IList<Keepin> m_keepinList;
        private IList<FilledArea> m_filledAreaList;
        private IList<Hole> m_holeList;
        private IList<Pad> m_padList;
        private IList<Figure> m_figureList;
        private IList<Cutout> m_cutoutList;
        private IList<Annotation> m_annotationList;
        private IList<Graphic> m_graphicList;
        private IList<Cavity> m_cavityList;

        /// <summary>
        /// Every list starts null. The annotation and graphic lists are not named here but are
        /// still null as default field values, so each list needs a null check or an assignment
        /// before items are added.
        /// </summary>
        public FeatureLists()
        {
            m_traceList = null;
            m_keepoutList = null;
            m_keepinList = null;
            m_filledAreaList = null;
            m_holeList = null;
            m_padList = null;
            m_figureList = null;
            m_cutoutList = null;
            m_cavityList = null;
        }

        public IList<Trace> TraceList
        {
            get { return m_traceList; }
            set { m_traceList = value; }
        }

        public IList<Keepout> KeepoutList
        {
            get { return m_keepoutList; }
            set { m_keepoutList = value; }
        }

        public IList<Keepin> KeepinList
        {
            get { return m_keepinList; }
            set { m_keepinList = value; }
        }

        public IList<FilledArea> FilledAreaList
        {
            get { return m_filledAreaList; }
            set { m_filledAreaList = value; }
        }

        public IList<Hole> HoleList
        {
            get { return m_holeList; }
            set { m_holeList = value; }
        }

        public IList<Pad> PadList
        {
            get { return m_padList; }
            set { m_padList = value; }
        }

        /// <summary>
        /// Figures carry their own FeatureLists, so code that walks all features must recurse
        /// through FigureList.
        /// </summary>
        public IList<Figure> FigureList
        {
            get { return m_figureList;}
            set { m_figureList = value; }
        }

        public IList<Cutout> CutoutList
        {
            get { return m_cutoutList;  }
            set { m_cutoutList = value;  }
        }

        public IList<Annotation> AnnotationList
        {
            get { return m_annotationList;  }
            set { m_annotationList = value; }
        }

        public IList<Graphic> GraphicList
        {
            get { return m_graphicList;}
            set { m_graphicList = value; }
        }

        public IList<Cavity> CavityList
        {
            get { return m_cavityList; }
            set { m_cavityList = value; }
        }
    }
}
