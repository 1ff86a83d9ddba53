namespace OblaLio.Api.V16.Geometry
{
    /// <summary>An unbounded surface of the program wrapped for V16 (as V17's Surface), with the
    /// member the V16 scripting calls: its evaluation at a parameter.</summary>
    public class Surface
    {
        readonly OblaLio.Geometry.ISurface subject;

        internal Surface(OblaLio.Geometry.ISurface subject)
        {
            this.subject = subject;
        }

        /// <summary>Null gives null.</summary>
        internal static Surface Wrap(OblaLio.Geometry.ISurface subject)
        {
            return subject == null ? null : new Surface(subject);
        }

        /// <summary>Null gives null.</summary>
        internal static OblaLio.Geometry.ISurface Unwrap(string argName, Surface wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>Evaluates the surface at the given parameter.</summary>
        public SurfaceEvaluation Evaluate(PointUV param)
        {
            return SurfaceEvaluation.Wrap(subject.Evaluate(new OblaLio.Geometry.ParamUV(param.U, param.V)));
        }
    }
}
