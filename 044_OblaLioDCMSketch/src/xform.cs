namespace OblaLio.DCMSketch
{
    // This is just a transformation matrix. It was hand-coded to, among other things, have easy access to
    // translation manipulation/modification.
    // The definition of the 9 matrix entries indexed 0-8 is as follows: ([] is the shorthand for fmat)
    // [0] is A00
    // [1] is A01, 
    // [2] is A02, or for translation, x
    // [3] is A10, 
    // [4] is A11,
    // [5] is A12, or for translation, y
    // [6] is A20,
    // [7] is A21,
    // [8] is A22
    // All others are zero.  Also, the decision has been made to not worry about rotation at the moment, so [1],[3],[6] and [7] are always zero.

    /// <summary>
    /// A limited transformation class based off the double[] matrix that is in RALTARIODataManagerBase and RALTARIOProvider
    /// This class pre-dates the OblaLio.Geometry.Matrix and is legacy
    /// fmat is a 3x3 2D Matrix in the form of {double[9]}
    /// </summary>
    public class xform
    {
        /// <summary>
        /// The raw value of the Transformation Matrix
        /// fmat is a 3x3 matrix stored in a double[9] array
        /// The translate (x,y) is stored in fmat[2] and fmat[5] respectively.
        /// Note: There is no z translation as the 2D sketch is first assumed per-instance to be on the ZX plane,
        /// then we translate/rotate about it.
        /// </summary>
        public double[] fmat;

        /// <summary>
        /// The constructor.
        /// This initializes the translation entries to 0, while setting the scale/rotations to 1
        /// </summary>
        public xform()
        {
            // A 3x3 matrix in row-major order; index = row * 3 + column.
            this.fmat = new double[9];

            // Always set all values to 0 and then modify just the ones that need it (e.g. no rotation)
            this.fmat[1] = this.fmat[2] = this.fmat[3] = this.fmat[5] = this.fmat[6] = this.fmat[7] = 0.0;
            // Identity on the diagonal, so a fresh xform maps every point to itself and has a zero
            // translation.
            this.fmat[0] = this.fmat[4] = this.fmat[8] = 1.0;
        }

        /// <summary>
        /// Constructor that sets the matrix arbitrarily (i.e. the caller constructs the fmat data.)
        /// </summary>
        /// <param name="m"></param>
        public xform(double[] m)
        {
            // Stores the caller's array itself, not a copy, so later writes through either
            // reference change both. No length check is made; the indexer and the translation
            // methods expect at least 9 entries.
            this.fmat = m;
        }

        /// <summary>
        /// Gets the translation of the 2D transformation
        /// </summary>
        /// <param name="transout"></param>
        /// <returns>false if the translation values are 0,0</returns>
        public bool GetTranslation(out vec_2d transout)
        {
            transout = new vec_2d(fmat[2], fmat[5]);
            // Exact comparison: only a translation of precisely (0,0) reports false; even a tiny
            // rounding residue counts as a translation.
            if (transout.x == 0.0 && transout.y == 0.0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the translation of the transformation matrix to the input value
        /// </summary>
        /// <param name="transin"></param>
        public void SetTranslation(vec_2d transin)
        {
            // The implicit conversion turns the new xform into its identity array, so a missing
            // matrix becomes the identity before the translation is written.
            if (fmat == null)
                fmat = new xform();
            fmat[2] = transin.x;
            fmat[5] = transin.y;
        }

        /// <summary>
        /// Apply another translation to the current translation
        /// </summary>
        /// <param name="transin"></param>
        public void AddTranslation(vec_2d transin)
        {
            if (fmat == null)
                fmat = new xform();
            // Adds to the existing offset rather than replacing it; e.g. (5,7) plus (1,-2) gives
            // (6,5).
            fmat[2] += transin.x;
            fmat[5] += transin.y;
        }

        /// <summary>
        /// Use the index operator on fmat directly.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public double this[int index]
        {
            get { return this.fmat[index]; }
            set { this.fmat[index] = value; }
        }

        /// <summary>
        /// Implicit conversion that returns the raw fmat array, rather than a copy of the xform.
        /// </summary>
        /// <param name="x"></param>
        public static implicit operator double[](xform x)
        {
            // Returns the live array, so writing to the result changes this xform; a null xform
            // gives null rather than throwing.
            return (x == null) ? null : x.fmat;
        }
    }
}
