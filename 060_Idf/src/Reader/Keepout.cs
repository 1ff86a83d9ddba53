/*
 * Represents keep-in and keep-out regions. Keepinout adds shared data to FeatureBase: layer names,
 * a boundary Outline, a height, a board side and a region type. Keepout and Keepin derive from it
 * without adding members, so the class of an object is what tells the two kinds apart.
 */
using System;
using System.Collections.Generic;

namespace Idf.Reader
{
    public class Keepinout : FeatureBase
    {
        private IList<string> m_layers;
        private Outline m_outline;  
        private double m_dHeight;
        private BoardSide m_BoardSide;
        private KeepinoutType m_eKeepinoutType;


        public Keepinout()
        {
            m_layers = null;
            m_outline = null;
            m_dHeight = 0.0;
            // A new region defaults to the top side, height 0.0 and UNKNOWN type; callers must set
            // these when the source gives other values.
            m_BoardSide = BoardSide.TOP;
            m_eKeepinoutType = KeepinoutType.UNKNOWN;
        }

        public IList<string> Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }
        public Outline Outline
        {
            get { return m_outline; }
            set { m_outline = value; }
        }
        public double Height
        {
            get { return m_dHeight; }
            set { m_dHeight = value; }
        }

        public BoardSide Side
        {
            get { return m_BoardSide; }
            set { m_BoardSide = value; }
        }

        public KeepinoutType Type
        {
            get { return m_eKeepinoutType; }
            set { m_eKeepinoutType = value; }
        }
    }

    /// <summary>
    /// Neither subclass constructor sets Type, so it stays UNKNOWN until assigned, whichever
    /// subclass is used.
    /// </summary>
    public class Keepout : Keepinout
    {
        public Keepout()
        {
        }
    }

    public class Keepin : Keepinout
    {
        public Keepin()
        {
        }
    }
}
