/*
 * Supplies the input rules for the Cup sheet-metal form: ThicknessOrder, the angle HAD, BWC, BSR
 * and HRadius. Validate returns false when a value is out of its own range. It throws a
 * FormatException when a value conflicts with another parameter in allValues. For ThicknessOrder
 * and BWP, the cross-check goes through IsValidWithParameterValueHAD2etc, which combines
 * ThicknessOrder, HAD, BSR and BWP with a tangent of half the angle. That helper applies no limit
 * until all four of those values can be read.
 */
using System;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SmtCupFormGroup : SmtFormGroup
    {
        public SmtCupFormGroup()
            : base(SheetMetalFormType.Cup, "Cup")
        { }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.ThicknessOrder | SheetMetalFormParameterType.HAD | SheetMetalFormParameterType.BWC | SheetMetalFormParameterType.BSR | SheetMetalFormParameterType.HRadius; }
        }

        /// <summary>
        /// A shape marked UserDefined gets its own hint text; any other shape gets the standard Cup
        /// hint.
        /// </summary>
        public override string GetHint(SmtFormShapeBase shape)
        {
            if (shape.UserDefined)
            {
                return Properties.Resources.SmtFormCupUserDefinedHint;
            }
            return Properties.Resources.SmtFormCupHint;
        }

        /// <summary>
        /// With a thickness of 0.002, the defaults are ThicknessOrder 0.002, BWC 0, HAD 90 degrees
        /// converted to radians (about 1.5708), and BSR and HRadius each 0.0005.
        /// </summary>
        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            switch (parameter)
            {
                case SheetMetalFormParameterType.ThicknessOrder:
                    value = thickness;
                    return true;

                case SheetMetalFormParameterType.BWC:
                    value = 0;
                    return true;

                case SheetMetalFormParameterType.HAD:
                    value = AngleHelper.ToRadians(90);
                    return true;

                case SheetMetalFormParameterType.BSR:
                case SheetMetalFormParameterType.HRadius:
                    value = thickness / 4;
                    return true;

                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        /// <summary>
        /// A plain range failure returns false, while a conflict with another parameter throws a
        /// FormatException whose message comes from resources. Any type not listed here passes.
        /// </summary>
        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                // Parameter must be greater than zero.
                case SheetMetalFormParameterType.ThicknessOrder:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    // ThicknessOrder is tested against the pad width, the angle and BSR. Failing
                    // that test means the value is too large.
                    if (!IsValidWithParameterValueHAD2etc(paramType, value, allValues))
                    {
                        throw new FormatException(
                            String.Format(Properties.Resources.SmtFormParameterValueIsTooLarge,
                                SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;

                // BndAngle must be within a certain range.
                case SheetMetalFormParameterType.HAD:
                    // The angle may be 0, but it must stay below π, so a half-angle near π/2 sends
                    // its tangent toward infinity.
                    if (!FormValidationHelper.ValidateAngle(value, 0, FormValidationHelper.ComparisonType.Inclusive, Math.PI, FormValidationHelper.ComparisonType.Exclusive))
                    {
                        return false;
                    }
                    break;

                // Bend radius and height radius parameters must be greater than or equal to zero.
                case SheetMetalFormParameterType.BSR:
                case SheetMetalFormParameterType.HRadius:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanOrEqualToZero))
                    {
                        return false;
                    }
                    break;

                // Column width must be greater than or equal to zero, and less than the pad width.
                case SheetMetalFormParameterType.BWC:
                    // Unlike CenterBoss, the Cup accepts a column width of zero, which matches its
                    // default of 0.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanOrEqualToZero))
                    {
                        return false;
                    }
                    double difference;
                    // The variable named difference holds the BWP value. BWC must be strictly
                    // smaller than it.
                    if (FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BWP, out difference))
                    {
                        if (Accuracy.CompareLength(value, difference) >= 0)
                        {
                            throw new FormatException(
                                String.Format(Properties.Resources.SmtFormParameterValueMustBeSmallerThan,
                                    SheetMetalFormEnumHelper.ConvertToString(paramType),
                                    SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BWP)));
                        }
                    }
                    break;

                // Pad width must not be smaller than the column width, and must be large enough for the diameter and angle.
                case SheetMetalFormParameterType.BWP:
                    double columnWidth;
                    if (FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BWC, out columnWidth))
                    {
                        // Only a strictly smaller pad width is rejected, so BWP equal to BWC
                        // passes here, unlike the CenterBoss rule.
                        if (Accuracy.CompareLength(value, columnWidth) < 0)
                        {
                            throw new FormatException(
                                String.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThan,
                                    SheetMetalFormEnumHelper.ConvertToString(paramType),
                                    SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BWC)));
                        }
                    }
                    // After the column check, the pad width must also be wide enough for the
                    // current ThicknessOrder at the current angle.
                    if (!IsValidWithParameterValueHAD2etc(paramType, value, allValues))
                    {
                        throw new FormatException(
                            String.Format(Properties.Resources.SmtFormParameterValueIsTooSmall,
                                SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns true, meaning no limit applies, as soon as ThicknessOrder, HAD, BSR or BWP
        /// cannot be read from allValues. The value being tested is the candidate for paramType,
        /// and the other three come from allValues. In the ThicknessOrder case the stored pad width
        /// is used; in the BWP case the stored ThicknessOrder, held in diameter, is used.
        /// </summary>
        private static bool IsValidWithParameterValueHAD2etc(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues)
        {
            double diameter;
            if (!FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.ThicknessOrder, out diameter))
            {
                return true;
            }

            double angle;
            if (!FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.HAD, out angle))
            {
                return true;
            }

            double height;
            if (!FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BSR, out height))
            {
                return true;
            }

            double padWidth;
            if (!FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BWP, false, out padWidth))
            {
                return true;
            }

            switch (paramType)
            {
                case SheetMetalFormParameterType.ThicknessOrder:
                    {
                        // Example: angle π/2 gives e = tan(π/4) = 1. With BSR 0.0005, f = 0.00075.
                        // A pad width of 0.01 gives maxWidth = 0.01 / 2 / 1 − 0.00075 = 0.00425,
                        // so a ThicknessOrder of 0.002 passes.
                        var e = Math.Tan(angle / 2d);
                        var f = (height + 0.00025) / e;
                        var maxWidth = padWidth / 2 / e - f;

                        // CompareLength >= 0 means a value equal to maxWidth also fails.
                        if (Accuracy.CompareLength(value, maxWidth) >= 0)
                        {
                            return false;
                        }
                    }
                    break;

                case SheetMetalFormParameterType.BWP:
                    {
                        // Minimum pad width is tan(angle/2) × ThicknessOrder × 2. Example: angle
                        // π/2 and ThicknessOrder 0.002 give 0.004.
                        var e = Math.Tan(angle / 2d) * diameter * 2;

                        // allow a small amount of tol
                        if (Accuracy.CompareLength(value - 0.00025, e) < 0)
                        {
                            return false;
                        }
                    }
                    break;
            }
            return true;
        }
    }
}
