/*
 * Converts OblaLio tessellation settings into a Stride facet quality value written through a
 * caller-supplied pointer. It also pulls an identifier out of a Stride string by taking the text
 * after its last "ID: " marker.
 */
using System;

public partial class StrideUtils
{
    unsafe internal static Stride.FacetQuality* ConvertTessellationInfo(Stride.FacetQuality* a, OblaLio.Geometry.TessellationInfo tessellationInfo)
    {
        // Both -1 and CustomTessellationQuality take the custom branch below. Other values fall
        // into presets: below 3 is Densest, 3–4 Dense, 5–6 Medium, 7–8 Course, and 9 or above
        // Coursest. For example, 6 gives Medium, and any negative value other than -1 gives
        // Densest.
        if( (tessellationInfo.TessellationQuality != -1) && (tessellationInfo.TessellationQuality != OblaLio.Geometry.TessellationInfo.CustomTessellationQuality))
        {
            if( tessellationInfo.TessellationQuality < 3)
            {
                Module1.ciq(a, Stride.FacetQualityType.Densest, 0, 0, 0);
            }
            else if( tessellationInfo.TessellationQuality < 5)
            {
                Module1.ciq(a, Stride.FacetQualityType.Dense, 0, 0, 0);
            }
            else if (tessellationInfo.TessellationQuality < 7)
            {
                Module1.ciq(a, Stride.FacetQualityType.Medium, 0, 0, 0);
            }
            else if( tessellationInfo.TessellationQuality < 9)
            {
                Module1.ciq(a, Stride.FacetQualityType.Course, 0, 0, 0);
            }
            else
            {
                Module1.ciq(a, Stride.FacetQualityType.Coursest, 0, 0, 0);
            }
        }
        else
        {
            Module1.ciq(a, Stride.FacetQualityType.Custom, (tessellationInfo.SurfaceDeviation * 1000), tessellationInfo.AngleDeviationDegrees, 0);            
        }
        // Returns the same pointer it was given, so the call can be used inline.
        return a;
    }

    internal unsafe static string TryParseOldIdString(Stride.String* oldID)
    {
        var result = new string(Module1.cap(oldID));
        // The last marker is used, so "a ID: b ID: 42" yields "42". A string without the marker
        // yields null.
        int index = result.LastIndexOf("ID: ");
        if (index == -1)
        {
            return null;
        }
        else
        {
            // The added 4 skips the four characters of "ID: ".
            return result.Substring(index + 4);
        }
    }

}
