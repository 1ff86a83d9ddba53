/*
 * Maps standard paper sizes to names, dimensions and display strings. A fixed table stores every
 * size once, in landscape with width greater than height, in metres, and the GetStandardSheetData
 * overloads search it linearly by internal name, by enum value, or by dimensions compared with
 * tolerance in either orientation. GetSizes swaps width and height when portrait is asked for, so
 * the table never needs a second row per size. MakeFullPaperNameString joins a translated name
 * with a size string written in the entry's natural units, and falls back to a plain size string
 * for sizes not in the table. The two dictionary properties build lookups from every entry in both
 * orientations. A nested singleton helper supplies the unit sets the table rows use and the
 * read-only maps between orientation labels and values.
 */
using System;
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Drawing.Properties;

namespace OblaLio.Drawing
{
    /// <summary>
    /// One row of the size table. Its dimensions are always stored landscape, which is why the
    /// orientation properties below return constants.
    /// </summary>
    internal class DrawingSheetSizeTableEntry
    {
        private StandardSheetSize size;            // Size enumeration value
        private string internalName;             // Non-localized name
        private string translatedName;           // Localized name
        private double width;
        private double height;
        private IUnits naturalUnits;

        public string InternalName
        {
            get { return internalName; }
        }

        public string TranslatedName
        {
            get { return translatedName; }
        }

        public double Width
        {
            get { return width; }
        }

        public double Height
        {
            get { return height; }
        }

        public StandardSheetSize Size
        {
            get { return size; }
        }

        /// <summary>
        /// Constant rather than derived from width and height, so it is correct only while every
        /// row keeps width larger than height.
        /// </summary>
        public StandardSheetOrientation Orientation
        {
            get { return StandardSheetOrientation.Landscape; }
        }

        public StandardSheetOrientation ReverseOrientation
        {
            get { return StandardSheetOrientation.Portrait; }
        }

        public IUnits NaturalUnits
        {
            get { return naturalUnits; }
        }

        public DrawingSheetSizeTableEntry(StandardSheetSize size,
                                          string internalName, string translatedName,
                                          double width, double height, IUnits naturalUnits)
        {
            this.size = size;
            this.internalName = internalName;
            this.translatedName = translatedName;
            this.width = width;
            this.height = height;
            this.naturalUnits = naturalUnits;
        }
    }

    public static class DrawingSheetSizeTable
    {
        /// <summary>
        /// Any value other than Portrait maps to Portrait; only Portrait maps to Landscape.
        /// </summary>
        public static StandardSheetOrientation reverseOrientation(StandardSheetOrientation orientation)
        {
            return orientation == StandardSheetOrientation.Portrait ? StandardSheetOrientation.Landscape
                                                                    : StandardSheetOrientation.Portrait;
        }

        /// <summary>
        /// Portrait only when height exceeds width by more than the length tolerance; a square or
        /// near-square sheet counts as landscape. Example: width 0.2159, height 0.2794 gives a
        /// difference of 0.0635, which is positive, so the result is Portrait.
        /// </summary>
        public static StandardSheetOrientation GetOrientation(double width, double height)
        {
            return Accuracy.LengthIsPositive(height - width) ? StandardSheetOrientation.Portrait
                                                             : StandardSheetOrientation.Landscape;
        }

        /// <summary>
        /// Swaps the stored landscape pair when any other orientation is requested. Example: A4
        /// (0.297 by 0.210) asked for in portrait gives width 0.210 and height 0.297.
        /// </summary>
        static void GetSizes(DrawingSheetSizeTableEntry entry, StandardSheetOrientation orientation, out double width, out double height)
        {
            if (orientation == entry.Orientation)
            {
                width = entry.Width;
                height = entry.Height;
            }
            else
            {
                width = entry.Height;
                height = entry.Width;
            }
        }

        // retrieve size from internal name
        public static bool GetStandardSheetData(string internalName, StandardSheetOrientation orientation,
                                                out double width, out double height)
        {
            // The name match uses the invariant culture and ignores case, so "a4" finds the A4
            // row; the first match wins, and a miss sets both dimensions to zero.
            foreach (var d in sheetSizes)
            {
                if (String.Equals(d.InternalName, internalName, StringComparison.InvariantCultureIgnoreCase))
                {
                    GetSizes(d, orientation, out width, out height);
                    return true;
                }
            }
            width = height = 0;
            return false;
        }

        /// <summary>
        /// Each row is tried in its stored orientation and then swapped, and the first row that
        /// matches either way is returned. Example: 0.210 by 0.297 matches A4 swapped and reports
        /// Portrait. On a miss the names are empty and the orientation is Landscape, so callers
        /// must check the return value rather than the outputs.
        /// </summary>
        public static bool GetStandardSheetData(double width, double height,
                                                out StandardSheetOrientation orientation,
                                                out string internalName, out string translatedName)
        {
            foreach (var d in sheetSizes)
            {
                if (Accuracy.EqualDoubles(width, d.Width) && Accuracy.EqualDoubles(height, d.Height))
                {
                    translatedName = d.TranslatedName;
                    orientation = d.Orientation;
                    internalName = d.InternalName;
                    return true;
                }
                else if (Accuracy.EqualDoubles(width, d.Height) && Accuracy.EqualDoubles(height, d.Width))
                {
                    translatedName = d.TranslatedName;
                    orientation = d.ReverseOrientation;
                    internalName = d.InternalName;
                    return true;
                }
            }
            translatedName = String.Empty;
            internalName = String.Empty;
            orientation = StandardSheetOrientation.Landscape;
            return false;
        }

        // retrieve size from its enumerated value
        public static bool GetStandardSheetData(StandardSheetSize size, StandardSheetOrientation orientation,
                                                out string internalName, out string translatedName,
                                                out double width, out double height)
        {
            // Width and height come straight from the table in metres, turned to the requested
            // orientation; a size missing from the table gives empty names and zero dimensions.
            foreach (DrawingSheetSizeTableEntry d in sheetSizes)
            {
                if (size == d.Size)
                {
                    internalName = d.InternalName;
                    translatedName = d.TranslatedName;
                    GetSizes(d, orientation, out width, out height);
                    return true;
                }
            }
            internalName = String.Empty;
            translatedName = String.Empty;
            width = height = 0;
            return false;
        }

        // retrieve size from its enumerated value, natural units
        public static bool GetStandardSheetData(StandardSheetSize size, StandardSheetOrientation orientation,
                                                out double width, out double height)
        {
            // Returns the stored metre values, the same as the overload above; no unit conversion
            // happens here.
            foreach (DrawingSheetSizeTableEntry d in sheetSizes)
            {
                if (size == d.Size)
                {
                    GetSizes(d, orientation, out width, out height);
                    return true;
                }
            }
            width = height = 0;
            return false;
        }

        public static bool GetStandardSheetData(double width, double height,
                                                out StandardSheetOrientation orientation,
                                                out StandardSheetSize size)
        {
            // Uses the same two-way tolerant match as the name-returning overload; on a miss the
            // outputs fall back to ASize and Landscape, which look like a real answer, so only the
            // return value tells a miss apart.
            foreach (var d in sheetSizes)
            {
                if (Accuracy.EqualDoubles(width, d.Width) && Accuracy.EqualDoubles(height, d.Height))
                {
                    size = d.Size;
                    orientation = d.Orientation;
                    return true;
                }
                else if (Accuracy.EqualDoubles(width, d.Height) && Accuracy.EqualDoubles(height, d.Width))
                {
                    size = d.Size;
                    orientation = d.ReverseOrientation;
                    return true;
                }
            }
            size = StandardSheetSize.ASize;
            orientation = StandardSheetOrientation.Landscape;
            return false;
        }

        public static string MakeFullPaperNameString(double width, double height)
        {
            string internalName, translatedName, sizeString;
            // Resolves through the dimension overload that returns three strings, which finds the
            // size and orientation and then formats the size in that entry's natural units.
            // Example: 0.297 by 0.210 gives the translated A4 label followed by a millimetre size
            // string in parentheses.
            if (GetStandardSheetData(width, height, out internalName, out translatedName, out sizeString))
            {
                return String.Format("{0} ({1})", translatedName, sizeString);
            }
            else
            {
                // Sizes not in the table get only a dimension string, in default units.
                return MakeSizeString(width, height);
            }
        }

        public static IDoubleKeyDictionary<double, string> SizesToLabelsDictionary
        {
            get
            {
                // A new dictionary is built on every access, so callers should keep the result
                // rather than read the property repeatedly.
                DoubleKeyDictionary<double, string> result = new DoubleKeyDictionary<double, string>(true);
                foreach (DrawingSheetSizeTableEntry dstE in sheetSizes)
                {
                    // Adds two keys per row, one for landscape and one for portrait, each labelled
                    // by the full paper name for that orientation; a later assignment to an equal
                    // key replaces the earlier one.
                    foreach (StandardSheetOrientation orientation in StandardOrientations)
                    {
                        double width;
                        double height;
                        GetSizes(dstE, orientation, out width, out height);
                        string label = MakeFullPaperNameString(width, height);
                        result[width, height] = label;
                    }
                }
                return result;
            }
        }

        public static IDictionary<string, Pair<double, double>> LabelsToSizesDictionary
        {
            get
            {
                // Rebuilt on every access; keys are the full labels, and since the size string
                // lists width before height, the two orientations of a row normally give different
                // labels, but a label repeated later would replace the earlier pair.
                Dictionary<string, Pair<double, double>> result = new Dictionary<string, Pair<double, double>>();
                foreach (DrawingSheetSizeTableEntry dste in sheetSizes)
                {
                    foreach (StandardSheetOrientation orientation in StandardOrientations)
                    {
                        double width;
                        double height;
                        GetSizes(dste, orientation, out width, out height);
                        string label = MakeFullPaperNameString(width, height);
                        result[label] = new Pair<double, double>(width, height);
                    }
                }
                return result;
            }
        }

        public static string MakeSizeString(double width, double height)
        {
            return MakeSizeString(width, height, null);
        }

        public static string MakeSizeString(double width, double height, IUnits units)
        {
            // With no units given, the default units are used, and trailing zeros are turned off
            // on the object returned by CreateLocalCopy instead of on Units.Default itself.
            if (units == null)
            {
                units = Units.Default;
                if (units.LengthProperties.TrailingZeros)
                {
                    Units unitsClone = units.CreateLocalCopy();
                    unitsClone.LengthProperties.TrailingZeros = false;
                    units = unitsClone;
                }
            }
            string widthText = Length.Format(width, units, false);
            string heightText = Length.Format(height, units, false);
            // The final layout of the two lengths comes from a localized resource format string.
            return String.Format(Resources.PaperDimensionFormatString, widthText, heightText);
        }

        public static bool GetStandardSheetData(StandardSheetSize size, StandardSheetOrientation orientation,
                                                out string internalName, out string translatedName, out string sizeString)
        {
            foreach (DrawingSheetSizeTableEntry dste in sheetSizes)
            {
                if (size == dste.Size)
                {
                    double width;
                    double height;
                    GetSizes(dste, orientation, out width, out height);
                    internalName = dste.InternalName;
                    translatedName = dste.TranslatedName;
                    // Formats in the row's own units, imperial for the lettered sizes and metric
                    // millimetres for the ISO A sizes, rather than in the default units.
                    sizeString = MakeSizeString(width, height, dste.NaturalUnits);
                    return true;
                }
            }
            internalName = translatedName = sizeString = String.Empty;
            return false;
        }

        public static bool GetStandardSheetData(double width, double height,
                                                out string internalName, out string translatedName,
                                                out string sizeString)
        {
            StandardSheetSize size;
            StandardSheetOrientation orientation;
            // Chains a tolerant dimension lookup to the enum lookup, so slightly inexact
            // dimensions still get the table's exact size string; a miss leaves all three strings
            // empty.
            if (!GetStandardSheetData(width, height, out orientation, out size))
            {
                internalName = translatedName = sizeString = String.Empty;
                return false;
            }
            return GetStandardSheetData(size, orientation, out internalName, out translatedName, out sizeString);
        }

        // retrieve size from its enumerated value
        public static bool GetStandardSheetData(StandardSheetSize size, out string internalName,
                                                out string translatedName)
        {
            // Names only: dimensions and orientation play no part in this lookup.
            foreach (DrawingSheetSizeTableEntry d in sheetSizes)
            {
                if (size == d.Size)
                {
                    internalName = d.InternalName;
                    translatedName = d.TranslatedName;
                    return true;
                }
            }
            internalName = translatedName = String.Empty;
            return false;
        }

        public static IEnumerable<StandardSheetSize> StandardSizes
        {
            get
            {
                // Yields lazily in table order, the five lettered sizes first and then A4 up to
                // A0.
                foreach (DrawingSheetSizeTableEntry d in sheetSizes)
                {
                    yield return d.Size;
                }
            }
        }

        public static IEnumerable<StandardSheetOrientation> StandardOrientations
        {
            get
            {
                // Landscape comes first, so the dictionary builders visit each row in landscape
                // before portrait.
                yield return StandardSheetOrientation.Landscape;
                yield return StandardSheetOrientation.Portrait;
            }
        }

        public static IDictionary<StandardSheetOrientation, string> OrientationsToNames
        {
            get { return DrawingSheetSizeTableHelper.Instance.OrientationsToNames; }
        }

        public static IDictionary<string, StandardSheetOrientation> NamesToOrientations
        {
            get { return DrawingSheetSizeTableHelper.Instance.NamesToOrientations; }
        }

        /// <summary>
        /// Created once through Singleton and reached by the table rows while the static table is
        /// being initialized, so the unit sets exist before any row stores them.
        /// </summary>
        class DrawingSheetSizeTableHelper
        {
            private DrawingSheetSizeTableHelper()
            {
                metricMM = Units.CreateDefaultMetricMMUnits();
                // Trailing zeros are turned off only for the metric units; the imperial units keep
                // their defaults.
                metricMM.LengthProperties.TrailingZeros = false;
                imperial = Units.CreateDefaultImperialUnits();
                orientationsToNames = new Dictionary<StandardSheetOrientation, string>();
                namesToOrientations = new Dictionary<string, StandardSheetOrientation>();

                orientationsToNames[StandardSheetOrientation.Landscape] = Resources.LandscapeLabel;
                // Both maps are keyed or valued by localized resource labels, so a name lookup has
                // to use the label text of the current resources.
                namesToOrientations[Resources.LandscapeLabel] = StandardSheetOrientation.Landscape;

                orientationsToNames[StandardSheetOrientation.Portrait] = Resources.PortraitLabel;
                namesToOrientations[Resources.PortraitLabel] = StandardSheetOrientation.Portrait;

                // Replaces the filled maps with their AsReadOnly results, so the dictionaries
                // handed out by the static properties are not meant for changes.
                orientationsToNames = orientationsToNames.AsReadOnly();
                namesToOrientations = namesToOrientations.AsReadOnly();
            }

            public IUnits MetricMM
            {
                get { return metricMM; }
            }

            public IUnits Imperial
            {
                get { return imperial; }
            }

            public static DrawingSheetSizeTableHelper Instance
            {
                get { return Singleton<DrawingSheetSizeTableHelper>.Instance; }
            }

            public IDictionary<StandardSheetOrientation, string> OrientationsToNames
            {
                get { return orientationsToNames; }
            }

            public IDictionary<string, StandardSheetOrientation> NamesToOrientations
            {
                get { return namesToOrientations; }
            }

            private Units metricMM;
            private Units imperial;
            private IDictionary<StandardSheetOrientation, string> orientationsToNames;
            private IDictionary<string, StandardSheetOrientation> namesToOrientations;
        }

        /// <summary>
        /// Every row must keep width larger than height, since entries report Landscape
        /// unconditionally; dimensions are in metres, and every lookup returns the first matching
        /// row, so row order decides ties.
        /// </summary>
        static DrawingSheetSizeTableEntry[] sheetSizes  = new DrawingSheetSizeTableEntry[] { 
        // 		  size enum			 internal name, translated name, width (m), height (m)
          new DrawingSheetSizeTableEntry(StandardSheetSize.ASize, "A", Resources.ASizeLabel, 0.2794, 0.2159, DrawingSheetSizeTableHelper.Instance.Imperial),
          new DrawingSheetSizeTableEntry(StandardSheetSize.BSize, "B", Resources.BSizeLabel, 0.4318, 0.2794, DrawingSheetSizeTableHelper.Instance.Imperial),
          new DrawingSheetSizeTableEntry(StandardSheetSize.CSize, "C", Resources.CSizeLabel, 0.5588, 0.4318, DrawingSheetSizeTableHelper.Instance.Imperial),
          new DrawingSheetSizeTableEntry(StandardSheetSize.DSize, "D", Resources.DSizeLabel, 0.8636, 0.5588, DrawingSheetSizeTableHelper.Instance.Imperial),
          new DrawingSheetSizeTableEntry(StandardSheetSize.ESize, "E", Resources.ESizeLabel, 1.1176, 0.8636, DrawingSheetSizeTableHelper.Instance.Imperial),
          new DrawingSheetSizeTableEntry(StandardSheetSize.A4Size, "A4", Resources.A4SizeLabel, 0.297, 0.210, DrawingSheetSizeTableHelper.Instance.MetricMM),
          new DrawingSheetSizeTableEntry(StandardSheetSize.A3Size, "A3", Resources.A3SizeLabel, 0.420, 0.297, DrawingSheetSizeTableHelper.Instance.MetricMM),
          new DrawingSheetSizeTableEntry(StandardSheetSize.A2Size, "A2", Resources.A2SizeLabel, 0.594, 0.420, DrawingSheetSizeTableHelper.Instance.MetricMM),
          new DrawingSheetSizeTableEntry(StandardSheetSize.A1Size, "A1", Resources.A1SizeLabel, 0.841, 0.594, DrawingSheetSizeTableHelper.Instance.MetricMM),
          new DrawingSheetSizeTableEntry(StandardSheetSize.A0Size, "A0", Resources.A0SizeLabel, 1.189, 0.841, DrawingSheetSizeTableHelper.Instance.MetricMM)
        };
    }
}
