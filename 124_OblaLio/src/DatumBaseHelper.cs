/*
 * Static helpers for datums: setting layer and transparent fill on a datum's appearance, deciding
 * whether a datum shows a caption, and deciding whether an evaluation may serve as a datum
 * reference.
 */
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public static class DatumBaseHelper
    {
        /// <summary>
        /// Only datums that have a layer get one, and planar datums also get a transparent fill.
        /// </summary>
        public static void CreateAppearance(ILayer layer, IDatumBase datum)
        {
            if (datum is IHasLayer)
            {
                UserInterface.AppearanceHelper.SetLayer((IHasLayer)datum, layer);
            }

            IDatum planarDatum = datum as IDatum;
            if (planarDatum != null)
            {
                UserInterface.AppearanceHelper.SetFillStyle((IHasLayer)planarDatum, FillStyle.Transparent, null);
            }
        }

        /// <summary>
        /// Axes never show a caption; planar datums need a Reference or Blend type and a caption,
        /// lines and points just need a caption, and any other datum gives false.
        /// </summary>
        public static bool HasCaption(this IDatumBase datum)
        {
            if (datum is IDatumAxis)
            {
                return false;
            }
            IDatum planarDatum = datum as IDatum;
            if (planarDatum != null)
            {
                return ((((planarDatum.Type == DatumType.Reference)) || (planarDatum.Type == DatumType.Blend)) && (CaptionHelper.GetCaption(datum) != null));
            }
            if (datum is IDatumLine)
            {
                return (CaptionHelper.GetCaption(datum) != null);
            }
            return (datum is IDatumPoint && CaptionHelper.GetCaption(datum) != null);
        }

        /// <summary>
        /// Rejects transient geometry, references whose part is not dstPart, and implicit
        /// references whose parent has super-sketch axes; anything else is accepted.
        /// </summary>
        public static bool IsValidDatumReference(IEvaluation dstPart, IEvaluation reference)
        {
            if (reference is UserInterface.TransientGeometryBase)
            {
                return false;
            }
            if (reference.GetParent<IPart>() != dstPart)
            {
                return false;
            }
            if ((reference.Parent is IHasSuperSketchAxes) && reference.IsImplicit)
            {
                return false;
            }
            return true;
        }
    }
}
