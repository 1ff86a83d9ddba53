namespace OblaLio.Api.V13.Display
{
    /// <summary>
    /// A set of graphics primitives drawn in the graphics window; a custom wrapper's Rendering is
    /// one. After V9's Graphic, with the members V13's callers use.
    /// </summary>
    public class Graphic : Base
    {
        [Extension(typeof(OblaLio.Display.Graphic))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Graphic((OblaLio.Display.Graphic) subject);
            }
        }

        internal Graphic(OblaLio.Display.Graphic subject) : base(subject) { }

        internal new OblaLio.Display.Graphic RawSubject { get { return (OblaLio.Display.Graphic) base.RawSubject; } }

        internal static Graphic Wrap(OblaLio.Display.Graphic subject) { return (Graphic) Base.CreateWrapper(subject); }

        /// <summary>
        /// A null wrapper gives null, so a rendering can be cleared.
        /// </summary>
        internal static OblaLio.Display.Graphic Unwrap(string argName, Graphic wrapper) { return wrapper == null ? null : wrapper.RawSubject; }
    }
}
