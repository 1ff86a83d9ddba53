/*
 * Gives each evaluation interface a fixed integer rank, held in a static lookup table that the
 * static constructor fills once before first use. Ranks follow registration order and start at 1,
 * so the order of the lines in the constructor is the ranking itself. The two extension methods
 * read that table, one for an object and one for a type object, so callers can rank either without
 * knowing which interface matched.
 */
#nullable disable
using System;
using OblaLio;
using OblaLio.Drawing;
using OblaLio.Annotations;
using OblaLio.Sketch;
using OblaLio.Configurations;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    static class SortValue
    {
        /// <summary>
        /// Maps interface types to their rank; it is written only in the static constructor, so
        /// after type initialisation it is read-only in practice.
        /// </summary>
        static readonly ExtensionManager<IEvaluation, int> table = new ExtensionManager<IEvaluation, int>();
        static SortValue()
        {
            // The counter is read and then incremented for each registration, so IMatingCondition
            // gets 1, IDesignBody 2 and IMesh 3. Inserting or moving a line shifts the rank of
            // every interface registered after it by one.
            int value = 1;
            table.AddExtension<IMatingCondition>(value++);
            table.AddExtension<IDesignBody>(value++);
            table.AddExtension<IMesh>(value++);
            table.AddExtension<IRedlineComponent>(value++);
            table.AddExtension<IComponent>(value++);
            table.AddExtension<IPart>(value++);

            table.AddExtension<IDatum>(value++);
            table.AddExtension<IDCMSketchCurveContainer>(value++);
            table.AddExtension<IDatumLine>(value++);
            table.AddExtension<IDatumPoint>(value++);

            table.AddExtension<IDrawing>(value++);
            table.AddExtension<IDrawingSheet>(value++);

            table.AddExtension<ICoordinateSystem>(value++);
            table.AddExtension<IBarCodeFolder>(value++);
            table.AddExtension<IDatumCurveFolder>(value++);
            table.AddExtension<INoteFolder>(value++);
            table.AddExtension<ISheetMetalTextFolder>(value++);
            table.AddExtension<IImageFolder>(value++);
            table.AddExtension<ISketchCurveGroup>(value++);

            // Sketch curves and their containers rank after the datum, drawing and folder groups
            // above them, because they are registered later.
            table.AddExtension<ISketchCurve>(value++);
            table.AddExtension<IPartSketchCurveContainer>(value++);
            table.AddExtension<ICurveFolder>(value++);

            table.AddExtension<IBillOfMaterials>(value++);
            table.AddExtension<IRefImage>(value++);
            table.AddExtension<IEvaluationPattern>(value++);

            table.AddExtension<IBeam>(value++);
            table.AddExtension<IBeamsFolder>(value++);
            table.AddExtension<IBeamProfilesFolder>(value++);
            table.AddExtension<ISpotWeld>(value++);
            table.AddExtension<ISpotWeldFolder>(value++);
            table.AddExtension<IWeldObject>(value++);
            table.AddExtension<IWeldFolder>(value++);

            table.AddExtension<IBlockFolder>(value++);
            table.AddExtension<IBlock>(value++);

            table.AddExtension<IPlanarCrossSection>(value++);
            table.AddExtension<ISectionFolder>(value++);

            table.AddExtension<IPattern>(value++);
            table.AddExtension<IDatumTarget>(value++);
            table.AddExtension<IConfigurationSection>(value++);
            table.AddExtension<IConfiguration>(value++);
            table.AddExtension<ICustomObject>(value++);

            // pmi
            table.AddExtension<IGDTFolder>(value++);
            table.AddExtension<IFeature>(value++);
            table.AddExtension<IDimensionRepresentation>(value++);
            table.AddExtension<IDatumFeature>(value++);
            table.AddExtension<IDatumReferenceFrameEval>(value++);
            table.AddExtension<IFeatureControlFrame>(value++);
            table.AddExtension<INote>(value++);
            table.AddExtension<IBarcodeLabel>(value++);
            table.AddExtension<ISheetMetalText>(value++);
            table.AddExtension<ICompositeCrossSection>(value++);
            table.AddExtension<IMfgCurveTable>(value++);
            table.AddExtension<ISnippet>(value++);

            // meshing
            table.AddExtension<IAnalysisMeshEdgeControl>(value++);
            table.AddExtension<IAnalysisMeshFaceControl>(value++);
            table.AddExtension<IAnalysisMeshFaceStyleControl>(value++);
            table.AddExtension<IAnalysisMeshBoundaryLayersControl>(value++);
            table.AddExtension<IBlocking>(value++);
            table.AddExtension<IAnalysisMeshAspect>(value++);

            // Block material and block volume are registered last and so hold the two highest
            // ranks in the table.
            table.AddExtension<IBlockMaterial>(value++);
            table.AddExtension<IBlockVolume>(value++);
        }
        /// <summary>
        /// Looks up the rank of the object's interface through table.GetExtension. A lower value
        /// means the interface was registered earlier in the constructor.
        /// </summary>
        public static int GetSortValue(this IEvaluation obj)
        {
            return table.GetExtension(obj);
        }
        /// <summary>
        /// Type overload of the same lookup, which ranks a type without needing an instance of it.
        /// </summary>
        public static int GetSortValue(this Type type)
        {
            return table.GetExtension(type);
        }
    }
}
