namespace OblaLio.DCMSketch
{
    /// <summary>
    /// A vertical distance dimension on the geometries its proxy selects.
    /// </summary>
    public class DCMDimensionVertical : DCMDimension
    {
        public DCMDimensionVertical(IDCMDimensionProxy ownerDimension) : base(ownerDimension) { }

        public override DCMConstraintType Identify()
        {
            return DCMConstraintType.dcmConstraintVertical;
        }
    }
}
