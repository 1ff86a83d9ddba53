/*
 * Loads drill size tables from XML files found on a search path, caches them by file name, and
 * looks up drill sizes by name or by diameter. A private singleton database scans every directory
 * of the search path on first use and passes each .xml file to DoLoad. DoLoad deserializes a
 * proxy, copies its units, type, match flag and sizes into a DrillSizeTable, and divides every
 * diameter by the units' length factor. Static lookups walk the cached tables in the order the
 * association enumerates them. Each table is a read-only list kept sorted, with a name index
 * alongside.
 */
using System;
using System.Collections.Generic;
// ReSharper disable AccessToStaticMemberViaDerivedType
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using Units = OblaLio.Numeric.Units;


#pragma warning disable 1591

namespace OblaLio
{

    /// <summary>
    /// XML shape of one table file: DoLoad reads a file into this proxy and then copies its fields
    /// into a DrillSizeTable.
    /// </summary>
    [Serializable]
    [XmlRoot("DrillSizeTable", Namespace = DrillSizeTable.DrillSizeTableNamespace)]
    public class DrillSizeTableProxy
    {
        
        internal DrillSizeTableProxy(string units, DrillSize[] drillSizes, double dr, string series,
            bool showThreadDesignationInDiameterDimension)
        {
            this.units = units;
            this.drillSizes = drillSizes;
        }

        /// <summary>
        /// Parameterless constructor used when the serializer creates the proxy during
        /// deserialization.
        /// </summary>
        protected internal DrillSizeTableProxy()
        {
        }

        /// <summary>
        /// Units symbol string; SerializableUnits throws SerializationException if it is null,
        /// empty or not recognised.
        /// </summary>
        public string Units
        {
            get => units;
            set => units = value;
        }

        public string Type
        {
            get => type;
            set => type = value;
        }

        /// <summary>
        /// Selects the lookup mode of the table: tables with true are searched only by diameter,
        /// and tables with false only by name, in FindDrillSize(string, double?).
        /// </summary>
        public bool MatchDiameter
        {
            get => matchDiameter;
            set => matchDiameter = value;
        }

        public DrillSize[] DrillSizes
        {
            get => drillSizes;
            set => drillSizes = value;
        }

        private string units;
        private string type;
        private bool matchDiameter;
        private DrillSize[] drillSizes;
    }


    /// <summary>
    /// Read-only list of drill sizes, kept sorted, with a name-to-size dictionary that is rebuilt
    /// whenever the sizes are replaced.
    /// </summary>
    public class DrillSizeTable : ReadOnlyList<DrillSize>
    {
        public const string DrillSizeTableNamespace = "http://www.oblalio.com/drillSizeTableVersion1";
        internal const string DrillSizeTableNamespacePrefix = "drill";
        /// <summary>
        /// One serializer instance is shared by every load.
        /// </summary>
        private static readonly XmlSerializer<DrillSizeTableProxy> serializer = new XmlSerializer<DrillSizeTableProxy>();

        
        /// <summary>
        /// A null or empty name fails without touching the database; otherwise the key is matched
        /// case-insensitively against file names without extension. The first access to Instance
        /// triggers the scan of the search path.
        /// </summary>
        public static bool TryGetTable(string name, out DrillSizeTable table)
        {
            if (string.IsNullOrEmpty(name))
            {
                return TryGetHelper.Failed(out table);
            }
            return DrillSizeTableDB.Instance.DrillSizeTables.TryGetValue(name, out table);
        }

        /// <summary>
        /// If a table with the same file name (without extension) is already cached, the cached
        /// table is returned, even when fileName points to another directory.
        /// </summary>
        public static DrillSizeTable Load(string fileName)
        {
            bool wasActuallyLoaded;
            return DrillSizeTableDB.Instance.Load(fileName, out wasActuallyLoaded);
        }

        /// <summary>
        /// Keys are file names without extension.
        /// </summary>
        public static ICollection<string> TableNames => DrillSizeTableDB.Instance.DrillSizeTables.Keys;

        public static ICollection<DrillSizeTable> Tables => DrillSizeTableDB.Instance.DrillSizeTables.Values;

        public static DrillSize FindDrillSizeByNameOnly(string drillSizeName)
        {
            return FindDrillSizeByNameOnly(drillSizeName, out var drillSizeTable);
        }

        /// <summary>
        /// Searches every table whatever its MatchDiameter setting and returns the first name hit
        /// in table order; when nothing matches, both the size and the table come back null.
        /// </summary>
        public static DrillSize FindDrillSizeByNameOnly(string drillSizeName, out DrillSizeTable drillSizeTable)
        {
            foreach (var table in Tables)
            {
                if (table.NamesToSizes.TryGetValue(drillSizeName, out var drillSize))
                {
                    drillSizeTable = table;
                    return drillSize;
                }
            }
            drillSizeTable = null;
            return null;

        }

        /// <summary>
        /// Tries the name in name-matched tables first, then the diameter in diameter-matched
        /// tables. For example, an unknown name with a diameter of 0.25 falls through to a scan for
        /// a size whose length equals 0.25 within Accuracy tolerance; with a null diameter the
        /// result is null.
        /// </summary>
        public static DrillSize FindDrillSize(string drillSizeName, double? drillSizeDiameter)
        {
            var drillSize = FindDrillSize(drillSizeName);
            if (drillSize != null)
                return drillSize;

            return drillSizeDiameter != null ? FindDrillSize(drillSizeDiameter.Value) : null;
        }

        /// <summary>
        /// Gets drill value from library as a string, i.e. 0.250in or 3mm book drill values
        /// </summary>
        /// <returns>  true or false </returns>
        public static bool TryGetDrillDisplayDiameter(string drillSizeName, IUnits units,  out string displayDiameter, out bool isMetricDrill)
        {
          
            if (string.IsNullOrWhiteSpace(drillSizeName))
            {
                return TryGetHelper.Failed(out displayDiameter, out isMetricDrill);
            }

            // The name search covers all tables, so a name that exists only in a diameter-matched
            // table is still found here.
            var foundDrillSize = FindDrillSizeByNameOnly(drillSizeName, out var drillSizeTable);

            if (foundDrillSize == null)
            {
                return TryGetHelper.Failed(out displayDiameter, out isMetricDrill);
            }
            
            //find table to get isMetricDrill and Get Display, add string units. Get drill values from display, not diameter as the diameter is float - losing accuracy
            isMetricDrill = drillSizeTable.Units.IsMetric;

            // The requested units pick the display string and the symbol; isMetricDrill describes
            // the table the drill came from, not the requested units.
            if (units.IsMetric)
            {
                var imperialInchUnits = LengthProperties.MetricSymbols[0];
                displayDiameter = foundDrillSize.MetricDisplay + imperialInchUnits;
            }
            else
            {
                // Imperial output uses the alternate imperial symbol when the units ask for it,
                // otherwise the first standard imperial symbol.
                var imperialInchUnits = units.LengthProperties.IsAlternateSymbol ?  LengthProperties.AlternateImperialSymbols[0] : LengthProperties.ImperialSymbols[0];
                displayDiameter = foundDrillSize.ImperialDisplay + imperialInchUnits;
            }

            return !string.IsNullOrWhiteSpace(displayDiameter);
        }


        /// <summary>
        /// Skips diameter-matched tables, so a name is resolved only against name-matched ones.
        /// </summary>
        private static DrillSize FindDrillSize(string name)
        {
            foreach (var table in Tables)
            {
                if (table.MatchDiameter)
                    continue; 

                if (table.NamesToSizes.TryGetValue(name, out var drillSize))
                    return drillSize;
            }
            return null;
        }


        /// <summary>
        /// Only diameter-matched tables are scanned, each size in sorted order, and the first size
        /// within Accuracy length tolerance wins.
        /// </summary>
        private static DrillSize FindDrillSize(double value)
        {
            foreach (var table in Tables)
            {
                var matchDiameter = table.MatchDiameter;
                if (!matchDiameter)
                    continue;

                foreach (var drillSize in table.WalkSizes)
                {
                    if (Accuracy.EqualLengths(value, drillSize.Diameter))
                        return drillSize;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when the file is missing, when the content is not a proxy, or when any
        /// exception occurs; exceptions are reported through Trace only.
        /// </summary>
        private static DrillSizeTable DoLoad(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    using (var xmlReader = XmlReader.Create(stream))
                    { 
                        if (!(serializer.Deserialize(xmlReader) is DrillSizeTableProxy proxy))
                            return null;

                        var table = new DrillSizeTable();
                        // Units must be set before Rescale, because UnitsLengthFactor reads them.
                        // With a factor of 2, a stored diameter of 10 becomes 5.
                        table.SerializableUnits = proxy.Units;
                        table.Type = proxy.Type;
                        table.MatchDiameter = proxy.MatchDiameter;
                        // The proxy's DrillSize objects are placed in the table as they are, so
                        // Rescale changes those same objects.
                        table.SerializableSizeTable = proxy.DrillSizes;
                        table.Rescale(1.0 / table.UnitsLengthFactor);
                        return table;
                    }

                }
            }
            catch (Exception x)
            {
                Trace.WriteLine("Error deserializing " + fileName + ": " + x.Message);
                return null;
            }
        }

        public IDictionary<string, DrillSize> NamesToSizes => namesToSizes.AsReadOnly();

        public Units Units => units.CreateLocalCopy();

        public string SerializableUnits
        {
            get => units.LengthProperties.Symbol;
            set
            {
                if (string.IsNullOrEmpty(value))
                    throw new SerializationException();

                units = Units.CreateUnitsFromInvariantTypeString(value);
                if (units == null)
                    throw new SerializationException();
            }
        }

        /// <summary>
        /// Changes each size's Diameter in place.
        /// </summary>
        private void Rescale(double scale)
        {
            foreach (var drillSize in sizeTable)
            {
                drillSize.Diameter *= scale;
            }
        }

        public DrillSize[] SerializableSizeTable
        {
            // Builds a new array in the list's sorted order; it holds the same DrillSize instances
            // the table keeps.
            get
            {
                if (sizeTable == null)
                    return EmptyArray<DrillSize>.Default;

                var result = new DrillSize[sizeTable.Count];
                for (var i = 0; i < result.Length; i++)
                {
                    result[i] = sizeTable[i];
                }
                return result;
            }
            set => SetSizeTable(value);
        }

        /// <summary>
        /// Falls back to 1 when no units are set, which makes Rescale a no-op.
        /// </summary>
        public double UnitsLengthFactor => units == null ? 1 : units.LengthProperties.Factor;

        /// <summary>
        /// Replaces the whole contents. Null entries are skipped. With duplicate names, both
        /// entries stay in the list but the name index keeps the later one. Sorting uses
        /// DrillSize's own ordering.
        /// </summary>
        private void SetSizeTable(IList<DrillSize> newSizeTable)
        {
            sizeTable.Clear();
            namesToSizes.Clear();
            // A null or empty input leaves the table empty.
            if (newSizeTable == null || newSizeTable.Count < 1)
                return;

            sizeTable.Capacity = newSizeTable.Count;
            foreach (var size in newSizeTable)
            {
                if (size == null)
                    continue;

                sizeTable.Add(size);
                namesToSizes[size.Name] = size;
            }
            sizeTable.Sort();
        }

        public string Type { get => type; set => type = value; }
        
        public bool MatchDiameter { get => matchDiameter; set => matchDiameter = value; }
        
        /// <summary>
        /// Reverse lookup of this table's key in the database; null for a table that was never
        /// registered there.
        /// </summary>
        public string SeriesName
        {
            get
            {
                return DrillSizeTableDB.Instance.DrillSizeTables.TryGetKey(this, out var result) ? result : null;
            }
        }

        public IEnumerable<string> WalkSizeNames => from size in sizeTable select size.Name;
        
        public IEnumerable<DrillSize> WalkSizes => sizeTable;
        
        /// <summary>
        /// Enumeration and indexing go over the sorted list.
        /// </summary>
        public override IEnumerator<DrillSize> GetEnumerator() => sizeTable.GetEnumerator();

        public override DrillSize this[int index]
        {
            get => sizeTable[index];
            // The list is read-only, so assignment always throws.
            set => throw Error.ReadOnly;
        }

        public override int Count => sizeTable.Count;

        public override string ToString()
        {
            // Prints SeriesName in braces, with the braces left empty when SeriesName is null,
            // followed by the size count.
            return $"{base.ToString()} {{{SeriesName}}}, Count={Count}";
        }

        private readonly List<DrillSize> sizeTable = new List<DrillSize>();
        private readonly Dictionary<string, DrillSize> namesToSizes = new Dictionary<string, DrillSize>();
        /// <summary>
        /// Default imperial units stay in place until SerializableUnits is assigned.
        /// </summary>
        private Units units = Units.CreateDefaultImperialUnits();
        private string type;
        private bool matchDiameter;

        /// <summary>
        /// Parses the imperial and metric display strings of every size in every table against the
        /// given units.
        /// </summary>
        public static void ValidateAllDrills(IUnits units)
        {
            foreach (var table in Tables)
            {
                 table.ValidateDrills(units);
            }
        }

        private void ValidateDrills(IUnits units)
        {
            foreach (var size in WalkSizes)
            {
                var diameter = size.Diameter;
                //imperial always in inches... 
                ValidateDisplayValue(units, Type, @"ImperialDisplay", size.Name, size.ImperialDisplay, diameter, true);
                ValidateDisplayValue(units, Type, @"MetricDisplay", size.Name, size.MetricDisplay, diameter, false);
            }
        }

        /// <summary>
        /// Here table receives the table's Type and type receives the name of the display property,
        /// in that order.
        /// </summary>
        private static void ValidateDisplayValue(IUnits units, string table, string type, string name, string value, double expectedDiameter, bool isImperial)
        {
            //imperial values are always given in inches
            if (isImperial )
                value = value + "in";

            Length.Parse(value, units, out double displayValue);
        }

        /// <summary>
        /// Process-wide cache of loaded tables, created lazily through Singleton; its constructor
        /// does the directory scan.
        /// </summary>
        private class DrillSizeTableDB
        {
            public static DrillSizeTableDB Instance => Singleton<DrillSizeTableDB>.Instance;

            private DrillSizeTableDB()
            {
                // Keys are compared case-insensitively with the invariant culture, so files whose
                // names differ only in case share one key and the first one loaded is kept.
                drillSizeTables = new Association<string, DrillSizeTable>(StringComparer.InvariantCultureIgnoreCase);
                foreach (var dir in LoadDocumentWorker.DrillSizeTableSearchPath)
                {
                    if (string.IsNullOrEmpty(dir))
                        continue;

                    string[] list;
                    // A directory that cannot be listed is skipped rather than stopping the scan.
                    try
                    {
                        list = Directory.GetFiles(dir, "*.xml");
                    }
                    catch (Exception)
                    {
                        list = null;
                    }
                    if (list == null)
                        continue;

                    foreach (var fileName in list)
                    {
                        // Files that fail to load return null and are simply not cached.
                        Load(fileName, out bool _);
                    }
                }
            }

            /// <summary>
            /// wasActuallyLoaded is true only when this call deserialized a new table and added it
            /// to the cache.
            /// </summary>
            internal DrillSizeTable Load(string fileName, out bool wasActuallyLoaded)
            {
                wasActuallyLoaded = false;

                if (string.IsNullOrEmpty(fileName))
                    return null;

                // The lock covers the lookup and the add together, so two callers cannot load and
                // insert the same key twice.
                lock (drillSizeTables)  // protect the check/map for DrillSizeTables
                {
                    string key;
                    try
                    {
                        // A path the framework rejects makes the load return null instead of
                        // throwing.
                        key = Path.GetFileNameWithoutExtension(fileName);
                    }
                    catch (Exception)
                    {
                        return null;
                    }

                    // A hit returns the cached table and leaves wasActuallyLoaded false.
                    if (DrillSizeTables.TryGetValue(key, out var result))
                        return result;

                    result = DoLoad(fileName);
                    if (result != null)
                    {
                        wasActuallyLoaded = true;
                        DrillSizeTables.Add(key, result);
                    }

                    return result;
                }
            }

            private readonly Association<string, DrillSizeTable> drillSizeTables;

            public Association<string, DrillSizeTable> DrillSizeTables => drillSizeTables;
        }
    }
}
