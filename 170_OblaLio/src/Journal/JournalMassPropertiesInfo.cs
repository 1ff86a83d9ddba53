using System;
using System.Globalization;

namespace OblaLio.Journal
{
    /// <summary>
    /// The mass properties of one body, as a journal's mass properties validation records them
    /// (<c>ValidateMassProperties=...</c>) and as replay measures them again. It round-trips through ToString and
    /// FromString: <c>hierName, volume, (x, y, z), surfaceArea, isLayout</c>, doubles in "R" under the invariant
    /// culture so the exact values come back; the name is all that stands before the last six values, so a comma
    /// in it does no harm.
    /// </summary>
    public class JournalMassPropertiesInfo
    {
        /// <summary>The journal line the expected values were read from (1-based); the update rewrites from it.</summary>
        public long lineNumberInJournalFile;

        /// <summary>Where the journal reader stood when the expected values were read.</summary>
        public JournalLineState journalLineState;

        /// <summary>The body measured, when the values were measured in this session; null when read from a journal.</summary>
        public INominalBody nomBody;

        public JournalMassPropertiesInfo(string hierName, double volume, double centerOfMassX, double centerOfMassY, double centerOfMassZ,
            double surfaceArea, bool isLayout, INominalBody nomBody = null)
        {
            HierName = hierName ?? string.Empty;
            Volume = volume;
            CenterOfMassX = centerOfMassX;
            CenterOfMassY = centerOfMassY;
            CenterOfMassZ = centerOfMassZ;
            SurfaceArea = surfaceArea;
            IsLayout = isLayout;
            this.nomBody = nomBody;
        }

        /// <summary>The body's name with the names of the components above it.</summary>
        public string HierName { get; private set; }

        public double Volume { get; private set; }

        public double CenterOfMassX { get; private set; }

        public double CenterOfMassY { get; private set; }

        public double CenterOfMassZ { get; private set; }

        public double SurfaceArea { get; private set; }

        public bool IsLayout { get; private set; }

        /// <summary>Set while lists are compared: this entry has been looked at (or matched).</summary>
        public bool Tagged { get; set; }

        /// <summary>Set when the entry found no equal in the other list.</summary>
        public bool Error { get; set; }

        public string HierNameToString()
        {
            return HierName;
        }

        public string VolumeToString()
        {
            return Volume.ToString("R", CultureInfo.InvariantCulture);
        }

        public string CenterOfMassToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:R}, {1:R}, {2:R})", CenterOfMassX, CenterOfMassY, CenterOfMassZ);
        }

        public string SurfaceAreaToString()
        {
            return SurfaceArea.ToString("R", CultureInfo.InvariantCulture);
        }

        public string IsLayoutToString()
        {
            return IsLayout.ToString(CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return HierNameToString() + ", " + VolumeToString() + ", " + CenterOfMassToString() + ", " + SurfaceAreaToString() + ", " + IsLayoutToString();
        }

        public static JournalMassPropertiesInfo FromString(string s)
        {
            // Brackets become spaces, as the other journal infos read them; the last six items are the values.
            string[] items = s.Replace('(', ' ').Replace(')', ' ').Split(',');
            int n = items.Length;
            if (n < 7)
            {
                throw new FormatException("Mass properties need a name and six values: " + s);
            }
            string hierName = string.Join(",", items, 0, n - 6).Trim();
            return new JournalMassPropertiesInfo(hierName,
                double.Parse(items[n - 6], CultureInfo.InvariantCulture),
                double.Parse(items[n - 5], CultureInfo.InvariantCulture),
                double.Parse(items[n - 4], CultureInfo.InvariantCulture),
                double.Parse(items[n - 3], CultureInfo.InvariantCulture),
                double.Parse(items[n - 2], CultureInfo.InvariantCulture),
                bool.Parse(items[n - 1].Trim()));
        }

        /// <summary>
        /// Equal when the name, the layout flag and every value are the same (the values as the journal holds
        /// them: the details form shows the differences and filters them by a tolerance).
        /// </summary>
        public override bool Equals(object obj)
        {
            JournalMassPropertiesInfo other = obj as JournalMassPropertiesInfo;
            return other != null &&
                   HierName == other.HierName &&
                   IsLayout == other.IsLayout &&
                   Volume.Equals(other.Volume) &&
                   CenterOfMassX.Equals(other.CenterOfMassX) &&
                   CenterOfMassY.Equals(other.CenterOfMassY) &&
                   CenterOfMassZ.Equals(other.CenterOfMassZ) &&
                   SurfaceArea.Equals(other.SurfaceArea);
        }

        public override int GetHashCode()
        {
            return HierName.GetHashCode() ^ Volume.GetHashCode() ^ SurfaceArea.GetHashCode();
        }
    }
}
