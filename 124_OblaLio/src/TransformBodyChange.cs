namespace OblaLio
{
    using OblaLio.Geometry;

    /// <summary>
    /// Represents a change that transforms a body.
    /// </summary>
    /// <remarks>The change is tracked to allow building up a series of undo-able operations.
    /// </remarks>
    internal class TransformBodyChange : ChangeState
    {
        /// <summary>
        /// The matrix is kept as given; the reverse change is built from its inverse, so it must be
        /// invertible for undo to restore the body.
        /// </summary>
        private readonly Matrix trans;

        /// <summary>
        /// Initializes a new instance of <see cref="TransformBodyChange"/>
        /// </summary>
        /// <param name="trans">The transformation defining this change.</param>
        public TransformBodyChange(Matrix trans)
        {
            this.trans = trans;
        }

        /// <summary>
        /// Gets the transformation defining this change.
        /// </summary>
        public Matrix Transform
        {
            get { return this.trans; }
        }

        /// <summary>
        /// Gets a <see cref="ChangeState"/> that reverses this change when applied.
        /// </summary>
        /// <remarks>This is used when we need to undo the change produced by this state.</remarks>
        public override ChangeState GetReverse()
        {
            // Applying this change and then its reverse returns the body to its original
            // placement.
            return new TransformBodyChange(this.trans.Inverse);
        }
    }
}
