namespace OblaLio.Api.V16.Modeler
{
    /// <summary>
    /// Wrapper of a modeler body (as V17's), with the member the V16 scripting calls: the point of
    /// the body nearest to a given point.
    /// </summary>
    public class Body
    {
        readonly OblaLio.Modeler.IBody subject;

        internal Body(OblaLio.Modeler.IBody subject)
        {
            this.subject = subject;
        }

        /// <summary>Null gives null.</summary>
        internal static Body Wrap(OblaLio.Modeler.IBody subject)
        {
            return subject == null ? null : new Body(subject);
        }

        /// <summary>Null gives null.</summary>
        internal static OblaLio.Modeler.IBody Unwrap(string argName, Body wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// The point of the body nearest to the given point.
        /// </summary>
        public Geometry.Point ProjectPoint(Geometry.Point point)
        {
            return Geometry.Point.Wrap(((OblaLio.Geometry.ISpatial)subject).ProjectPoint(Geometry.Point.Unwrap("point", point)));
        }
    }
}
