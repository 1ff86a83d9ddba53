/*
 * Turns quantities written by scripts into the values the modeler expects by scaling them with
 * conversion factors. Each length method multiplies its input once by the factor that the current
 * document units report for its LengthType. Each area method multiplies by that factor twice, and
 * each volume method three times. Nothing is cached: every call reads the document units again, so
 * a result reflects the units in force at the moment of the call and is not updated if they change
 * later. The angle and percent methods use fixed arithmetic and never read the document units.
 */
using System;
using OblaLio.Numeric;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    /// <summary>
    /// Conversion from user length units to API units
    /// </summary>
    /// <example>
    /// ScriptResultMessage delta = Context.Current.Model.Method.Method(5 µm)
    /// }
    /// 
    ///public void Method(double pitch)
    ///{
    ///parameterSketch.Circle.Radius = pitch / 2;//these are API units
    ///}
    /// </example>
    public static class Units
    {
        /// <summary>
        /// Length unit
        /// </summary>
        public static double NM(double inValue)
        {
            // There is no range checking: zero stays zero, negative lengths keep their sign, and
            // NaN or infinity pass straight through the multiplication.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double NM2(double inValue)
        {
            // The length factor is squared rather than taken from a separate area factor, so areas
            // stay consistent with NM: NM2(x) always equals x times NM(1) squared. If the factor
            // were 1e-9, NM2(4) would give 4 × 1e-9 × 1e-9 = 4e-18.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double NM3(double inValue)
        {
            // Cubing the factor ties volume to length in the same way. A cube with 2 nanometer
            // sides gives NM3(8), which equals NM(2) multiplied by itself three times, since both
            // come to 8 times the factor cubed.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Nanometer);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double UM(double inValue)
        {
            // This follows the NM pattern with the micrometer factor. A script passing 5 for a 5
            // µm pitch receives 5 times the factor, and that value can then be halved or combined
            // with other values already in modeler units.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double UM2(double inValue)
        {
            // Each factor comes from its own GetDocumentUnits call within one expression, so the
            // two reads are made back to back for a single result.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double UM3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Micrometer);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double MM(double inValue)
        {
            // The millimeter length type selects the factor, and the document units decide its
            // value, so the same input can give different results in documents with different
            // units.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double MM2(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double MM3(double inValue)
        {
            // As with the other volume methods, a factor below one is cubed, which shrinks large
            // inputs sharply, and a factor above one is cubed and grows them just as fast.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millimeter);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double CM(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double CM2(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double CM3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Centimeter);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double M(double inValue)
        {
            // The meter variant uses the same single multiplication. Whatever the document reports
            // for Meter is applied directly, with no rounding.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double M2(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double M3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Meter);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double MIL(double inValue)
        {
            // This uses LengthType.Millinch as written, so the factor is whatever the document
            // units define for that enum value.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double MIL2(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double MIL3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Millinch);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double IN(double inValue)
        {
            // The inch factor is read on every call, like the metric ones. Mixing IN and MM
            // results in one expression is consistent because both are scaled into the same
            // modeler units.
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double IN2(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double IN3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Inch);
        }

        /// <summary>
        /// Length unit
        /// </summary>
        public static double FT(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
        }

        /// <summary>
        /// Area unit
        /// </summary>
        public static double FT2(double inValue)
        {
            // Square feet are computed as the foot factor squared, so FT2(1) equals FT(1) times
            // FT(1).
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
        }

        /// <summary>
        /// Volume unit
        /// </summary>
        public static double FT3(double inValue)
        {
            return inValue * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot) * UnitsHelper.GetDocumentUnits().LengthConversionFactorToModeler(LengthType.Foot);
        }

        /// <summary>
        /// Angle unit
        /// </summary>
        public static double RAD(double inValue)
        {
            // The input is returned unchanged with no factor applied, so the value is taken to be
            // in the same scale that DEG produces.
            return inValue;
        }

        /// <summary>
        /// Angle unit
        /// </summary>
        public static double DEG(double invalue)
        {
            // Multiplies by π and then divides by 180, so DEG(180) gives π ≈ 3.14159 and DEG(90)
            // gives about 1.5708. Negative angles stay negative, and nothing wraps the result into
            // a range, so DEG(720) gives 4π.
            return invalue * Math.PI / 180.0;
        }

        /// <summary>
        /// Percent
        /// </summary>
        public static double PERCENT(double invalue)
        {
            // Dividing a double by the integer literal 100 is floating-point division, so
            // PERCENT(50) is 0.5 and PERCENT(0.5) is 0.005. Values are not clamped to 0–100, so
            // PERCENT(250) gives 2.5.
            return invalue / 100;
        }


    }
}
