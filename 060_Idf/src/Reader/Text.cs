/*
 * Defines annotation-related types. Annotation groups an Entities container under a level string.
 * Pin records a type, an identifier and a location array. Leader combines a Curve with arrowhead
 * flags and properties. Text holds a string together with its color, position, size, rotation,
 * slant, mirror flag and font. Each type keeps whatever its setters are given, starting from the
 * defaults set in its constructor.
 */
using System;

using System.Drawing;

namespace Idf.Reader
{
    public class Annotation : FeatureBase
    {
        private string m_level;
        /// <summary>
        /// Stays null until assigned, so callers must check for null before reading the lists
        /// inside it.
        /// </summary>
        private Entities m_entities;
        public Annotation()
        {
            m_level = null;
            m_entities = null;
        }

        public string Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        public Entities Entities
        {
            get { return m_entities; }
            set { m_entities = value; }
        }

    }

    public class Pin : Idf_BaseEntity
    {
        private string m_type;
        private string m_pinId;
        /// <summary>
        /// No length is enforced, and the array reference is stored as given, so changes the caller
        /// later makes to the array change this pin's location.
        /// </summary>
        private double[] m_xyLoc;

        public Pin()
        {
            m_type = null;
            m_pinId = null;
            m_xyLoc = null;
        }

        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public string PinId
        {
            get { return m_pinId; }
            set { m_pinId = value; }
        }
        public double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }
    }

    public class Leader : Idf_BaseEntity
    {
        /// <summary>
        /// Both flags default to false: the leader has no arrowheads at either end unless they are
        /// set.
        /// </summary>
        private bool m_arrowStart;
        private bool m_arrowEnd;
        private Curve m_curve;
        private Properties m_properties;


        public Leader()
        {
            m_arrowStart = false;
            m_arrowEnd = false;
            m_curve = null;
            m_properties = null;

        }

        public bool ArrowStart
        {
            get { return m_arrowStart; }
            set { m_arrowStart = value; }
        }
        public bool ArrowEnd
        {
            get { return m_arrowEnd; }
            set { m_arrowEnd = value; }
        }
        public Curve Curve
        {
            get { return m_curve; }
            set { m_curve = value; }
        }
        public Properties Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }
    }

    public class Text : Idf_BaseEntity
    {
        private Color m_color;
        private string m_textString;
        private double[] m_xyLoc;
        private double m_height;
        private double m_width;
        private double m_rotation;
        private double m_slant;
        private bool m_mirror;
        private string m_font;

        public Text()
        {
            // Color.Empty is not equal to any named color, including Black, so Color.IsEmpty tells
            // whether a color was ever assigned.
            m_color = Color.Empty;
            m_textString = null;
            m_xyLoc = null;
            // Height, width, rotation and slant all start at 0.0, so a zero height can mean either
            // unset or really zero.
            m_height = 0.0;
            m_width = 0.0;
            m_rotation = 0.0;
            m_slant = 0.0;
            m_mirror = false;
            m_font = null;

        }

        public Color Color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        public string TextString
        {
            get { return m_textString; }
            set { m_textString = value; }
        }
        public double[] XYLoc
        {
            get { return m_xyLoc; }
            set { m_xyLoc = value; }
        }
        public double Height
        {
            get { return m_height; }
            set { m_height = value; }
        }
        public double Width
        {
            get { return m_width; }
            set { m_width = value; }
        }
        public double Rotation
        {
            get { return m_rotation; }
            set { m_rotation = value; }
        }
        public double Slant
        {
            get { return m_slant; }
            set { m_slant = value; }
        }
        public bool Mirror
        {
            get { return m_mirror; }
            set { m_mirror = value; }
        }
        public string Font
        {
            get { return m_font; }
            set { m_font = value; }
        }
    }
}
