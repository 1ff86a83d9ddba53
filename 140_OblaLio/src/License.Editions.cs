using System;
using System.Collections.Generic;

namespace OblaLio
{
    // Edition stamps: the stamp a saved document carries, its rank among the editions, and the
    // watermark that a lower edition puts on the documents of a session.
    public partial class License
    {
        // The stamp strings a document is saved with.
        // The licence data (edition stamps) is not in the repository: every stamp is empty.
        public static class InternalEditionStrings
        {
            public const string Engineer = "";
            public const string HomeEdition = "";
            public const string LTEdition = "";
            public const string LTXEdition = "";
            public const string ProfessionalEdition = "";
            public const string StartEdition = "";
            public const string StudentEdition = "";
            public const string TorbeFen = "";
            public const string Viewer = "";
        }

        // Edition stamp -> rank (a higher rank prevails in file stamping).
        // The licence data (edition stamps and their ranks) is not in the repository: the table is empty.
        private static readonly Dictionary<string, int> EditionRanks = new Dictionary<string, int>();

        /// <summary>
        /// The rank of an edition stamp, or -1 when the stamp is none of the known editions.
        /// </summary>
        private static int GetRank(string editionString)
        {
            int rank;
            if (editionString != null && EditionRanks.TryGetValue(editionString, out rank))
            {
                return rank;
            }
            return -1;
        }

        /// <summary>
        /// True when a loaded document's stamp is one of the known editions.
        /// </summary>
        public bool IsValidEdition(string editionString)
        {
            return !IsInvalid(editionString);
        }

        /// <summary>
        /// The watermark when no document is given: the one this licence puts on its own work.
        /// </summary>
        public string GetDefaultWatermarkString()
        {
            return WatermarkString;
        }

        /// <summary>
        /// The lowest ranked of the watermarked editions given, or an empty string when none is
        /// watermarked.
        /// </summary>
        public string GetLowestWatermark(IEnumerable<string> editionStrings)
        {
            string lowest = string.Empty;
            foreach (string edition in editionStrings)
            {
                if (!IsWatermarkedEdition(edition))
                {
                    continue;
                }
                if (string.IsNullOrEmpty(lowest) || CompareEditions(edition, lowest) < 0)
                {
                    lowest = edition;
                }
            }
            return lowest;
        }

        /// <summary>
        /// The watermark of a document whose related documents carry minWatermark at the lowest:
        /// the lower of that and this licence's own watermark.
        /// </summary>
        public string GetWatermarkForDocument(string minWatermark)
        {
            string own = GetDefaultWatermarkString();
            if (string.IsNullOrEmpty(minWatermark))
            {
                return own;
            }
            if (string.IsNullOrEmpty(own))
            {
                return minWatermark;
            }
            return CompareEditions(own, minWatermark) <= 0 ? own : minWatermark;
        }
    }
}
