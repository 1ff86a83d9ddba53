/*
 * Builds comma-joined text labels for modeler objects: doc objects or topology with an optional
 * index and prefix, design bodies and beam collections whose format depends on the saved version
 * and build of the assembly, and the start or end vertex of an edge. Each ToString passes its
 * parts to JoinString, which writes doc objects as their moniker text and other items as their
 * ToString text. Equals and GetHashCode pair the referenced object, compared by reference or
 * through its Master, with the index or the vertex end, so labels can serve as dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.DSPartMgrTypes;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;

namespace SyreNor
{
    public abstract class TopologyLabel
    {
        public abstract string ToString();

        public static TopologyLabel FromString(Document doc, string text)
        {
            return null;
        }

        /// <summary>
        /// Writes the items in order with a comma after each one except the last. An empty string
        /// item is skipped, and no comma follows the marker string "@#$%=". For example, (2, "", a
        /// body with moniker M) gives "2,M", while ("x", "") gives "x," because the comma after x
        /// is written before the empty item is seen.
        /// </summary>
        public static string JoinString(params object[] items)
        {
            string value = string.Empty;
            for (int ii = 0; ii < items.Length; ii++)
            {
                object value2 = items[ii];
                // Doc objects are checked first so that they appear as moniker text rather than as
                // their own ToString.
                IDocObject docObject = value2 as IDocObject;
                if (docObject != null)
                {
                    string value3 = docObject.Moniker.ToString();
                    value += value3;
                    if (ii != items.Length - 1)
                    {
                        value += ",";
                    }
                }
                else
                {
                    string str = value2.ToString();
                    if (!string.IsNullOrEmpty((string)str))
                    {
                        value += str;
                        if (str != "@#$%=" && ii != items.Length - 1)
                        {
                            value += ",";
                        }
                    }
                }
            }
            return value;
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

    internal class SimpleLabel : TopologyLabel
    {
        /// <summary>
        /// Holds whatever the chosen constructor was given; Equals compares it by reference.
        /// </summary>
        public object DocObjectOrProcessingBodyOrTopology;
        
        public int Index;
        
        public string Prefix;

        public SimpleLabel(IDocObject docObject , int index)
        {
            this.DocObjectOrProcessingBodyOrTopology = docObject;
            this.Index = index;
            this.Prefix = string.Empty;
        }

        public SimpleLabel(IDocObject docObject, string prefix, int index)
        {
            this.DocObjectOrProcessingBodyOrTopology = docObject;
            this.Index = index;
            this.Prefix = prefix;
        }

        public SimpleLabel(Topology topology, int index)
        {
            this.DocObjectOrProcessingBodyOrTopology = topology;
            this.Index = index;
            this.Prefix = string.Empty;
        }

        /// <summary>
        /// Copies only the referenced object from label; the prefix and index are replaced by the
        /// new values.
        /// </summary>
        public SimpleLabel(SimpleLabel label, string prefix, int index)
        {
            this.DocObjectOrProcessingBodyOrTopology = label.DocObjectOrProcessingBodyOrTopology;
            this.Index = index;
            this.Prefix = prefix;
        }

        public override string ToString()
        {
            // An index of 0 is left out of the text, so with an empty prefix and moniker M, Index
            // 0 gives "M" and Index 3 gives "3,M".
            return (this.Index == 0) ? TopologyLabel.JoinString(new object[]
			{
				this.Prefix,
				this.DocObjectOrProcessingBodyOrTopology
			}) : TopologyLabel.JoinString(new object[]
			{
				this.Index,
				this.Prefix,
				this.DocObjectOrProcessingBodyOrTopology
			});
        }

        /// <summary>
        /// Prefix plays no part in Equals or GetHashCode, so labels that differ only in prefix are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            SimpleLabel simpleLabel = obj as SimpleLabel;
            return simpleLabel != null && simpleLabel.DocObjectOrProcessingBodyOrTopology == this.DocObjectOrProcessingBodyOrTopology && simpleLabel.Index == this.Index;
        }

        public override int GetHashCode()
        {
            return this.DocObjectOrProcessingBodyOrTopology.GetHashCode() ^ this.Index.GetHashCode();
        }
    }

    internal class VersionedStandardBodyLabel : SimpleLabel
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
            // A value below either threshold selects the older format, which writes the master
            // before the marker and the occurrence after it.
            if (_assemblySavedVersion < 180 || _assemblySavedBuildDate < 20160912)
            {
                IDesignBody designBody = DocObjectOrProcessingBodyOrTopology as IDesignBody;
                // With Index 3, master moniker P and body moniker B, this gives "3,P,@#$%=3,B";
                // with Index 0 it gives "P,@#$%=B".
                return (Index == 0) ?
                    JoinString(designBody.Master, "@#$%=", DocObjectOrProcessingBodyOrTopology) :
                    JoinString(Index, designBody.Master, "@#$%=", Index, DocObjectOrProcessingBodyOrTopology);
            }
            else
            {
                return (Index == 0) ?
                    JoinString(Prefix, DocObjectOrProcessingBodyOrTopology) :
                    JoinString(Index, Prefix, DocObjectOrProcessingBodyOrTopology);
            }
        }

        public override bool Equals(object obj)
        {
            VersionedStandardBodyLabel simpleLabel = obj as VersionedStandardBodyLabel;
            if (simpleLabel == null)
            {
                return false;
            }

            // Equality goes through Master, so two occurrences of the same master with the same
            // index are equal even when the bodies differ; the hash uses the master's moniker to
            // stay consistent with this.
            IDesignBody maybeMaster = simpleLabel.DocObjectOrProcessingBodyOrTopology as IDesignBody;
            IDesignBody thisMaster = DocObjectOrProcessingBodyOrTopology as IDesignBody;

            return (maybeMaster.Master == thisMaster.Master && simpleLabel.Index == Index);
        }

        public override int GetHashCode()
        {
            return (DocObjectOrProcessingBodyOrTopology as IDesignBody).Master.Moniker.GetHashCode() ^ Index.GetHashCode();
        }
    }

    internal class VersionedBeamBodyCollectionLabel : SimpleLabel
    {
        private readonly int _assemblySavedVersion;
        private readonly int _assemblySavedBuildDate;

        private IDictionary<Edge, IBeam> _edgeToBeamOccs;
        
        public VersionedBeamBodyCollectionLabel(IDictionary<Edge, IBeam> edgeToBeamOccs, string prefix,
            int assemblySavedVersion, int assemblySavedBuildDate)
            : base((IDocObject)null, prefix, 0)
        {
            _assemblySavedVersion = assemblySavedVersion;
            _assemblySavedBuildDate = assemblySavedBuildDate;
            _edgeToBeamOccs = edgeToBeamOccs;
            // Picks the beam whose moniker text sorts first, so the choice does not depend on
            // dictionary order; First throws InvalidOperationException for an empty dictionary.
            // The inherited Equals compares this beam and index 0.
            DocObjectOrProcessingBodyOrTopology = _edgeToBeamOccs.Values.OrderBy(x => x.Moniker.ToString()).First();
        }

        public override string ToString()
        {
            if (_assemblySavedVersion < 202 || _assemblySavedBuildDate < 20200130)
            {
                // The older format also writes the beam from the dictionary's last entry in
                // enumeration order, followed by the marker.
                IBeam masterBeam = _edgeToBeamOccs.Last().Value;
                return JoinString(Prefix, masterBeam, "@#$%=", Prefix, DocObjectOrProcessingBodyOrTopology);
            }
            else
            {
                // With prefix "B" and a first-sorted beam with moniker M, this gives "B,M".
                return JoinString(Prefix, DocObjectOrProcessingBodyOrTopology);
            }
        }
    }

    internal class VertexLabel : TopologyLabel
    {
        public IDesignEdge DesignEdge;
        public bool IsStart;

        public VertexLabel(IDesignEdge desEdge, bool start)
        {
            this.DesignEdge = desEdge;
            this.IsStart = start;
        }

        public override string ToString()
        {
            // Writes "S" or "E" followed by the edge moniker, such as "S,M" for the start vertex
            // of edge M.
            return TopologyLabel.JoinString(new object[]
			{
				this.IsStart ? "S" : "E",
				this.DesignEdge
			});
        }

        public override bool Equals(object obj)
        {
            VertexLabel vertexLabel = obj as VertexLabel;
            return vertexLabel != null && vertexLabel.DesignEdge == this.DesignEdge && vertexLabel.IsStart == this.IsStart;
        }

        public override int GetHashCode()
        {
            // Only the edge is hashed, so the start and end labels of one edge share a hash code
            // and only Equals tells them apart.
            return this.DesignEdge.GetHashCode();
        }
    }
}
