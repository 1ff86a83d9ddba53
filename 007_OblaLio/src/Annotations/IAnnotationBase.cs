/*
 * Declares members shared by annotations: bounding and scene boxes under a transform, the cosmetic
 * space, scaling of view space values with a force flag, and independence and editability flags.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    public interface IAnnotationBase : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IBounded
    {
        Box GetBoundingBox(Matrix transf, double extension);
        Box GetSceneBox(Matrix transf);
        CosmeticSpaceType CosmeticSpace { get; }

        void ScaleViewSpaceValues(double scale, bool force);
        bool AreViewSpaceValuesIndependent { get; }
        bool Editable { get; }
    }
}
