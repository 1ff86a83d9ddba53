using ScriptFoundation.Source;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// A surface held in procedural form (defined by its construction, not by NURBS data).
    /// </summary>
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class ProceduralSurface : Surface
    {
        internal ProceduralSurface(IProceduralSurface subject)
            : base(subject)
        {
        }

        private IProceduralSurface Subject
        {
            get { return (IProceduralSurface)Surface.Unwrap("this", this); }
        }

        /// <summary>
        /// The spline form of this surface (as V19's AsSpline): the engine's spline data, whatever
        /// region is given; null when the surface cannot be converted.
        /// </summary>
        public NurbsSurface AsSpline(BoxUV region)
        {
            return RemoteObject.Result<NurbsSurface>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                NurbsSurfaceData nurbsData = ((IModelerSurface)Subject).GetNurbsData(false);
                if (nurbsData == null)
                    return null;
                return NurbsSurface.Wrap((INurbsSurface)OblaLio.Modeler.DefaultModeler.Modeler.CreateBSplineSurface(nurbsData.uK, nurbsData.vK, nurbsData.uN, nurbsData.vN, nurbsData.uClosed, nurbsData.vClosed, nurbsData.uPeriodic, nurbsData.vPeriodic, nurbsData.uKnotsList, nurbsData.vKnotsList, nurbsData.controlsList, nurbsData.weightsList));
            });
        }

        /// <summary>
        /// Registers the factory that builds a ProceduralSurface for an IProceduralSurface subject.
        /// </summary>
        [Extension(typeof(IProceduralSurface))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new ProceduralSurface((IProceduralSurface)subject);
            }
        }
    }
}
