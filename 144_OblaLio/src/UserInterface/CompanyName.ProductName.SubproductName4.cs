/*
 * Defines one form group per sheet-metal form type, each passing its type and a fixed name to the
 * SmtFormGroup base constructor and overriding the same few members. Parameters reports which form
 * parameters the type exposes, as a combination of flags. GetHint picks a resource string,
 * sometimes switching on whether the shape is user defined. TryGetDefaultParameterValue derives
 * starting values mostly from the sheet thickness and hands any other parameter to the base.
 * Validate checks one parameter per call against simple ranges and, for some types, against the
 * thickness or other values looked up in allValues through FormShapeFactory; a plain range failure
 * returns false, while a broken relation to thickness or another parameter throws FormatException
 * with a localized message.
 */
using System;

using OblaLio.Geometry;
using OblaLio.SheetMetal;

using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Punch group with no parameters of its own, so Validate accepts every value and only the hint
    /// depends on the shape.
    /// </summary>
    class SmtPunchFormGroup : SmtFormGroup
    {
        public SmtPunchFormGroup()
            : base(SheetMetalFormType.Punch, "Punch")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.None; }
        }

        /// <summary>
        /// A user-defined shape gets its own hint resource, and any other punch shape gets the
        /// general one.
        /// </summary>
        public override string GetHint(SmtFormShapeBase shape)
        {
            if (shape.UserDefined)
            {
                return Properties.Resources.SmtFormPunchUserDefinedHint;
            }
            return Properties.Resources.SmtFormPunchHint;
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            return true;
        }
    }

    /// <summary>
    /// Countersink group exposing only HoleDiameter, though Validate also checks BottomDiameter
    /// when it is called for that parameter.
    /// </summary>
    class SmtCountersinkFormGroup : SmtFormGroup
    {
        public SmtCountersinkFormGroup()
            : base(SheetMetalFormType.Countersink, "Countersink")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.HoleDiameter; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormCountersinkHint;
        }

        /// <summary>
        /// Only HoleDiameter gets a fixed default, one that does not depend on thickness.
        /// </summary>
        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out  double value)
        {
            if (parameter == SheetMetalFormParameterType.HoleDiameter)
            {
                value = 0.0045;	// 4.5 mm
                return true;
            }
            // Other parameters defer to the base, whose result and output value are passed through
            // unchanged.
            return base.TryGetDefaultParameterValue(parameter, thickness, out value);
        }

        /// <summary>
        /// Hole diameter and bottom diameter constrain each other. The hole diameter must be
        /// strictly smaller than the bottom diameter. A bottom diameter is rejected when it is
        /// smaller than or equal to the hole diameter.
        /// </summary>
        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            // Any parameter other than the two diameters falls through the switch and is accepted.
            switch (paramType)
            {
                case SheetMetalFormParameterType.HoleDiameter:
                    // A zero or negative hole diameter is a plain range failure and returns false
                    // before any cross-check with the bottom diameter runs.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }

                    double bottomDiameter;
                    // The bottom diameter is compared only when allValues yields a numeric value
                    // for it; otherwise the hole diameter passes on its own.
                    if (OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BottomDiameter, out bottomDiameter))
	                {
                        // CompareLength is read as a three-way result, and zero or above means the
                        // hole is not smaller, so equal values also throw: a hole of 6 mm with a
                        // bottom of 6 mm is rejected, while 4.5 mm with 6 mm passes.
                        if (Accuracy.CompareLength(value, bottomDiameter) >= 0)
                        {
                            // The message names both parameters through SheetMetalFormEnumHelper,
                            // so the user sees which pair conflicts.
                            throw new FormatException(
                                string.Format(Properties.Resources.SmtFormParameterValueMustBeSmallerThan,
                                SheetMetalFormEnumHelper.ConvertToString(paramType),
                                SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BottomDiameter)));
                        }
                    }
                    break;
                case SheetMetalFormParameterType.BottomDiameter:
                    double diameter;
                    // Mirror of the hole check: the bottom diameter has no range test of its own
                    // here and is checked only against a hole diameter present in allValues.
                    if (OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.HoleDiameter, out diameter))
                    {
                        // A result of zero or below throws, so a bottom diameter equal to the hole
                        // diameter is rejected from this side just as the hole check rejects it
                        // from the other.
                        if (Accuracy.CompareLength(value, diameter) <= 0)
                        {
                            throw new FormatException(
                                string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThan,
                                SheetMetalFormEnumHelper.ConvertToString(paramType),
                                SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.HoleDiameter)));
                        }
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Form countersink group exposing only H, whose default follows the thickness.
    /// </summary>
    class SmtFormCountersinkFormGroup : SmtFormGroup
    {
        public SmtFormCountersinkFormGroup()
            : base(SheetMetalFormType.FormCountersink, "FormCountersink")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormFormCountersinkHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            if (parameter == SheetMetalFormParameterType.H)
            {
                value = thickness;
                return true;
            }
            return base.TryGetDefaultParameterValue(parameter, thickness, out value);
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    // Positivity is checked first, so a zero or negative H returns false instead
                    // of throwing the thickness message.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    // H must be strictly larger than the thickness: with a thickness of 1, an H of
                    // 1 throws and an H of 1.2 passes.
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness,
                            SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Thread punch group exposing Thread, whose Validate performs no checks and accepts every
    /// value.
    /// </summary>
    class SmtThreadPunchFormGroup : SmtFormGroup
    {
        public SmtThreadPunchFormGroup()
            : base(SheetMetalFormType.ThreadPunch, "ThreadPunch")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.Thread; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormThreadPunchHint;
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            return true;
        }
    }

    /// <summary>
    /// Knockout group with no parameters of its own, so Validate accepts every value and only the
    /// hint depends on whether the shape is user defined.
    /// </summary>
    class SmtKnockoutFormGroup : SmtFormGroup
    {
        public SmtKnockoutFormGroup()
            : base(SheetMetalFormType.Knockout, "Knockout")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.None; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            if (shape.UserDefined)
            {
                return Properties.Resources.SmtFormKnockoutUserDefinedHint;
            }
            return Properties.Resources.SmtFormKnockoutHint;
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            return true;
        }
    }

    /// <summary>
    /// Bridge group exposing four parameters, H, HeightAngle and both radii, with defaults derived
    /// from the thickness and a range check for each.
    /// </summary>
    class SmtBridgeFormGroup : SmtFormGroup
    {
        public SmtBridgeFormGroup()
            : base(SheetMetalFormType.Bridge, "Bridge")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H | SheetMetalFormParameterType.HeightAngle | SheetMetalFormParameterType.RadiusIn | SheetMetalFormParameterType.RadiusOut; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormBridgeHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            // Defaults scale with thickness except the angle: for a thickness of 1, H is 2 and
            // each radius 0.25, while HeightAngle is 45 degrees converted to radians, about 0.785.
            switch (parameter)
            {
                case SheetMetalFormParameterType.H:
                    value = thickness*2;
                    return true;
                case SheetMetalFormParameterType.HeightAngle:
                    value = AngleHelper.ToRadians(45);
                    return true;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    value = thickness / 4;
                    return true;
                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    // Positivity is tested before the thickness comparison, so a non-positive H
                    // returns false rather than throwing.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    // H must be strictly greater than the thickness, and the default of twice the
                    // thickness meets this for any positive thickness.
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness, SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;
                case SheetMetalFormParameterType.HeightAngle:
                    // The angle is checked in radians over the range above zero up to and
                    // including a right angle, so 0 is rejected, π/2 is accepted, and the
                    // 45-degree default lies inside.
                    if (!FormValidationHelper.ValidateAngle(value,
                        0, FormValidationHelper.ComparisonType.Exclusive,
                        Math.PI / 2, FormValidationHelper.ComparisonType.Inclusive))
                    {
                        return false;
                    }
                    break;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    // Radii may be zero, unlike H, so only negative values return false; the same
                    // case serves both the inner and the outer radius.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanOrEqualToZero))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Card guide group exposing H and both radii, with the same thickness-based defaults and
    /// checks as the bridge group but without an angle.
    /// </summary>
    class SmtCardGuideFormGroup : SmtFormGroup
    {
        public SmtCardGuideFormGroup()
            : base(SheetMetalFormType.CardGuide, "CardGuide")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H | SheetMetalFormParameterType.RadiusIn | SheetMetalFormParameterType.RadiusOut; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormCardGuideHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            // For a thickness of 0.8 this gives an H of 1.6 and 0.2 for each radius.
            switch (parameter)
            {
                case SheetMetalFormParameterType.H:
                    value = thickness * 2;
                    return true;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    value = thickness / 4;
                    return true;
                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    // A card guide H equal to the thickness throws, just as one below it does.
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness, SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanOrEqualToZero))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Extrusion group exposing H, with a separate hint for user-defined shapes.
    /// </summary>
    class SmtExtrusionFormGroup : SmtFormGroup
    {
        public SmtExtrusionFormGroup()
            : base(SheetMetalFormType.Extrusion, "Extrusion")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            if (shape.UserDefined)
            {
                return Properties.Resources.SmtFormExtrusionUserDefinedHint;
            }
            return Properties.Resources.SmtFormExtrusionHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            if (parameter == SheetMetalFormParameterType.H)
            {
                // Twice the thickness, which clears the strictly-greater-than-thickness check in
                // Validate: a thickness of 1.5 gives 3.
                value = thickness * 2;
                return true;
            }
            return base.TryGetDefaultParameterValue(parameter, thickness, out value);
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    // Equal to or below the thickness throws with the message naming H through
                    // SheetMetalFormEnumHelper.
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness, SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Louver group exposing H with a default of twice the thickness.
    /// </summary>
    class SmtLouverFormGroup : SmtFormGroup
    {
        public SmtLouverFormGroup()
            : base(SheetMetalFormType.Louver, "Louver")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormLouverHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            if (parameter == SheetMetalFormParameterType.H)
            {
                value = thickness * 2;
                return true;
            }
            return base.TryGetDefaultParameterValue(parameter, thickness, out value);
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    // Only positivity is checked for H here, and H is not compared with the
                    // thickness or any other parameter.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }
    }

    /// <summary>
    /// Rounded louver group; besides H and the radii, its Validate also handles Width, which it
    /// relates to H through the values in allValues.
    /// </summary>
    class SmtRoundedLouverFormGroup : SmtFormGroup
    {
        public SmtRoundedLouverFormGroup()
            : base(SheetMetalFormType.RoundedLouver, "RoundedLouver")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H | SheetMetalFormParameterType.RadiusIn | SheetMetalFormParameterType.RadiusOut; }
        }

		public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormRoundedLouverHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            switch (parameter)
            {
                case SheetMetalFormParameterType.H:
                    value = thickness * 2;
                    return true;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    value = thickness / 4;
                    return true;
                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.H:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness, SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    // H must not exceed Width; the comparison is done in IsGreaterThanWidth on the
                    // difference, so an H equal to Width passes.
                    if (IsGreaterThanWidth(value, allValues))
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLessThanOrEqualToWidth,
                            SheetMetalFormEnumHelper.ConvertToString(paramType), 
                            SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.Width)));
                    }
                    break;
                case SheetMetalFormParameterType.RadiusIn:
                case SheetMetalFormParameterType.RadiusOut:
                    // Radii accept zero; only negative values return false.
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanOrEqualToZero))
                    {
                        return false;
                    }
                    break;
                // Width has no positivity test of its own; the thickness check below rejects any
                // width up to the thickness, which for a positive thickness includes zero and
                // negative widths.
                case SheetMetalFormParameterType.Width:
                    if (Accuracy.CompareLength(value, thickness) <= 0)
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThanThickness, SheetMetalFormEnumHelper.ConvertToString(paramType)));
                    }
                    // Width must be at least H: with an H of 3, a width of 2.5 throws and a width
                    // of 3 passes.
                    if (IsLessThanHeight(value, allValues))
                    {
                        throw new FormatException(
                            string.Format(Properties.Resources.SmtFormParameterValueMustBeGreaterThanOrEqualToHeight,
                            SheetMetalFormEnumHelper.ConvertToString(paramType),
                            SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.H)));
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// Reports whether value lies below the H found in allValues by testing the sign of their
        /// difference with Accuracy.LengthIsNegative.
        /// </summary>
        bool IsLessThanHeight(double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues)
        {
            double height;
            if (!OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.H, out height))
            {
                return true;
            }
            return Accuracy.LengthIsNegative(value - height);
        }

        /// <summary>
        /// Counterpart of IsLessThanHeight: a positive difference of value minus Width means the
        /// candidate H exceeds Width.
        /// </summary>
        bool IsGreaterThanWidth(double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues)
        {
            double width;
            if (!OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.Width, out width))
            {
                return true;
            }
            return Accuracy.LengthIsPositive(value - width);
        }
    }

    /// <summary>
    /// Dimple group exposing H and D, whose Validate keeps the two out of a band of values that
    /// depends on the thickness.
    /// </summary>
    class SmtDimpleFormGroup : SmtFormGroup
    {
        public SmtDimpleFormGroup()
            : base(SheetMetalFormType.Dimple, "Dimple")
        {
        }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.H | SheetMetalFormParameterType.D; }
        }

		public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormDimpleHint;
        }

        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            // For a thickness of 1, H defaults to 0.5 and D to 5, a pair that passes both band
            // checks below.
            switch (parameter)
            {
                case SheetMetalFormParameterType.H:
                    value = thickness * 0.5;
                    return true;
                case SheetMetalFormParameterType.D:
                    value = thickness * 5;
                    return true;
                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            // Each block first rejects non-positive values with false, then throws if the value
            // falls in the band excluded by the matching helper.
            if (paramType == SheetMetalFormParameterType.H)
            {
                if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                {
                    return false;
                }
                // The height check reads the diameter from allValues, so an H that passed alone
                // can still throw once a diameter is present.
                if (!IsValidHeight(value, allValues, thickness))
                {
                    throw new FormatException(
                        string.Format(Properties.Resources.SmtFormDimpleParameterHInvalid));
                }
            }
            if (paramType == SheetMetalFormParameterType.D)
            {
                if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                {
                    return false;
                }
                // The diameter check reads H from allValues, and the resulting message carries no
                // parameter names.
                if (!IsValidDiameter(value, allValues, thickness))
                {
                    throw new FormatException(
                        string.Format(Properties.Resources.SmtFormDimpleParameterDInvalid));
                }
            }
            return true;
        }


        /// <summary>
        /// D is valid when it is below twice H or at least twice the sum of H and the thickness;
        /// for an H of 1 and a thickness of 1, D values of 1.5 and 4 pass, while 2 and 3 throw.
        /// Without an H in allValues, any D passes.
        /// </summary>
        bool IsValidDiameter(double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            double height;
            if (!OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.H, out height))
            {
                return true;
            }
            return Accuracy.LengthIsNegative(value - (2 * height)) || !Accuracy.LengthIsNegative(value - (2 * (height + thickness)));
        }

        /// <summary>
        /// Mirror of IsValidDiameter, with the diameter taken from TryGetCircleDimensions: H is
        /// valid when at most half the diameter minus the thickness, or above half the diameter, so
        /// both checks exclude the same band. With a diameter of 4 and a thickness of 1, H values
        /// of 1 and 2.5 pass, while 1.5 and 2 throw.
        /// </summary>
        bool IsValidHeight(double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            double diameter;
            if (!OblaLio.Commands.SheetMetal.FormShapeFactory.TryGetCircleDimensions(allValues, out diameter))
            {
                return true;
            }
            return !Accuracy.LengthIsPositive(value - (diameter / 2) + thickness) || Accuracy.LengthIsPositive(value - (diameter / 2));
        }
    }
}
