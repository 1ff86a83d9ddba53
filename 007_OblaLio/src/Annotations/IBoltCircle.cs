/*
 * Declares a bolt circle annotation tied to a pattern. It exposes the pattern, a circle, the
 * origins of the pattern members and a member radius, a pair of matrices to and from the pattern
 * master, and the polylines it draws. Parent is redeclared with new as a settable IEvaluation.
 */
namespace OblaLio.Annotations
{
    using System.Collections.Generic;

    public interface IBoltCircle : IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IHasMoniker<IBoltCircle>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, Geometry.IBounded, IDeleteParent
    {
        IMoniker<IBoltCircle> Moniker { get; }

        IMoniker<IBoltCircle> GetTargetMoniker(IEvalContext sourceContext);

        IBoltCircleDef Definition { get; }

        new IEvaluation Parent { get; set; }

        IPattern Pattern { get; }

        Geometry.ICircle Circle { get; }

        IEnumerable<Geometry.Point3D> MembersOrigins { get; }

        double MemberRadius { get; }

        Geometry.Matrix TransformFromPatternMaster { get; }

        Geometry.Matrix TransformToPatternMaster { get; }

        /// <summary>
        /// Nested three deep: an outer list of inner lists, each holding arrays of points, all
        /// exposed as mutable List types.
        /// </summary>
        List<List<Geometry.Point3D[]>> Polylines { get; }
    }
}
