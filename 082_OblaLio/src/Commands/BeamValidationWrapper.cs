/*
 * Represents a beam as a validation record whose comparison is handed entirely to the
 * nested-wrapper comparison it inherits. Only the labels and the top-level Compare entry point are
 * defined here.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Properties;

    [Serializable]
    public class BeamValidationWrapper : BeamNestedValidationWrapper
    {
        public BeamValidationWrapper() { }

        public BeamValidationWrapper(OblaLio.IBeam beam) : base(beam) { }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationBeamLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationBeamsLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            if (otherWrapper == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            // The result starts empty and CompareNested adds one difference per mismatched
            // property. An empty class property name is passed because the beam is the top-level
            // object here, not a property nested inside another wrapper.
            MatchResult result = new MatchResult();
            CompareNested(result, string.Empty, otherWrapper, tolerance);
            return result;
        }
        #endregion

    }
}
