namespace OblaLio.DCMSketch
{
    /// <summary>
    /// An arc length dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionArcLength : DCMDimension
    {
        public DCMDimensionArcLength(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintArcLength;
        }
    }
}
