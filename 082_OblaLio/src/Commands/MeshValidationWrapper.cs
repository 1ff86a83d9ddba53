/*
 * Snapshots a mesh's caption name and the facet count reported by the graphics scene, then
 * compares two snapshots. The name must match exactly. Facet counts may differ by up to
 * FacetTolerance, which the constructor leaves at 0 unless it is set afterwards. FacetTolerance
 * carries no ValidationProperty attribute, unlike the name and facet count.
 */
#pragma warning disable 618
#pragma warning disable 184
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    [Serializable]
    public class MeshValidationWrapper : ValidationWrapper
    {
        [ValidationProperty]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [ValidationProperty]
        public int FacetCount
        {
            get { return facetCount; }
            set { facetCount = value; }
        }

        public int FacetTolerance
        {
            get { return facetTolerance; }
            set { facetTolerance = value; }
        }
        private string name;
        private int facetCount;
        private int facetTolerance;

        public MeshValidationWrapper() { }

        public MeshValidationWrapper(IMesh mesh)
            : base(mesh)
        {
            var caption = CaptionHelper.GetCaption(mesh);
            // A mesh without a caption is recorded under OblaLio.Mesh.DefaultName, so two
            // uncaptioned meshes match by name.
            name = caption != null ? caption.Name : OblaLio.Mesh.DefaultName;
            int facetCountForMesh = 0;
            // When the scene cannot report a count, 0 is stored. Two meshes whose counts were both
            // unavailable therefore agree on this field.
            if (!GraphicsSceneContext.TryGetMeshFacetCountForSelectionValidation(mesh, out facetCountForMesh))
            {
                facetCountForMesh = 0;
            }
            facetCount = facetCountForMesh;
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationMeshLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationMeshesLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            MeshValidationWrapper other = otherWrapper as MeshValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();

            if (name != other.name)
                result.AddDifference("Name", PropertyDifference.Type.Primary);

            // The comparison uses this wrapper's tolerance, not the other's. Example: counts 100
            // and 103 with a tolerance of 5 give |−3| ≤ 5, so no difference; with the default
            // tolerance of 0 the same counts report FacetCount.
            if (Math.Abs(facetCount - other.facetCount) > facetTolerance)
                result.AddDifference("FacetCount", PropertyDifference.Type.Primary);

            return result;
        }
        #endregion
    }
}
