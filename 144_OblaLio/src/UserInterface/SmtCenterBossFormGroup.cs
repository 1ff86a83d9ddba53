/*
 * Supplies the input rules for the CenterBoss sheet-metal form, which takes two parameters,
 * ThicknessOrder and BWC. Defaults come from TryGetDefaultParameterValue, and the BWC default is a
 * fixed constant that does not depend on thickness. Validate reports a value that is not positive
 * by returning false. It reports a broken ordering between BWC and BWP by throwing a
 * FormatException whose message names both parameters. BWC and BWP are checked against each other
 * only when the other value can be read from allValues.
 */
using System;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Commands.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SmtCenterBossFormGroup : SmtFormGroup
    {
        public SmtCenterBossFormGroup()
            : base(SheetMetalFormType.CenterBoss, "CenterBoss")
        { }

        public override SheetMetalFormParameterType Parameters
        {
            get { return SheetMetalFormParameterType.ThicknessOrder | SheetMetalFormParameterType.BWC; }
        }

        public override string GetHint(SmtFormShapeBase shape)
        {
            return Properties.Resources.SmtFormCenterBossHint;
        }

        /// <summary>
        /// ThicknessOrder scales with the sheet thickness: a thickness of 0.002 gives 0.001. Any
        /// other parameter falls back to the base class.
        /// </summary>
        public override bool TryGetDefaultParameterValue(SheetMetalFormParameterType parameter, double thickness, out double value)
        {
            switch (parameter)
            {
                case SheetMetalFormParameterType.ThicknessOrder:
                    // Half of the sheet thickness.
                    value = 0.5 * thickness;
                    return true;

                case SheetMetalFormParameterType.BWC:
                    value = 0.0049;
                    return true;

                default:
                    return base.TryGetDefaultParameterValue(parameter, thickness, out value);
            }
        }

        /// <summary>
        /// Returns true for any parameter type not listed here, so an unlisted type always passes.
        /// </summary>
        public override bool Validate(SheetMetalFormParameterType paramType, double value, SheetMetalObjectParameterList<SheetMetalFormParameterType> allValues, double thickness)
        {
            switch (paramType)
            {
                case SheetMetalFormParameterType.ThicknessOrder:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    break;

                // Column width must be greater than zero, and less than the pad width.
                case SheetMetalFormParameterType.BWC:
                    if (!FormValidationHelper.ValidateLength(value, FormValidationHelper.LengthCompareType.GreaterThanZero))
                    {
                        return false;
                    }
                    double padWidth;
                    // If BWP is not in allValues yet, only the positive check applies to BWC.
                    if (FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BWP, out padWidth))
                    {
                        // CompareLength >= 0 rejects a BWC that is equal to BWP as well as one
                        // larger than it, so the column must be strictly narrower.
                        if (Accuracy.CompareLength(value, padWidth) >= 0)
                        {
                            throw new FormatException(
                                String.Format(Properties.Resources.SmtFormParameterValueMustBeSmallerThan,
                                    SheetMetalFormEnumHelper.ConvertToString(paramType),
                                    SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BWP)));
                        }
                    }
                    break;

                // Pad width must be greater than the column width.
                case SheetMetalFormParameterType.BWP:
                    double columnWidth;
                    if (FormShapeFactory.TryGetNumericParameterValue(allValues, SheetMetalFormParameterType.BWC, out columnWidth))
                    {
                        // Equality with the column width is rejected as well.
                        if (Accuracy.CompareLength(value, columnWidth) <= 0)
                        {
                            throw new FormatException(
                                String.Format(Properties.Resources.SmtFormParameterValueMustBeLargerThan,
                                    SheetMetalFormEnumHelper.ConvertToString(paramType),
                                    SheetMetalFormEnumHelper.ConvertToString(SheetMetalFormParameterType.BWC)));
                        }
                    }
                    break;
            }
            return true;
        }
    }
}
