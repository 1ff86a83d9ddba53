/*
 * Models the header section of parsed data. Header holds keyword/value pairs as HeaderAttribute
 * objects, per-type counts as EntityCount objects, four string lists, and a scale and a version
 * number. All lists start as null and are assigned by whatever code fills the header.
 * FindAttribute looks up an attribute value by keyword.
 */
using System;
using System.Collections.Generic;


namespace Idf.Reader
{
    /// <summary>
    /// Pairs a type keyword with an integer count; both can be changed after construction.
    /// </summary>
    public class EntityCount
    {
        private string m_type;
        private int m_number;

        public EntityCount(string keyword, int value)
        {
            m_type = keyword;
            m_number = value;
        }
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        public int Number
        {
            get { return m_number; }
            set { m_number = value; }
        }
    }

    public class HeaderAttribute
    {
        private string m_keyword;
        private string m_value;
        public HeaderAttribute(string keyword, string value)
        {
            m_keyword = keyword;
            m_value = value;
        }
        public string Keyword
        {
            get { return m_keyword; }
            set { m_keyword = value; }
        }
        public string Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
    }

    public class Header
    {
        private IList<HeaderAttribute> m_attributes;
        private IList<EntityCount> m_entityCounts;
        private IList<string> m_CompParts;
        private IList<string> m_BoardParts;
        private IList<string> m_BoardAssys;
        private IList<string> m_Notes;
        private double m_scale;
        private double m_version;


        public Header()
        {
            m_attributes = null;
            m_entityCounts = null;
            m_CompParts = null;
            m_BoardParts = null;
            m_BoardAssys = null;
            m_Notes = null;
            // Scale and Version start at 0.0, so a zero can mean either "never assigned" or "read
            // as zero".
            m_scale = 0.0;
            m_version = 0.0;
        }

        public IList<EntityCount> EntityCounts
        {
            get { return m_entityCounts; }
            set { m_entityCounts = value; }
        }

        public IList<HeaderAttribute> HeaderAttributes
        {
            get { return m_attributes; }
            set { m_attributes = value; }
        }
        public IList<string> CompParts
        {
            get { return m_CompParts; }
            set { m_CompParts = value; }
        }
        public IList<string> BoardParts
        {
            get { return m_BoardParts; }
            set { m_BoardParts = value; }
        }
        public IList<string> BoardAssys
        {
            get { return m_BoardAssys; }
            set { m_BoardAssys = value; }
        }
        public IList<string> Notes
        {
            get { return m_Notes; }
            set { m_Notes = value; }
        }
        public double Scale
        {
            get { return m_scale; }
            set { m_scale = value; }
        }
        public double Version
        {
            get { return m_version; }
            set { m_version = value; }
        }

        /// <summary>
        /// Scans HeaderAttributes in order and returns the Value of the first pair whose Keyword is
        /// exactly equal to key, using case-sensitive ordinal comparison. For pairs ("UNITS","MM")
        /// and ("UNITS","THOU"), FindAttribute("UNITS") returns "MM", and FindAttribute("units")
        /// returns null. HeaderAttributes must be set first: the constructor leaves it null, and a
        /// foreach over null throws NullReferenceException.
        /// </summary>
        public string FindAttribute(string key)
        {
            foreach (HeaderAttribute ac in HeaderAttributes)
                if (ac.Keyword == key)
                    return ac.Value;

            // A null return means no match, but callers cannot tell it apart from a matching pair
            // whose stored Value is null.
            return null;
        }

    }
}
