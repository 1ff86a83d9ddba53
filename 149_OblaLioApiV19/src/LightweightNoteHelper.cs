/*
 * Finds where a sheet-metal text sits and how it is turned, depending on whether the parent part
 * is folded or a flat pattern. For flat patterns each method looks up the part's unfold info, maps
 * the text's anchor face to its unfolded nominal faces and uses only the first of them.
 * GetAnchorFace and GetPlane return null when a lookup comes up empty. GetAngle, which calls
 * GetPlane, throws in those cases instead.
 */
namespace OblaLio.Api.V19
{
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.SheetMetal;
    using OblaLio.UserInterface;
    using System;
    using System.Linq;

    internal static class LightweightNoteHelper
    {
        public static INominalFace GetAnchorFace(OblaLio.IPart parent, OblaLio.SheetMetal.ISheetMetalText text)
        {
            // Folded parts use the anchor face directly, flat patterns go through the unfold info,
            // and any other part type yields null.
            OblaLio.PartType type = parent.Type;
            if (type != OblaLio.PartType.Folded)
            {
                if (type != OblaLio.PartType.FlatPattern)
                {
                    return null;
                }
                OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(parent);
                if (unfoldInfo == null)
                {
                    return null;
                }
                OblaLio.INominalFace anchorFace = text.GetAnchorFace();
                // Only the first unfolded face is used; FirstOrDefault gives null when the anchor
                // face has no unfolded counterpart.
                OblaLio.INominalFace face2 = unfoldInfo.GetUnfoldedNominalFaces(anchorFace).FirstOrDefault<OblaLio.INominalFace>();
                if (face2 == null)
                {
                    return null;
                }
                // The face is mapped to its equivalent occurrence in the parent, so the result
                // belongs to the part that was asked about.
                return Occurrence.GetEquivalentOccurrence<OblaLio.INominalFace>(parent, face2);
            }
            OblaLio.INominalFace face = text.GetAnchorFace();
            return Occurrence.GetEquivalentOccurrence<OblaLio.INominalFace>(parent, face);
        }

        public static OblaLio.Geometry.IPlane GetPlane(OblaLio.IPart parent, OblaLio.SheetMetal.ISheetMetalText text)
        {
            // Folded parts throw NotSupportedException, and part types other than folded or flat
            // pattern return null.
            switch (parent.Type)
            {
                case OblaLio.PartType.Folded:
                    throw new NotSupportedException("Plane property not supported for folded parts");

                case OblaLio.PartType.FlatPattern:
                {
                    OblaLio.INominalFace anchorFace = text.GetAnchorFace();
                    OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(parent);
                    if (unfoldInfo == null)
                    {
                        return null;
                    }
                    OblaLio.INominalFace face2 = unfoldInfo.GetUnfoldedNominalFaces(anchorFace).FirstOrDefault<OblaLio.INominalFace>();
                    if (face2 == null)
                    {
                        return null;
                    }
                    // The plane is returned as the face's geometry, without the occurrence mapping
                    // that GetAnchorFace applies.
                    OblaLio.Geometry.IPlane geometry = face2.GetGeometry<OblaLio.Geometry.IPlane>();
                    if (geometry == null)
                    {
                        return null;
                    }
                    return geometry;
                }
            }
            return null;
        }

        public static double GetAngle(OblaLio.IPart parent, OblaLio.SheetMetal.ISheetMetalText text)
        {
            switch (parent.Type)
            {
                case OblaLio.PartType.Folded:
                    throw new NotSupportedException("Angle property not supported for folded parts.");

                case OblaLio.PartType.FlatPattern:
                {
                    OblaLio.Geometry.IPlane plane = GetPlane(parent, text);
                    if (plane == null)
                    {
                        throw new InvalidOperationException("Could not get plane.");
                    }
                    OblaLio.SheetMetal.ISheetMetalUnfoldInfo unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(parent);
                    if (unfoldInfo == null)
                    {
                        throw new InvalidOperationException("Could not get flat pattern info.");
                    }
                    OblaLio.INominalFace anchorFace = text.GetAnchorFace();
                    OblaLio.INominalFace face = unfoldInfo.GetUnfoldedNominalFaces(anchorFace).FirstOrDefault<OblaLio.INominalFace>();
                    if (face == null)
                    {
                        throw new InvalidOperationException("Could not get unfolded face.");
                    }
                    // The note's frame is carried into flat-pattern space by the unfold transform
                    // of the unfolded face's parent before its X direction is taken.
                    OblaLio.Geometry.Matrix transform = unfoldInfo.GetTransform(face.Parent);
                    OblaLio.Geometry.Direction dirX = new OblaLio.Geometry.Frame(text.GetNote().Frame, transform).DirX;
                    // Atan2 of the X direction's components along plane.DirY and plane.DirX gives
                    // the signed angle from plane.DirX in radians, between minus pi and pi; for
                    // example dirX equal to plane.DirY gives atan2(1, 0) = pi/2, and dirX opposite
                    // plane.DirX gives atan2(0, -1) = pi.
                    return Math.Atan2(OblaLio.Geometry.Vector.Dot(dirX, plane.DirY), OblaLio.Geometry.Vector.Dot(dirX, plane.DirX));
                }
            }
            // Reached for any part type other than folded or flat pattern.
            throw new InvalidOperationException("Not supported for the current part type.");
        }
    }
}
