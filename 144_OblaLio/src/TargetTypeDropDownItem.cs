/*
 * Supplies a fixed set of drop-down entries, each pairing a TargetType with a delegate that reads
 * its display text from the resources, so a list control showing these items displays that text.
 */
namespace OblaLio
{
    using System;
    using Properties;

    internal class TargetTypeDropDownItem
    {
        /// <summary>
        /// Only these three entries exist, since the constructor is private.
        /// </summary>
        public static TargetTypeDropDownItem[] Items = new[]
        {
            new TargetTypeDropDownItem(TargetType.SolutionItems, () => Properties.Resources.ParamSweepItemTypeSolutionItems),
            new TargetTypeDropDownItem(TargetType.NamedSelection, () => Properties.Resources.ParamSweepItemTypeBcDrivingDim),
            new TargetTypeDropDownItem(TargetType.ScriptParameter, () => Properties.Resources.ParamSweepItemTypeScriptParam),
        };

        public TargetType TargetType { get; }

        public Func<string> StringResource { get; private set; }

        private TargetTypeDropDownItem(TargetType targetType, Func<string> resourceDelegate)
        {
            this.TargetType = targetType;
            this.StringResource = resourceDelegate;
        }

        public override string ToString()
        {
            // The text is read from the resources on every call rather than stored.
            return this.StringResource();
        }
    }
}
