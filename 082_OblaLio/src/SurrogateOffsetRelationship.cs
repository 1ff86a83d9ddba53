namespace OblaLio.Commands
{
    /// <summary>
    /// Two faces that stand at an offset from each other, held before (or without) an offset
    /// relationship in the document. Either face may be missing.
    /// </summary>
    public class SurrogateOffsetRelationship
    {
        readonly INominalFace firstFace;
        readonly INominalFace secondFace;
        readonly double offset;

        public SurrogateOffsetRelationship(INominalFace firstFace, INominalFace secondFace, double offset)
        {
            this.firstFace = firstFace;
            this.secondFace = secondFace;
            this.offset = offset;
        }

        public INominalFace FirstFace
        {
            get { return this.firstFace; }
        }

        public INominalFace SecondFace
        {
            get { return this.secondFace; }
        }

        public virtual double Offset
        {
            get { return this.offset; }
        }

        /// <summary>
        /// The face across from the given one; null for a face that is neither of the two.
        /// </summary>
        public INominalFace GetOtherFace(INominalFace face)
        {
            if (face == this.firstFace)
            {
                return this.secondFace;
            }
            if (face == this.secondFace)
            {
                return this.firstFace;
            }
            return null;
        }
    }
}
