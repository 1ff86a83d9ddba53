namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A radius dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionRadius : DCMDimension
    {
        public DCMDimensionRadius(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintRadius;
        }
    }
}
