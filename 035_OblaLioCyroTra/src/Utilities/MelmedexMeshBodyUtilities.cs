/*
 * Reads a mesh body's display color and material; the material falls back from the body's own
 * override to its parent Part's override, else null.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Drawing;

namespace OblaLio.CyroTra.Utilities
{
    public static class MelmedexMeshBodyUtilities
    {
        public static Color GetBodyColor(IMesh meshBody)
        {
            return AppearanceHelper.GetColor((IHasColor)meshBody, null);
        }

        public static IMaterial GetBodyMaterial(IMesh meshBody)
        {
            IMaterial material = ((IHasMaterial)meshBody).OverrideMaterial;

            if (material == null)
            {
                Part part = meshBody.Parent as Part;
                if (part != null)
                {
                    material = part.OverrideMaterial;
                    // Only the part's material is checked against the default, so a default part
                    // material comes back as null.
                    if (material == null || material.IsDefaultMaterial)
                        material = null;
                }
            }

            return material;
        }
    }
}
