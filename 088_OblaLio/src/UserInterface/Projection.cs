/*
 * A Matrix that also carries an AutoScale flag and is marked serializable. The private
 * parameterless constructor starts from the identity matrix with AutoScale false.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [System.SerializableAttribute]
    public class Projection : Matrix
    {
        #region CTor Methods

        Projection()
            : base(Identity)
        {
        }

        public Projection(Matrix matrix, bool autoScale)
            : base(matrix)
        {
            this.autoScale = autoScale;
        }

        #endregion CTor Methods

        #region Properties

        public bool AutoScale
        {
            get { return autoScale; }
            set { autoScale = value; }
        }

        #endregion Properties

        private bool autoScale;
    }
}
