using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Queries on a part of the program that the part wrapper uses: its sketch and drafting
    /// curves and its coordinate systems.
    /// </summary>
    internal static class PartHelper
    {
        /// <summary>
        /// True when the curve lies in a sketch of the part, false when in its drafting curves;
        /// throws when the curve is not the part's.
        /// </summary>
        public static bool IsSketchCurve(OblaLio.IPart subject, IDesignCurve desCurve)
        {
            var container = ((OblaLio.Sketch.ISketchCurve)DocObjectGeneral.Unwrap("desCurve", desCurve)).Parent as OblaLio.Sketch.IPartSketchCurveContainer;
            if (container == null || container.Parent != subject)
                throw DesignCurveDoesNotBelongToPart("desCurve");
            return !container.IsDraftingSketch;
        }

        /// <summary>
        /// Moves the curve into the part's sketch or drafting container; a curve already in the
        /// container of that kind is left alone.
        /// </summary>
        public static void SetSketchCurve(OblaLio.IPart subject, IDesignCurve desCurve, bool isSketchCurve)
        {
            var curve = (OblaLio.Sketch.ISketchCurve)DocObjectGeneral.Unwrap("desCurve", desCurve);
            var container = curve.Parent as OblaLio.Sketch.IPartSketchCurveContainer;
            if (container == null || container.Parent != subject)
                throw DesignCurveDoesNotBelongToPart("desCurve");
            bool isDrafting = !isSketchCurve;
            if (container.IsDraftingSketch == isDrafting)
                return;
            var containerType = isDrafting ? OblaLio.Sketch.SketchCurveContainerType.Drafting : OblaLio.Sketch.SketchCurveContainerType.Sketch;
            curve.Parent = OblaLio.Sketch.SketchHelper.DemandSketch(subject, null, containerType);
        }

        static Exception DesignCurveDoesNotBelongToPart(string argName)
        {
            return new ArgumentException("The design curve does not belong to this part.", argName);
        }

        public static ICollection<OblaLio.ICoordinateSystem> GetCoordinateSystems(OblaLio.IPart subject)
        {
            var list = new LazyList<OblaLio.ICoordinateSystem>();
            foreach (OblaLio.ICoordinateSystem csys in ((IEvaluation)subject).GetChildren<OblaLio.ICoordinateSystem>())
                list.Add(csys);
            return list.List;
        }
    }
}
