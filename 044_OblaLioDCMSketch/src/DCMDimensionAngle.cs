namespace OblaLio.DCMSketch
{
    /// <summary>
    /// An angle dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionAngle : DCMDimension
    {
        public DCMDimensionAngle(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintAngle;
        }
    }
}
