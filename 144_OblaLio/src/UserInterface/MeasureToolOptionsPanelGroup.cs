/*
 * Builds the Display options group for measuring: two precision spin inputs and a units combo. It
 * also converts between units and their symbols. The constructor fills one static list of unit
 * symbols for the document's length scale. GetCurrentUnitOverride reads a symbol from that list by
 * index. GetCurrentOverrideIndex maps a symbol back to a LengthType. Because the list is static,
 * the most recently constructed group decides what both lookups and every instance's UnitsSymbols
 * see.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class MeasureToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private ISpinInputOption lengthPrecisionOverride;
        private ISpinInputOption angularPrecisionOverride;
        private IComboOption<string> unitsOverride;

        /// <summary>
        /// Length and angular precision (0 to 8 digits) and the units of the document's length
        /// range: the small range offers mils, nanometers, micrometers and millimeters, the large
        /// one feet, miles, meters and kilometers, the standard one the units in the order
        /// GetCurrentUnitOverride indexes them. The measure tool passes true for isMeasureTool and
        /// the mass properties tool false; both get the same inputs.
        /// </summary>
        public MeasureToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive, bool isMeasureTool, bool isLengthScaleSmall, bool isLengthScaleLarge)
            : base(panel)
        {
            // Clearing and refilling the static list changes it for every instance and for the
            // static lookups. When both scale flags are true, the small scale wins.
            unitSymbols.Clear();
            if (isLengthScaleSmall)
            {
                unitSymbols.Add(Resources.UnitsMils);
                unitSymbols.Add(Resources.UnitsNanometers);
                unitSymbols.Add(Resources.UnitsMicrometers);
                unitSymbols.Add(Resources.UnitsMillimeters);
            }
            else if (isLengthScaleLarge)
            {
                unitSymbols.Add(Resources.UnitsFeet);
                unitSymbols.Add(Resources.UnitsMiles);
                unitSymbols.Add(Resources.UnitsMeters);
                unitSymbols.Add(Resources.UnitsKilometers);
            }
            else
            {
                unitSymbols.Add(Resources.UnitsInches);
                unitSymbols.Add(Resources.UnitsFeet);
                unitSymbols.Add(Resources.UnitsFeetAndInches);
                unitSymbols.Add(Resources.UnitsMillimeters);
                unitSymbols.Add(Resources.UnitsCentimeters);
                unitSymbols.Add(Resources.UnitsMeters);
            }

            // The positions 0, 1 and 2 put length precision, angular precision and units in that
            // order.
            lengthPrecisionOverride = CreateIntegerSpinInput(SubItems, () => Resources.Precision, hasIsActive, 0, 0, 8);
            angularPrecisionOverride = CreateIntegerSpinInput(SubItems, () => Resources.AngularPrecision, hasIsActive, 1, 0, 8);
            unitsOverride = CreateComboInput(SubItems, () => Resources.Units, unitSymbols, hasIsActive, 2);
        }
        protected override string HeaderText
        {
            get { return Resources.Display; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.ToolOptionsHeader16; }
        }

        public ISpinInputOption LengthPrecisionOverride
        {
            get { return lengthPrecisionOverride; }
            set { lengthPrecisionOverride = value; }
        }
        public ISpinInputOption AngularPrecisionOverride
        {
            get { return angularPrecisionOverride; }
            set { angularPrecisionOverride = value; }
        }

        public IComboOption<string> UnitsOverride
        {
            get { return unitsOverride; }
            set { unitsOverride = value; }
        }

        /// <summary>
        /// All instances share this list, and UnitsSymbols returns this same object.
        /// </summary>
        private static List<string> unitSymbols = new List<string>();
        public IList<string> UnitsSymbols
        {
            get
            {
                return unitSymbols;
            }
        }

        /// <summary>
        /// Needs a group to have been constructed first, because an empty list makes every branch
        /// index out of range.
        /// </summary>
        public static string GetCurrentUnitOverride(LengthType lengthType, LengthScale unitType)
        {
            // The English scale uses fixed indexes: Mil 0, Nanometer 1, Micrometer 2, Mile 1,
            // Kilometer 3, and 0 for anything else. The result is whatever the current list holds
            // there; with the small list loaded, Mil gives mils.
            if (unitType == LengthScale.English)
            {
                switch (lengthType)
                {
                    case LengthType.Mil:
                        return unitSymbols[0];
                    case LengthType.Nanometer:
                        return unitSymbols[1];
                    case LengthType.Micrometer:
                        return unitSymbols[2];
                    case LengthType.Mile:
                        return unitSymbols[1];
                    case LengthType.Kilometer:
                        return unitSymbols[3];
                    default:
                        return unitSymbols[0];
                }
            }
            // The Metric scale uses Foot 0, Mile 1, Meter 2 and Kilometer 3, and 0 otherwise. This
            // matches the large list's order of feet, miles, meters, kilometers.
            if (unitType == LengthScale.Metric)
            {
                switch (lengthType)
                {
                    case LengthType.Foot:
                        return unitSymbols[0];
                    case LengthType.Mile:
                        return unitSymbols[1];
                    case LengthType.Meter:
                        return unitSymbols[2];
                    case LengthType.Kilometer:
                        return unitSymbols[3];
                    default:
                        return unitSymbols[0];
                }
            }
            // Other scales index by the enum's integer value and fall back to entry 0 when it is
            // outside the list. With the six-entry standard list, 4 gives centimeters and 7 gives
            // inches.
            if ((int)lengthType < 0 || (int)lengthType > unitSymbols.Count -1)
                return unitSymbols[0];
            return unitSymbols[(int)lengthType]; 
        }
        /// <summary>
        /// Matches by ordinal, case-sensitive comparison with the resource symbols. Feet or meters
        /// map to one unit whichever list showed them. An unknown or null string yields Inch.
        /// </summary>
        public static LengthType GetCurrentOverrideIndex(string str)
        {
            if (string.Equals(str, Resources.UnitsInches))
                return LengthType.Inch;
            if (string.Equals(str, Resources.UnitsFeet))
                return LengthType.Foot;
            if (string.Equals(str, Resources.UnitsFeetAndInches))
                return LengthType.FeetAndInches;
            if (string.Equals(str, Resources.UnitsMillimeters))
                return LengthType.Millimeter;
            if (string.Equals(str, Resources.UnitsCentimeters))
                return LengthType.Centimeter;
            if (string.Equals(str, Resources.UnitsMeters))
                return LengthType.Meter;
            if (string.Equals(str, Resources.UnitsMils))
                return LengthType.Mil;
            if (string.Equals(str, Resources.UnitsNanometers))
                return LengthType.Nanometer;
            if (string.Equals(str, Resources.UnitsMicrometers))
                return LengthType.Micrometer;
            if (string.Equals(str, Resources.UnitsMiles))
                return LengthType.Mile;
            if (string.Equals(str, Resources.UnitsKilometers))
                return LengthType.Kilometer;
            return LengthType.Inch;
        }

    }
}
