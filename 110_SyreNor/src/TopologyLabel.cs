/*
 * Turns document objects, topology and edge ends into comma-joined text keys and defines equality
 * for them, so the same entity gives the same key and compares equal. Every label subclass here
 * builds its text with JoinString, where document objects contribute their moniker text and other
 * items their ToString text. SimpleLabel pairs an object with an index and a prefix.
 * VersionedStandardBodyLabel keys a design body by its master and picks one of two text layouts
 * from the saved assembly's version values. VertexLabel names the start or end of a design edge.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Modeler;

namespace SyreNor
{
    public abstract class TopologyLabel
    {
        public abstract override string ToString();

        public static TopologyLabel FromString(Document doc, string text)
        {
            return null;
        }

        /// <summary>
        /// A comma follows each emitted item except the last one, and the marker literal is
        /// appended without a following comma, so it runs straight into the next item. Non-document
        /// items whose text is null or empty are dropped. For example, (2, "", body) gives "2," and
        /// then the body's moniker, because the empty prefix is skipped.
        /// </summary>
        public static string JoinString(params object[] items)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < items.Length; ++i)
            {
                object item = items[i];

                if (item is IDocObject)
                {
                    string moniker = ((IDocObject)item).Moniker.ToString();
                    sb.Append(moniker);
                    if (i != items.Length - 1)
                        sb.Append(",");
                }
                else
                {
                    string s = item.ToString();
                    if (!string.IsNullOrEmpty(s))
                    {
                        sb.Append(s);
                        if (s != "@#$%=" && i != items.Length - 1)
                            sb.Append(",");
                    }
                }
            }

            return sb.ToString();
        }

        private static object ParseItem(string text, ref int i)
        {
            return null;
        }

        private static List<object> ParseItems(string text)
        {
            return null;
        }

        private static IDocObject GetDocObject(Document doc, object item)
        {
            return null;
        }

        private static TopologyLabel CreateLabel(Document doc, string text)
        {
            return null;
        }
    }

    // Some IDocObject (or Topology) and an ordinal.
    class SimpleLabel : TopologyLabel
    {
        /// <summary>
        /// Holds either a document object or a topology, depending on the constructor used. Equals
        /// compares it by reference, because == on object is reference equality.
        /// </summary>
        public object DocObjectOrProcessingBodyOrTopology;
        public int Index;

        public string Prefix;

        public SimpleLabel(IDocObject docObject, int index)
        {
            DocObjectOrProcessingBodyOrTopology = docObject;
            Index = index;
            Prefix = string.Empty;
        }

        public SimpleLabel(IDocObject docObject, string prefix, int index)
        {
            DocObjectOrProcessingBodyOrTopology = docObject;
            Index = index;
            Prefix = prefix;
        }

        public SimpleLabel(Topology topology, int index)
        {
            DocObjectOrProcessingBodyOrTopology = topology;
            Index = index;
            Prefix = string.Empty;
        }

        /// <summary>
        /// Takes the target object from another label but uses the new prefix and index.
        /// </summary>
        public SimpleLabel(SimpleLabel label, string prefix, int index)
        {
            DocObjectOrProcessingBodyOrTopology = label.DocObjectOrProcessingBodyOrTopology;
            Index = index;
            Prefix = prefix;
        }

        public override string ToString()
        {
            // Index 0 leaves the index out: with prefix "p" the text is "p," followed by the
            // moniker. Index 3 with an empty prefix gives "3," followed by the moniker.
            if (Index == 0)
                return JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
            else
                return JoinString(Index, Prefix, DocObjectOrProcessingBodyOrTopology);
        }

        public override bool Equals(object obj)
        {
            // Prefix is not part of equality, so labels that differ only by prefix are equal.
            // GetHashCode ignores it too, which keeps the two consistent.
            SimpleLabel other = obj as SimpleLabel;
            if (other == null)
                return false;

            return other.DocObjectOrProcessingBodyOrTopology == DocObjectOrProcessingBodyOrTopology
                && other.Index == Index;
        }

        public override int GetHashCode()
        {
            return DocObjectOrProcessingBodyOrTopology.GetHashCode() ^ Index.GetHashCode();
        }
    }

    // Some IDocObject (or Topology) and an ordinal.
    // In 18.2 or before, this is not unique as we use SAT file to import,
    // and if the document contains instances of a same design body, more than one versioned
    // labels will be generated, then caused the import of "the same body" multiple times.
    // In 19, we identify the label by the design body master.
    class VersionedStandardBodyLabel : SimpleLabel
    {
        private readonly int _assemblySavedVersion;
        private readonly int _assemblySavedBuildDate;

        public VersionedStandardBodyLabel(IDesignBody designBody, int index, int assemblySavedVersion, int assemblySavedBuildDate)
            : base(designBody, index)
        {
            _assemblySavedVersion = assemblySavedVersion;
            _assemblySavedBuildDate = assemblySavedBuildDate;

            DocObjectOrProcessingBodyOrTopology = designBody;
        }

        public override string ToString()
        {
            // When either saved value is below its threshold, the older layout keyed on the body
            // master is used. For index 0 that is the master's moniker, a comma, the marker and
            // then the body's moniker with nothing in between. A non-zero index appears both first
            // and again right after the marker. Otherwise the text matches SimpleLabel.
            if (_assemblySavedVersion < 180 || _assemblySavedBuildDate < 20160912)
            {
                IDesignBody dBody = DocObjectOrProcessingBodyOrTopology as IDesignBody;
                if (Index == 0)
                    return JoinString(dBody.Master, "@#$%=", DocObjectOrProcessingBodyOrTopology);
                else
                    return JoinString(Index, dBody.Master, "@#$%=", Index, DocObjectOrProcessingBodyOrTopology);
            }
            else
            {
                if (Index == 0)
                    return JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
                else
                    return JoinString(Index, Prefix, DocObjectOrProcessingBodyOrTopology);
            }
        }

        public override bool Equals(object obj)
        {
            // Two labels are equal when their bodies share the same master object by reference and
            // their indexes match, so separate occurrences of one master collapse into one label.
            // Both sides are expected to hold design bodies.
            VersionedStandardBodyLabel other = obj as VersionedStandardBodyLabel;
            if (other == null)
                return false;

            IDesignBody otherBodyMaster = other.DocObjectOrProcessingBodyOrTopology as IDesignBody;
            IDesignBody thisBodyMaster = DocObjectOrProcessingBodyOrTopology as IDesignBody;

            return ReferenceEquals(otherBodyMaster.Master, thisBodyMaster.Master)
                && other.Index == Index;
        }

        public override int GetHashCode()
        {
            // The hash comes from the master's moniker rather than from the body itself, matching
            // Equals, which also looks only at the master.
            return (((DocObjectOrProcessingBodyOrTopology as IDesignBody).Master.Moniker) as object).GetHashCode() ^ Index.GetHashCode();
        }
    }

    // A topology and the direction of one end of an edge using it.
    class VertexLabel : TopologyLabel
    {
        public IDesignEdge DesignEdge;
        public bool IsStart;

        // start = true indicates the pstart of the edge.
        public VertexLabel(IDesignEdge desEdge, bool start)
        {
            DesignEdge = desEdge;
            IsStart = start;
        }

        public override string ToString()
        {
            // The text is "S" or "E", a comma, and then the edge's moniker.
            return JoinString((IsStart ? "S" : "E"), DesignEdge);
        }

        public override bool Equals(object obj)
        {
            VertexLabel other = obj as VertexLabel;
            if (other == null)
                return false;

            return ReferenceEquals(other.DesignEdge, DesignEdge)
                && other.IsStart == IsStart;
        }

        public override int GetHashCode()
        {
            // The hash ignores IsStart, so both ends of an edge share a hash and only Equals tells
            // them apart.
            return ((object)DesignEdge).GetHashCode();
        }
    }
}
