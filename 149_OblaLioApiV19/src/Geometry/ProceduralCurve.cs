/*
 * Exposes an internal ISpline as a public ProceduralCurve built on the Curve wrapper base, with no
 * geometry of its own beyond what Curve provides. The static Wrap overloads turn one spline or a
 * whole collection into wrappers by going through Curve.Wrap, and the Unwrap overloads go back
 * through Curve.Unwrap under the caller's argument name. The nested Creator is registered for
 * ISpline, so Curve.Wrap produces a ProceduralCurve for such subjects and the casts in Wrap hold.
 * Collection overloads build new arrays item by item, so the results do not follow later changes
 * to their sources.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.UserScript)]
    public class ProceduralCurve : Curve
    {
        internal ProceduralCurve(ISpline subject)
          : base((ICurve) subject)
        {
        }

        /// <summary>
        /// Unwraps this instance again on every access, with "this" as the reported argument name.
        /// </summary>
        private ISpline Subject
        {
            get
            {
                return ProceduralCurve.Unwrap("this", this);
            }
        }

        internal static ProceduralCurve Wrap(ISpline subject)
        {
            return (ProceduralCurve) Curve.Wrap((ICurve) subject);
        }

        internal static ICollection<ProceduralCurve> Wrap(ICollection<ISpline> subjects)
        {
            return CollectionHelper.ToArray<ISpline, ProceduralCurve>(subjects, new Converter<ISpline, ProceduralCurve>(ProceduralCurve.Wrap));
        }

        internal static IList<ProceduralCurve> Wrap(IList<ISpline> subjects)
        {
            return CollectionHelper.ToArray<ISpline, ProceduralCurve>((ICollection<ISpline>) subjects, new Converter<ISpline, ProceduralCurve>(ProceduralCurve.Wrap));
        }

        internal static ISpline Unwrap(string argName, ProceduralCurve wrapper)
        {
            // The cast assumes the wrapped subject is an ISpline, which holds for instances built
            // by the nested Creator.
            return (ISpline) Curve.Unwrap(argName, (Curve) wrapper);
        }

        internal static ICollection<ISpline> Unwrap(string argName, ICollection<ProceduralCurve> wrappers)
        {
            // The lambda captures argName so that each element is unwrapped under the caller's
            // argument name.
            return CollectionHelper.ToArray<ProceduralCurve, ISpline>(wrappers, (Converter<ProceduralCurve, ISpline>) (wrapper => ProceduralCurve.Unwrap(argName, wrapper)));
        }

        internal static IList<ISpline> Unwrap(string argName, IList<ProceduralCurve> wrappers)
        {
            return CollectionHelper.ToArray<ProceduralCurve, ISpline>((ICollection<ProceduralCurve>) wrappers, (Converter<ProceduralCurve, ISpline>) (wrapper => ProceduralCurve.Unwrap(argName, wrapper)));
        }

        [Extension(typeof(ISpline))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return (Base) new ProceduralCurve((ISpline) subject);
            }
        }
    }
}
