namespace OblaLio.Api.V19
{
    /// <summary>
    /// A type of property display that provide property Getter funcitonalitys,
    /// used to build custom property on API level.
    /// </summary>
    public abstract class ReadOnlyPropertyDisplay : PropertyDisplay, IHasPropertyGetter
    {
        /// <summary>
        /// Implements only the getter, so the forwarder reports it as read-only.
        /// </summary>
        protected ReadOnlyPropertyDisplay(string category, string name)
            : base(category, name)
        { }


        /// <summary>
        /// A function to retrieve CustomProperty on IDocObject
        /// </summary>
        /// <param name="obj">An IDocObject.</param>
        /// <returns>The custom property value.</returns>
        public abstract string GetValue(IDocObject obj);

    }
}
