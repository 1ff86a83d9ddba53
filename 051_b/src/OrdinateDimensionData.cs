/*
 * Plain record for one ordinate dimension: its id, parent evaluation, four 3D points, native text,
 * entity and tolerance pointers, axis flags, rotation, texts and measurement. The constructor
 * assigns nothing, so the pointers and strings start null, the numbers at 0 and the flags false.
 */
#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



internal class OrdinateDimensionData
{
    public int dimId;

    public OblaLio.IFramedEvaluation dimensionParent;

    public OblaLio.Geometry.Point3D startPt;

    public OblaLio.Geometry.Point3D endPt;

    public OblaLio.Geometry.Point3D ptOnDimLine;

    public OblaLio.Geometry.Point3D ptTextCenter;

    public unsafe AcadTextProperties* textProps;

    public unsafe AcadEntityProperties* entProps;

    public unsafe DwgDimensionTolerance* tolerance;

    /// <summary>
    /// Nothing in the class keeps usingXaxis and usingYaxis from both being true or both being
    /// false.
    /// </summary>
    public bool usingXaxis;

    public bool usingYaxis;

    public double rotation;

    public string text;

    public string alttext;

    public double measurement;

    public bool isbase;

    public OrdinateDimensionData() : base()
    {
        return;
    }
}
