/*
 * Extension methods translate the scripting FillType and FillRelationship enums to the
 * MeshBodyHelper FillOption1 and FillOption2 enums, and back. All four methods share the name
 * GetExternalInfillType, and the compiler picks one by the receiver's type, so
 * fillType.GetExternalInfillType() and fillOption1.GetExternalInfillType() go in opposite
 * directions. Each switch maps members by name and sends any unlisted value to a fixed fallback.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    internal static class MeshFixHolesHelper
    {
        /// <summary>
        /// An unlisted FillType value becomes Patch, and so does an unlisted FillOption1 value in
        /// the reverse method.
        /// </summary>
        internal static MeshBodyHelper.FillOption1 GetExternalInfillType(this FillType type)
        {
            switch (type)
            {
                case FillType.Patch:
                    return MeshBodyHelper.FillOption1.Patch;
                case FillType.Cap:
                    return MeshBodyHelper.FillOption1.Cap;
                default:
                    return MeshBodyHelper.FillOption1.Patch;
            }
        }

        internal static FillType GetExternalInfillType(this MeshBodyHelper.FillOption1 type)
        {
            switch (type)
            {
                case MeshBodyHelper.FillOption1.Patch:
                    return FillType.Patch;
                case MeshBodyHelper.FillOption1.Cap:
                    return FillType.Cap;
                default:
                    return FillType.Patch;
            }
        }

        /// <summary>
        /// An unlisted FillRelationship value becomes Together, while the reverse mapping below
        /// falls back to Separately.
        /// </summary>
        internal static MeshBodyHelper.FillOption2 GetExternalInfillType(this FillRelationship type)
        {
            switch (type)
            {
                case FillRelationship.Together:
                    return MeshBodyHelper.FillOption2.Together;
                case FillRelationship.Separately:
                    return MeshBodyHelper.FillOption2.Separately;
                default:
                    return MeshBodyHelper.FillOption2.Together;
            }
        }

        internal static FillRelationship GetExternalInfillType(this MeshBodyHelper.FillOption2 type)
        {
            switch (type)
            {
                case MeshBodyHelper.FillOption2.Together:
                    return FillRelationship.Together;
                case MeshBodyHelper.FillOption2.Separately:
                    return FillRelationship.Separately;
                default:
                    return FillRelationship.Separately;
            }
        }
    }
}
