/*
 * Resolves an orientation moniker and a derived origin point together, so plane geometries built
 * on them can be evaluated, remapped, validated and asked for dependencies. Each method first
 * resolves the moniker to an orientation element. It then treats the origin as living in the
 * context of that element's source part. TryGetIndependentOrigin builds on
 * ResolvePointGeometryFromComponents and remaps the origin through the drawing's standard
 * component.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

using OblaLio.Modeler;

namespace OblaLio.Drawing
{
    internal static class DrawingDerivedGeometryHelper
    {
        /// <summary>
        /// Returns true only with a non-null point geometry in result; any failed step leaves
        /// result null.
        /// </summary>
        internal static bool TryGetIndependentOrigin(IEvalContext context, IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin, out IDerivedPointGeometry result)
        {
            result = null;
            if (context == null || orientationMoniker == null || origin == null)
                return false;
            IOrientationElement ie;
            // The point itself is not kept. The call resolves the orientation element and requires
            // that the origin evaluates in the part's context.
            if (ResolvePointGeometryFromComponents(context, orientationMoniker, origin, out ie) == null || ie == null)
                return false;
            IDrawing drawing = ie.GetParent<IDrawing>();
            if (drawing == null)
                return false;
            IPart part = ie.Source;
            if (part == null)
                return false;
            IStandardComponent standardComponent = drawing.DemandStandardComponent(part);
            if (standardComponent == null)
                return false;
            IDerivedGeometry resultAsIDerivedGeometry = null;
            // Copies the origin from the part's context into the caller's context, mapping each
            // evaluation to its occurrence under the standard component.
            if (!origin.TryCreateRemappedCopy(part.Context, context, eval => standardComponent.GetOccurrence(eval), out resultAsIDerivedGeometry))
                return false;
            result = resultAsIDerivedGeometry as IDerivedPointGeometry;
            return result != null;
        }

        /// <summary>
        /// Evaluates the origin in the context of the orientation element's source part. orient is
        /// still set when that part is missing, so callers must check both the returned curve and
        /// orient.
        /// </summary>
        internal static IPointCurve ResolvePointGeometryFromComponents(IEvalContext context, IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin, out IOrientationElement orient)
        {
            if (context == null || orientationMoniker == null || origin == null)
            {
                orient = null;
                return null;
            }

            orient = orientationMoniker.Resolve(context);
            if (orient == null)
                return null;
            IPart part = orient.Source;
            if (part == null)
                return null;
            return origin.GetDerivedGeometry(part.Context, false);
        }

        // We run into an infinite recursion if a DrawingView or its master contains this derivation. So we avoid recursion here
        // and move it up into our caller to resolve this dependency manually.
        internal static bool TryCreateRemappedOfComponents<TDerivedGeometry>(IEvalContext myOldContext,
                                                                             IEvalContext myNewContext,
                                                                             RemapEvaluation remapDelegate,
                                                                             IMoniker<IOrientationElement> orientationMoniker,
                                                                             TDerivedGeometry originInModelSpace, out IOrientationElement newOrient, out TDerivedGeometry newOrigin)
            where TDerivedGeometry : class, IDerivedGeometry
        {
            newOrient = null;
            newOrigin = null;
            if (orientationMoniker == null || originInModelSpace == null)
                return false;

            // The moniker is resolved in the old context, and the delegate maps the element into
            // the new one. A result that is not an orientation element fails the copy.
            IOrientationElement origOrient = orientationMoniker.Resolve(myOldContext);
            if (origOrient == null)
                return false;
            IEvaluation newOrientAsIEvaluaction = remapDelegate(origOrient);
            newOrient = newOrientAsIEvaluaction as IOrientationElement;
            if (newOrient == null)
                return false;

            IDerivedGeometry newOriginAsIDerivedGeometry;
            IPart origSource = origOrient.Source;
            // The origin is remapped only when it lives in the old context, meaning the element
            // has no source part or its part shares that context. An origin in another part's
            // context is reused as is.
            if ((origSource == null ? myOldContext : origSource.Context) == myOldContext)
            {
                if (!originInModelSpace.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newOriginAsIDerivedGeometry))
                    return false;
            }
            else
                newOriginAsIDerivedGeometry = originInModelSpace;
            // A copy of the wrong type returns false, while newOrient keeps its value.
            newOrigin = newOriginAsIDerivedGeometry as TDerivedGeometry;

            if (newOrigin == null)
                return false;

            return true;
        }

        internal static ICollection<IEvaluation> GetDeterminantsOfComponents(IEvalContext context, IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin)
        {
            // Requires non-null orientationMoniker and origin. An unresolved moniker yields the
            // origin's determinants in the given context alone. Otherwise the part-context
            // determinants come first, and the orientation element is added last.
            IOrientationElement ie = orientationMoniker.Resolve(context);
            if (ie == null)
                return origin.Determinants(context);
            LazyList<IEvaluation> determinants = new LazyList<IEvaluation>();
            IPart part = ie.Source;
            if (part != null)
                determinants.AddRange(origin.Determinants(part.Context));
            determinants.Add(ie);
            return determinants.List;
        }

        internal static bool ComponentsAreValid(IDocument doc, IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin)
        {
            if (orientationMoniker == null)
                return false;
            if (!orientationMoniker.IsResolvable(doc))
                return false;
            IDocument stdDoc;
            // A dead instance source is invalid, and a live one needs a valid origin in the source
            // document. Any other status passes without checking the origin.
            switch (OccurrenceMonikerHelper.TryGetInstanceSourceDocument(orientationMoniker, doc, out stdDoc))
            {
                case ExplicitMonikerResolveStatus.Dead:
                    return false;
                case ExplicitMonikerResolveStatus.Live:
                    if (origin == null)
                        return false;

                    return origin.IsValid(stdDoc);
            }
            return true;
        }
    }
}
