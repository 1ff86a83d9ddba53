using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.Materials;

namespace OblaLio
{
    /// <summary>
    /// A material entry of the special results material drop-downs (mini-toolbar, material node,
    /// new material form): the material, whether it is one of the solution's materials (else one of
    /// the library's), and whether it stands for the solution's default material assignment.
    /// Items are equal when they name the same material in the same role, so an initial value made
    /// apart from the list selects the matching entry.
    /// </summary>
    internal class MaterialDropDownItem
    {
        public MaterialDropDownItem(IApolloMaterial material, bool isSolutionMaterial, bool isDefault)
        {
            Material = material;
            IsSolutionMaterial = isSolutionMaterial;
            IsDefault = isDefault;
        }

        public IApolloMaterial Material { get; private set; }

        public bool IsSolutionMaterial { get; private set; }

        public bool IsDefault { get; private set; }

        private string MaterialName
        {
            get { return Material == null ? string.Empty : Material.Name; }
        }

        /// <summary>
        /// The drop-down shows the material name; the default entry says it is the default.
        /// </summary>
        public override string ToString()
        {
            return IsDefault ? string.Format("{0} ({1})", Resources.SrMinitoolbarMaterialDefaultString, MaterialName) : MaterialName;
        }

        public override bool Equals(object obj)
        {
            MaterialDropDownItem item = obj as MaterialDropDownItem;
            if (item == null)
            {
                return false;
            }

            return MaterialName == item.MaterialName && IsSolutionMaterial == item.IsSolutionMaterial && IsDefault == item.IsDefault;
        }

        public override int GetHashCode()
        {
            return MaterialName.GetHashCode() ^ (IsDefault ? 1 : 0);
        }
    }
}
