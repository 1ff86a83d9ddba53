/*
 * Property block held by entities, board parts and features: a padstack name, a part number, an XY
 * location, two component heights and three electrical values.
 */
using System;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using OblaLio;

namespace Idf.Reader
{
    public class Properties
    {
        private String m_padstackName;
        private String m_partNumber;
        private Double[] m_xyLoc;
        private Double m_kiCompHeight;
        private Double m_koCompHeight;
        private Double m_el_Power_Nominal;
        private Double m_el_Tolerance;
        private Double m_el_capacitance;

        /// <summary>
        /// Numbers start at 0.0, and the strings and the location start null, so a value of 0.0
        /// cannot be told apart from one that was never set.
        /// </summary>
        public Properties()
        {
            m_padstackName = null;
            m_partNumber = null;
            m_xyLoc = null;
            m_kiCompHeight = 0.0;
            m_koCompHeight = 0.0;
            m_el_Power_Nominal = 0.0;
            m_el_Tolerance = 0.0;
            m_el_capacitance = 0.0;
        }

        public String PadStackName
        {
            get { return m_padstackName;}
            set { m_padstackName = value;}
        }

        /// <summary>
        /// Holds a part number separately from ComponentInstance.PartNumber and
        /// BoardAssembly.PartNumber, and nothing here keeps them equal.
        /// </summary>
        public String Part_Number
        {
            get { return m_partNumber;  }
            set { m_partNumber = value; }
        }

        /// <summary>
        /// The location array's length is not checked.
        /// </summary>
        public Double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }

        /// <summary>
        /// KICompHeight and KOCompHeight are stored independently, with no ordering check between
        /// them.
        /// </summary>
        public Double KICompHeight
        {
            get { return m_kiCompHeight; }
            set { m_kiCompHeight = value; }
        }

        public Double KOCompHeight
        {
            get { return m_koCompHeight;}
            set { m_koCompHeight = value; }
        }

        public Double EL_Power_Nominal
        {
            get { return m_el_Power_Nominal; }
            set { m_el_Power_Nominal = value; }
        }

        public Double EL_Tolerance
        {
            get { return m_el_Tolerance; }
            set { m_el_Tolerance = value; }
        }

        public Double EL_Capacitance
        {
            get { return m_el_capacitance; }
            set { m_el_capacitance = value; }
        }
        
    }
}
