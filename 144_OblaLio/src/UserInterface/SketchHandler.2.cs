namespace OblaLio.UserInterface
{
    public abstract partial class SketchHandler
    {
        /// <summary>
        /// A new auto-extrude dimension of this handler (at its default height); the sketch handlers
        /// add it to their auto-extrude dimensions or to the window.
        /// </summary>
        protected UIDimension CreateAutoExtrudeDimension()
        {
            return new AutoExtrudeDimension(this);
        }
    }
}
