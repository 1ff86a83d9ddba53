/*
 * Exposes an internal IProceduralSurface as a public ProceduralSurface built on the Surface
 * wrapper base. Wrap and Unwrap overloads convert single items and collections through the Surface
 * base, and the nested Creator registered for IProceduralSurface builds the wrapper so the casts
 * in Wrap hold. AsSpline reads the subject's NURBS description in a read-access
 * RemoteObject.Result and has the default modeler build a B-spline surface from it, returning null
 * when the subject gives no data. Collection conversions produce new arrays, so they do not follow
 * later changes to their sources.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.UserScript)]
    public class ProceduralSurface : Surface
    {
        internal ProceduralSurface(IProceduralSurface subject)
          : base((ISurface) subject)
        {
        }

        /// <summary>
        /// Unwraps this instance again on every access, with "this" as the reported argument name.
        /// </summary>
        private IProceduralSurface Subject
        {
            get
            {
                return ProceduralSurface.Unwrap("this", this);
            }
        }

        internal static ProceduralSurface Wrap(IProceduralSurface subject)
        {
            return (ProceduralSurface) Surface.Wrap((ISurface) subject);
        }

        internal static ICollection<ProceduralSurface> Wrap(ICollection<IProceduralSurface> subjects)
        {
            return CollectionHelper.ToArray<IProceduralSurface, ProceduralSurface>(subjects, new Converter<IProceduralSurface, ProceduralSurface>(ProceduralSurface.Wrap));
        }

        internal static IList<ProceduralSurface> Wrap(IList<IProceduralSurface> subjects)
        {
            return CollectionHelper.ToArray<IProceduralSurface, ProceduralSurface>((ICollection<IProceduralSurface>) subjects, new Converter<IProceduralSurface, ProceduralSurface>(ProceduralSurface.Wrap));
        }

        internal static IProceduralSurface Unwrap(string argName, ProceduralSurface wrapper)
        {
            return (IProceduralSurface) Surface.Unwrap(argName, (Surface) wrapper);
        }

        internal static ICollection<IProceduralSurface> Unwrap(string argName, ICollection<ProceduralSurface> wrappers)
        {
            // The lambda captures argName so that each element is unwrapped under the caller's
            // argument name.
            return CollectionHelper.ToArray<ProceduralSurface, IProceduralSurface>(wrappers, (Converter<ProceduralSurface, IProceduralSurface>) (wrapper => ProceduralSurface.Unwrap(argName, wrapper)));
        }

        internal static IList<IProceduralSurface> Unwrap(string argName, IList<ProceduralSurface> wrappers)
        {
            return CollectionHelper.ToArray<ProceduralSurface, IProceduralSurface>((ICollection<ProceduralSurface>) wrappers, (Converter<ProceduralSurface, IProceduralSurface>) (wrapper => ProceduralSurface.Unwrap(argName, wrapper)));
        }

        /// <summary>
        /// Returns a NURBS surface built from the subject's own NURBS data, or null when that data
        /// is not available.
        /// </summary>
        public NurbsSurface AsSpline(BoxUV region)
        {
            return RemoteObject.Result<NurbsSurface>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, (GetValue<NurbsSurface>) (() =>
            {
                // Reads the NURBS data through the IModelerSurface view of the subject, passing
                // false as the only argument.
                NurbsSurfaceData nurbsData = ((IModelerSurface) this.Subject).GetNurbsData(false);
                // Missing data gives null rather than an exception.
                if (nurbsData == null)
                    return (NurbsSurface) null;
                // Passes the U and V values from the NURBS data, the closed and periodic flags,
                // both knot lists, the control points and the weights to the modeler in the order
                // its call expects, then wraps the new surface.
                return NurbsSurface.Wrap((INurbsSurface) OblaLio.Modeler.DefaultModeler.Modeler.CreateBSplineSurface(nurbsData.uK, nurbsData.vK, nurbsData.uN, nurbsData.vN, nurbsData.uClosed, nurbsData.vClosed, nurbsData.uPeriodic, nurbsData.vPeriodic, nurbsData.uKnotsList, nurbsData.vKnotsList, nurbsData.controlsList, nurbsData.weightsList));
            }));
        }

        [Extension(typeof(IProceduralSurface))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return (Base) new ProceduralSurface((IProceduralSurface) subject);
            }
        }
    }
}
