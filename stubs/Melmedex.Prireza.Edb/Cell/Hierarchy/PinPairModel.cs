// Stand-in for the electronics layout database library's PinPairModel: the RLC values of pin pairs of a component,
// in the order the pairs were set.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class PinPairModel : ComponentModel
    {
        private List<KeyValuePair<PinPair, Rlc>> pairs = new List<KeyValuePair<PinPair, Rlc>>();

        public IEnumerable<PinPair> PinPairs => pairs.Select(p => p.Key).ToList();

        /// <summary>
        /// The RLC of the pair (pins compare by name); null when the pair has none.
        /// </summary>
        public Rlc GetPinPairRlc(PinPair pair)
        {
            int i = IndexOf(pair);
            return i < 0 ? null : Copy(pairs[i].Value);
        }

        public bool SetPinPairRlc(PinPair pair, Rlc rlc)
        {
            if (pair == null || rlc == null)
            {
                return false;
            }
            int i = IndexOf(pair);
            var entry = new KeyValuePair<PinPair, Rlc>(new PinPair(pair.FirstPin, pair.SecondPin), Copy(rlc));
            if (i < 0)
            {
                pairs.Add(entry);
            }
            else
            {
                pairs[i] = entry;
            }
            return true;
        }

        public override ComponentModel Clone()
        {
            var copy = (PinPairModel)base.Clone();
            copy.pairs = pairs.Select(p => new KeyValuePair<PinPair, Rlc>(p.Key, Copy(p.Value))).ToList();
            return copy;
        }

        private int IndexOf(PinPair pair)
        {
            return pairs.FindIndex(p => p.Key.FirstPin == pair.FirstPin && p.Key.SecondPin == pair.SecondPin);
        }

        private static Rlc Copy(Rlc rlc)
        {
            return new Rlc
            {
                R = rlc.R, L = rlc.L, C = rlc.C,
                REnabled = rlc.REnabled, LEnabled = rlc.LEnabled, CEnabled = rlc.CEnabled,
                IsParallel = rlc.IsParallel,
            };
        }
    }
}
