/*
 * A topology label that names one document object or topology, with an optional prefix and index,
 * and builds its text through TopologyLabel.JoinString. Equality and hashing use only the
 * referenced object and the index, so labels that differ only in prefix are equal.
 */
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;

namespace SyreNor
{
    internal class SimpleLabel : TopologyLabel
    {
        /// <summary>
        /// Holds either an IDocObject or a Topology, depending on the constructor used; subclasses
        /// may replace it after construction.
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

        public SimpleLabel(IDocObject docObject)
            : this(docObject, 0)
        {
        }

        public SimpleLabel(Topology topology)
            : this(topology, 0)
        {
        }

        public SimpleLabel(IDocObject docObject, string prefix)
            : this(docObject, prefix, 0)
        {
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
        /// Copies only the referenced object from the other label; its prefix and index are
        /// replaced by the arguments.
        /// </summary>
        public SimpleLabel(SimpleLabel label, string prefix, int index)
        {
            DocObjectOrProcessingBodyOrTopology = label.DocObjectOrProcessingBodyOrTopology;
            Index = index;
            Prefix = prefix;
        }

        public override string ToString()
        {
            // An index of 0 is left out of the text. For example, index 2 with prefix "p" on a
            // document object with moniker text M gives "2,p,M", while index 0 with an empty
            // prefix gives just "M".
            if (Index == 0)
            {
                return TopologyLabel.JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
            }

            return TopologyLabel.JoinString(Index, Prefix, DocObjectOrProcessingBodyOrTopology);
        }

        public override bool Equals(object obj)
        {
            SimpleLabel label = obj as SimpleLabel;

            if (label == null)
            {
                return false;
            }

            // Compares the objects by reference, not by value, and ignores Prefix.
            return label.DocObjectOrProcessingBodyOrTopology == this.DocObjectOrProcessingBodyOrTopology &&
                label.Index == this.Index;
        }

        public override int GetHashCode()
        {
            return DocObjectOrProcessingBodyOrTopology.GetHashCode() ^ Index.GetHashCode();
        }
    }
}
