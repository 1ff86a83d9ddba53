/*
 * Holds the fillet data for a chain of edges, either a radius for each edge or a pair of setbacks
 * for each edge, with each edge keyed by an IMoniker<IEvaluation>. Each public constructor fills
 * exactly one of the two maps and leaves the other null. The rest of the class reads only the maps
 * that are present. Serialization writes each non-null map as an array of key/value pairs, and
 * SetObjectData rebuilds them from a FilletSelectionChain_v1. SameChainAs compares two chains by
 * their keys and compares lengths through Accuracy.EqualLengths instead of exact equality.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public sealed class FilletSelectionChain : ISerializable
    {
        /// <summary>
        /// Edge to fillet radius; null when the chain was built from setbacks.
        /// </summary>
        private Dictionary<IMoniker<IEvaluation>, double>? edgeToRadius;
        /// <summary>
        /// Edge to a pair of setbacks, read as First = left and Second = right by TryGetSetbacks;
        /// null when the chain was built from radii.
        /// </summary>
        private Dictionary<IMoniker<IEvaluation>, Pair<double, double>>? edgeToSetbacks;

        #region Serialization and Deserialization

        /// <summary>
        /// Leaves both maps null; SetObjectData is expected to fill them afterwards.
        /// </summary>
        internal FilletSelectionChain(IDeserializationProxy proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null map is not written at all, so its key is simply absent from the serialized
            // data.
            if (edgeToRadius != null)
            {
                info.AddValue("edgeToRadius", CollectionHelper.ToArray<KeyValuePair<IMoniker<IEvaluation>, double>>(edgeToRadius));
            }

            if (edgeToSetbacks != null)
            {
                info.AddValue("edgeToSetbacks", CollectionHelper.ToArray<KeyValuePair<IMoniker<IEvaluation>, Pair<double, double>>>(edgeToSetbacks));
            }

            // Registers FilletSelectionChain_v1 as the type for the saved data; SetObjectData
            // later reads back from an instance of that type.
            DeserializationProxy.SetType(info, typeof(FilletSelectionChain_v1));
        }

        internal void SetObjectData(FilletSelectionChain_v1 data)
        {
            // Both maps are cleared first, so no entry from an earlier state survives when this
            // chain is filled in again.
            edgeToRadius = null;
            edgeToSetbacks = null;

            if (data.edgeToRadius != null)
            {
                edgeToRadius = new Dictionary<IMoniker<IEvaluation>, double>();
                foreach (KeyValuePair<IMoniker<IEvaluation>, double> entry in data.edgeToRadius)
                {
                    edgeToRadius[entry.Key] = entry.Value;
                }

                // Only one map is restored; when radii are present the setbacks map stays null,
                // which matches the one-map shape the constructors produce.
                return;
            }

            if (data.edgeToSetbacks != null)
            {
                edgeToSetbacks = new Dictionary<IMoniker<IEvaluation>, Pair<double, double>>();
                foreach (KeyValuePair<IMoniker<IEvaluation>, Pair<double, double>> entry in data.edgeToSetbacks)
                {
                    edgeToSetbacks[entry.Key] = entry.Value;
                }
            }
        }

        #endregion Serialization and Deserialization

        public FilletSelectionChain(IDictionary<IMoniker<IEvaluation>, double> edgeToRadius)
        {
            // Copies the caller's dictionary, so later changes to it do not reach this chain.
            this.edgeToRadius = new Dictionary<IMoniker<IEvaluation>, double>(edgeToRadius);
        }

        public FilletSelectionChain(IDictionary<IMoniker<IEvaluation>, Pair<double, double>> edgeToSetbacks)
        {
            this.edgeToSetbacks = new Dictionary<IMoniker<IEvaluation>, Pair<double, double>>(edgeToSetbacks);
        }

        public ICollection<IMoniker<IEvaluation>> Edges
        {
            get
            {
                // A new collection is built on every call, so changing the result does not change
                // the chain.
                Set<IMoniker<IEvaluation>> edges = new Set<IMoniker<IEvaluation>>();
                if (edgeToRadius != null)
                {
                    edges.AddRange<IMoniker<IEvaluation>>(edgeToRadius.Keys);
                }

                if (edgeToSetbacks != null)
                {
                    edges.AddRange<IMoniker<IEvaluation>>(edgeToSetbacks.Keys);
                }

                return edges;
            }
        }

        public bool TryGetRadius(IMoniker<IEvaluation> moniker, out double radius)
        {
            // The out value is 0 whenever the method returns false, both when the chain holds
            // setbacks and when the edge is missing.
            radius = 0;
            if (edgeToRadius == null)
            {
                return false;
            }

            return edgeToRadius.TryGetValue(moniker, out radius);
        }

        public bool TryGetSetbacks(IMoniker<IEvaluation> moniker, out double left, out double right)
        {
            // Both outs stay 0 when the method returns false.
            left = 0;
            right = 0;
            if (edgeToSetbacks == null)
            {
                return false;
            }

            if (edgeToSetbacks.TryGetValue(moniker, out Pair<double, double> setbacks))
            {
                left = setbacks.First;
                right = setbacks.Second;
                return true;
            }

            return false;
        }

        public static bool SameChains(FilletSelectionChain? chain1, FilletSelectionChain? chain2)
        {
            // Two null chains count as the same chain.
            if (ReferenceEquals(chain1, chain2))
            {
                return true;
            }

            if (chain1 == null || chain2 == null)
            {
                return false;
            }

            return chain1.SameChainAs(chain2);
        }

        public bool SameChainAs(FilletSelectionChain? other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // A chain that holds neither map never matches anything, not even an equally empty
            // chain.
            if (edgeToRadius == null && edgeToSetbacks == null)
            {
                return false;
            }

            // Two null maps compare as equal, so a missing radius map on both sides passes. A
            // mismatch fails only when at least one side has radii. For example, radii {e: 2}
            // against setbacks {e: (1, 1)} gives sameRadii false while this chain has radii, so
            // the result is false.
            bool sameRadii = SameContentsAs(edgeToRadius, other.edgeToRadius);
            if (!sameRadii && (edgeToRadius != null || other.edgeToRadius != null))
            {
                return false;
            }

            bool sameSetbacks = SameContentsAs(edgeToSetbacks, other.edgeToSetbacks);
            if (!sameSetbacks && (edgeToSetbacks != null || other.edgeToSetbacks != null))
            {
                return false;
            }

            return sameRadii | sameSetbacks;
        }

        private static bool SameContentsAs(Dictionary<IMoniker<IEvaluation>, double>? dictionary1, Dictionary<IMoniker<IEvaluation>, double>? dictionary2)
        {
            if (ReferenceEquals(dictionary1, dictionary2))
            {
                return true;
            }

            if (dictionary1 == null || dictionary2 == null)
            {
                return false;
            }

            // With equal counts, finding every key of dictionary1 in dictionary2 means both hold
            // the same key set.
            if (dictionary1.Count != dictionary2.Count)
            {
                return false;
            }

            foreach (KeyValuePair<IMoniker<IEvaluation>, double> entry in dictionary1)
            {
                if (!dictionary2.TryGetValue(entry.Key, out double otherRadius))
                {
                    return false;
                }

                // Radii are compared with a length tolerance from Accuracy rather than with ==.
                if (!Accuracy.EqualLengths(entry.Value, otherRadius))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool SameContentsAs(Dictionary<IMoniker<IEvaluation>, Pair<double, double>>? dictionary1, Dictionary<IMoniker<IEvaluation>, Pair<double, double>>? dictionary2)
        {
            if (ReferenceEquals(dictionary1, dictionary2))
            {
                return true;
            }

            if (dictionary1 == null || dictionary2 == null)
            {
                return false;
            }

            if (dictionary1.Count != dictionary2.Count)
            {
                return false;
            }

            foreach (KeyValuePair<IMoniker<IEvaluation>, Pair<double, double>> entry in dictionary1)
            {
                if (!dictionary2.TryGetValue(entry.Key, out Pair<double, double> otherSetbacks))
                {
                    return false;
                }

                // Both setbacks must match for the pair to match; left and right are not compared
                // across each other.
                if (!Accuracy.EqualLengths(entry.Value.First, otherSetbacks.First) ||
                    !Accuracy.EqualLengths(entry.Value.Second, otherSetbacks.Second))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
