using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System.Collections.Generic;

/// <summary>
/// The DWG writer's functions that the glue calls and whose bodies are not in the repository: the program's own
/// native code, which writes the entities through the DWG toolkit (not here either). They answer the plainest value:
/// nothing is written (an entity code of -1, no leader entities), points keep their coordinates (the model-to-drawing
/// transform is held in the native Util block, which nothing here reads), text and colours go out as they are.
/// </summary>
unsafe partial class Module1
{
    internal static uint GetAcadColorValue(uint argb, bool noOverride)
    {
        return argb;
    }

    internal static string ReplaceAcadSymbols(Util* pUtil, string input, bool note, bool percentOnly)
    {
        return input;
    }

    /// <summary>
    /// Copies the text into the native buffer of size characters, cut to fit, with its terminating zero.
    /// </summary>
    internal static void CopyToNativeString(Util* pUtil, string value, char* outString, int size)
    {
        if (outString == null || size <= 0)
            return;
        int count = value == null ? 0 : System.Math.Min(value.Length, size - 1);
        for (int i = 0; i < count; i++)
            outString[i] = value[i];
        outString[count] = '\0';
    }

    internal static IList<int> OutputLeaders(Util* pUtil, ICollection<ILeader> leaders)
    {
        return EmptyList<int>.Default;
    }

    internal static Point3D ModelToDwgPoint(Util* pUtil, Point3D point)
    {
        return point;
    }

    internal static Point3D DwgToModelPoint(Util* pUtil, Point3D point)
    {
        return point;
    }

    internal static void OutputNoteEntity(Util* pUtil, INote note, bool addToDimensionAssociationCandidateList)
    {
    }

    internal static void OutputExtents(Util* pUtil)
    {
    }

    internal static void OutputEntities(Util* pUtil, bool saveAsBlackAndWhite, bool associateDimensions)
    {
    }

    internal static void OutputDimensionAttachmentPoints(Util* pUtil, IEvaluation parent, double dimScale)
    {
    }

    internal static void OutputBalloons(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputRadialDims(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputChamfers(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputLinearDims(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputAngularDims(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputDiameterDims(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputAreaFill(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputDatums(Util* pUtil, IEvaluation parent)
    {
    }

    internal static void OutputSymbols(Util* pUtil, IEvaluation parent)
    {
    }

    /// <summary>
    /// The sketch's curves with near axis-aligned ones replaced by exact ones; with no native rounding here, the
    /// sketch's own curves.
    /// </summary>
    internal static IEnumerable<ISketchCurve> GetAxisAlignedApproximations(Util* pUtil, ISketch sketch)
    {
        return ((IEvaluation)sketch).GetChildren<ISketchCurve>();
    }

    internal static void DwgEntitySketchElementToDwgModelSpace(Util* pUtil, ISketchCurve curve, bool force, bool hidden, bool addToDimensionAssociationCandidateList, bool includePoints, bool ignoreVisibility, AcadEntityProperties* acadEntProperties)
    {
    }

    internal static int OutputLine(Util* pUtil, ITrimmedCurve curve, Matrix matrix, AcadEntityProperties* acadEntProperties)
    {
        return -1;
    }

    internal static int OutputCircleArc(Util* pUtil, ICircle circle, ITrimmedCurve curve, Matrix matrix, AcadEntityProperties* acadEntProperties)
    {
        return -1;
    }

    internal static int OutputEllipticalArc(Util* pUtil, IEllipse ellipse, bool isPeriodic, ITrimmedCurve curve, Matrix matrix, AcadEntityProperties* acadEntProperties)
    {
        return -1;
    }

    internal static int OutputSpline(Util* pUtil, ISpline spline, ITrimmedCurve curve, Matrix matrix, AcadEntityProperties* acadEntProperties)
    {
        return -1;
    }
}
