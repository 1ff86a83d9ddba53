/*
 * Represents a tolerance class as an immutable pair of a fundamental-deviation letter and an
 * international tolerance grade, and turns that pair into upper and lower limit deviations for a
 * given basic size. Static tables hold three kinds of data: grade widths per main size step, hole
 * and shaft fundamental deviations per main-and-intermediate size step, and delta corrections that
 * some hole letters add at grades IT3 to IT8. TryGetExplicitDeviations first gets the grade width
 * through TryGetInternationalToleranceGrade and then the fundamental deviation through
 * TryGetFundamentalDeviation. It then places the band above or below that deviation, depending on
 * which letter range the class falls in. CanCalculateExplicitDeviations runs the same two lookups
 * without building the band. NaN cells in the deviation tables mark combinations that have no
 * value, and the deviation lookup reports them as false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// Defines the tolerance class.
  /// </summary>

  [Serializable]
  [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes")]
  [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly")]
  public struct ToleranceClass
  {
    /// <summary>
    /// The letter part. Its enum position decides whether the class is a hole or a shaft, which
    /// table column it reads, and whether it bounds the band from above or below.
    /// </summary>
    private readonly FundamentalDeviation fundamentalDeviation;
    /// <summary>
    /// The grade part. Its integer value minus one is the column into the grade-width table, and
    /// for some letters it also selects among neighbouring deviation columns.
    /// </summary>
    private readonly InternationalToleranceGrade internationalToleranceGrade;
    private const double UNDEFINED = double.NaN;

    /// <summary>
    /// Tolerance class undefined.
    /// </summary>
    public static readonly ToleranceClass Undefined = new ToleranceClass(
      FundamentalDeviation.Undefined, InternationalToleranceGrade.Undefined);

    /// <summary>
    /// Basic size steps of the main steps.
    /// </summary>
    private static double[] basicSizeMainSteps = new[]
    {
      0.003, 0.006, 0.010, 0.018, 0.030, 0.050, 0.080, 0.120, 0.180,
      0.250, 0.315, 0.400, 0.500, 0.630, 0.800, 1.000, 1.250, 1.600,
      2.000, 2.500, 3.150
    };

    /// <summary>
    /// Basic size steps including the intermediate steps.
    /// </summary>
    private static double[] basicSizeMainAndIntermediateSteps = new[]
    {
      0.003, 0.006, 0.010,
      0.014, 0.018, 0.024, 0.030, 0.040, 0.050, 0.065, 0.080, 0.100, 0.120, 0.140, 0.160, 0.180, 0.200, 0.225, 0.250, 0.280, 0.315, 0.355, 0.400, 0.450, 0.500, 0.560, 0.630, 0.710, 0.800, 0.900, 1.000, 1.120, 1.250, 1.400, 1.600, 1.800, 2.000, 2.240, 2.500, 2.800, 3.150
    };

    /// <summary>
    /// Values of international tolerance grades.
    /// </summary>
    private static double[,] itValues = new[,]
    {
      { 0.0000003, 0.0000005, 0.0000008, 0.0000012, 0.000002, 0.000003, 0.000004, 0.000006, 0.00001, 0.000014, 0.000025, 0.00004, 0.00006, 0.0001, 0.00014, 0.00025, 0.0004, 0.0006, 0.001, 0.0014 },
      { 0.0000004, 0.0000006, 0.000001, 0.0000015, 0.0000025, 0.000004, 0.000005, 0.000008, 0.000012, 0.000018, 0.00003, 0.000048, 0.000075, 0.00012, 0.00018, 0.0003, 0.00048, 0.00075, 0.0012, 0.0018 },
      { 0.0000004, 0.0000006, 0.000001, 0.0000015, 0.0000025, 0.000004, 0.000006, 0.000009, 0.000015, 0.000022, 0.000036, 0.000058, 0.00009, 0.00015, 0.00022, 0.00036, 0.00058, 0.0009, 0.0015, 0.0022 },
      { 0.0000005, 0.0000008, 0.0000012, 0.000002, 0.000003, 0.000005, 0.000008, 0.000011, 0.000018, 0.000027, 0.000043, 0.00007, 0.00011, 0.00018, 0.00027, 0.00043, 0.0007, 0.0011, 0.0018, 0.0027 },
      { 0.0000006, 0.000001, 0.0000015, 0.0000025, 0.000004, 0.000006, 0.000009, 0.000013, 0.000021, 0.000033, 0.000052, 0.000084, 0.00013, 0.00021, 0.00033, 0.00052, 0.00084, 0.0013, 0.0021, 0.0033 },
      { 0.0000006, 0.000001, 0.0000015, 0.0000025, 0.000004, 0.000007, 0.000011, 0.000016, 0.000025, 0.000039, 0.000062, 0.0001, 0.00016, 0.00025, 0.00039, 0.00062, 0.001, 0.0016, 0.0025, 0.0039 },
      { 0.0000008, 0.0000012, 0.000002, 0.000003, 0.000005, 0.000008, 0.000013, 0.000019, 0.00003, 0.000046, 0.000074, 0.00012, 0.00019, 0.0003, 0.00046, 0.00074, 0.0012, 0.0019, 0.003, 0.0046 },
      { 0.000001, 0.0000015, 0.0000025, 0.000004, 0.000006, 0.00001, 0.000015, 0.000022, 0.000035, 0.000054, 0.000087, 0.00014, 0.00022, 0.00035, 0.00054, 0.00087, 0.0014, 0.0022, 0.0035, 0.0054 },
      { 0.0000012, 0.000002, 0.0000035, 0.000005, 0.000008, 0.000012, 0.000018, 0.000025, 0.00004, 0.000063, 0.0001, 0.00016, 0.00025, 0.0004, 0.00063, 0.001, 0.0016, 0.0025, 0.004, 0.0063 },
      { 0.000002, 0.000003, 0.0000045, 0.000007, 0.00001, 0.000014, 0.00002, 0.000029, 0.000046, 0.000072, 0.000115, 0.000185, 0.00029, 0.00046, 0.00072, 0.00115, 0.00185, 0.0029, 0.0046, 0.0072 },
      { 0.0000025, 0.000004, 0.000006, 0.000008, 0.000012, 0.000016, 0.000023, 0.000032, 0.000052, 0.000081, 0.00013, 0.00021, 0.00032, 0.00052, 0.00081, 0.0013, 0.0021, 0.0032, 0.0052, 0.0081 },
      { 0.000003, 0.000005, 0.000007, 0.000009, 0.000013, 0.000018, 0.000025, 0.000036, 0.000057, 0.000089, 0.00014, 0.00023, 0.00036, 0.00057, 0.00089, 0.0014, 0.0023, 0.0036, 0.0057, 0.0089 },
      { 0.000004, 0.000006, 0.000008, 0.00001, 0.000015, 0.00002, 0.000027, 0.00004, 0.000063, 0.000097, 0.000155, 0.00025, 0.0004, 0.00063, 0.00097, 0.00155, 0.0025, 0.004, 0.0063, 0.0097 },
      { double.NaN, double.NaN, 0.000009, 0.000011, 0.000016, 0.000022, 0.000032, 0.000044, 0.00007, 0.00011, 0.000175, 0.00028, 0.00044, 0.0007, 0.0011, 0.00175, 0.0028, 0.0044, 0.007, 0.011 },
      { double.NaN, double.NaN, 0.00001, 0.000013, 0.000018, 0.000025, 0.000036, 0.00005, 0.00008, 0.000125, 0.0002, 0.00032, 0.0005, 0.0008, 0.00125, 0.002, 0.0032, 0.005, 0.008, 0.0125 },
      { double.NaN, double.NaN, 0.000011, 0.000015, 0.000021, 0.000028, 0.00004, 0.000056, 0.00009, 0.00014, 0.00023, 0.00036, 0.00056, 0.0009, 0.0014, 0.0023, 0.0036, 0.0056, 0.009, 0.014 },
      { double.NaN, double.NaN, 0.000013, 0.000018, 0.000024, 0.000033, 0.000047, 0.000066, 0.000105, 0.000165, 0.00026, 0.00042, 0.00066, 0.00105, 0.00165, 0.0026, 0.0042, 0.0066, 0.0105, 0.0165 },
      { double.NaN, double.NaN, 0.000015, 0.000021, 0.000029, 0.000039, 0.000055, 0.000078, 0.000125, 0.000195, 0.00031, 0.0005, 0.00078, 0.00125, 0.00195, 0.0031, 0.005, 0.0078, 0.0125, 0.0195 },
      { double.NaN, double.NaN, 0.000018, 0.000025, 0.000035, 0.000046, 0.000065, 0.000092, 0.00015, 0.00023, 0.00037, 0.0006, 0.00092, 0.0015, 0.0023, 0.0037, 0.006, 0.0092, 0.015, 0.023 },
      { double.NaN, double.NaN, 0.000022, 0.00003, 0.000041, 0.000055, 0.000078, 0.00011, 0.000175, 0.00028, 0.00044, 0.0007, 0.0011, 0.00175, 0.0028, 0.0044, 0.007, 0.011, 0.0175, 0.028 },
      { double.NaN, double.NaN, 0.000026, 0.000036, 0.00005, 0.000068, 0.000096, 0.000135, 0.00021, 0.00033, 0.00054, 0.00086, 0.00135, 0.0021, 0.0033, 0.0054, 0.0086, 0.0135, 0.021, 0.033 }
    };

    /// <summary>
    /// Values of the fundamental deviation of holes.
    /// </summary>
    private static double[,] fundamentalDeviationValuesOfHoles = new[,]
    {
      { 0.00027,0.00014,0.00006,0.000034,0.00002,0.000014,0.00001,0.000006,0.000004,0.000002,0,double.NaN,0.000002,0.000004,0.000006,0,0,-0.000002,-0.000002,-0.000004,-0.000004,-0.000006,-0.00001,-0.000014,double.NaN,-0.000018,double.NaN,-0.00002,double.NaN,-0.000026,-0.000032,-0.00004,-0.00006 },
      { 0.00027,0.00014,0.00007,0.000046,0.00003,0.00002,0.000014,0.00001,0.000006,0.000004,0,double.NaN,0.000005,0.000006,0.00001,-0.000001,double.NaN,-0.000004,-0.000004,-0.000008,0,-0.000012,-0.000015,-0.000019,double.NaN,-0.000023,double.NaN,-0.000028,double.NaN,-0.000035,-0.000042,-0.00005,-0.00008 },
      { 0.00028,0.00015,0.00008,0.000056,0.00004,0.000025,0.000018,0.000013,0.000008,0.000005,0,double.NaN,0.000005,0.000008,0.000012,-0.000001,double.NaN,-0.000006,-0.000006,-0.00001,0,-0.000015,-0.000019,-0.000023,double.NaN,-0.000028,double.NaN,-0.000034,double.NaN,-0.000042,-0.000052,-0.000067,-0.000097 },
      { 0.00029,0.00015,0.000095,0.00007,0.00005,0.000032,0.000023,0.000016,0.00001,0.000006,0,double.NaN,0.000006,0.00001,0.000015,-0.000001,double.NaN,-0.000007,-0.000007,-0.000012,0,-0.000018,-0.000023,-0.000028,double.NaN,-0.000033,double.NaN,-0.00004,double.NaN,-0.00005,-0.000064,-0.00009,-0.00013 },
      { 0.00029,0.00015,0.000095,0.00007,0.00005,0.000032,0.000023,0.000016,0.00001,0.000006,0,double.NaN,0.000006,0.00001,0.000015,-0.000001,double.NaN,-0.000007,-0.000007,-0.000012,0,-0.000018,-0.000023,-0.000028,double.NaN,-0.000033,-0.000039,-0.000045,double.NaN,-0.00006,-0.000077,-0.000108,-0.00015 },
      { 0.0003,0.00016,0.00011,0.000085,0.000065,0.00004,0.000028,0.00002,0.000012,0.000007,0,double.NaN,0.000008,0.000012,0.00002,-0.000002,double.NaN,-0.000008,-0.000008,-0.000015,0,-0.000022,-0.000028,-0.000035,double.NaN,-0.000041,-0.000047,-0.000054,-0.000063,-0.000073,-0.000098,-0.000136,-0.000188 },
      { 0.0003,0.00016,0.00011,0.000085,0.000065,0.00004,0.000028,0.00002,0.000012,0.000007,0,double.NaN,0.000008,0.000012,0.00002,-0.000002,double.NaN,-0.000008,-0.000008,-0.000015,0,-0.000022,-0.000028,-0.000035,-0.000041,-0.000048,-0.000055,-0.000064,-0.000075,-0.000088,-0.000118,-0.00016,-0.000218 },
      { 0.00031,0.00017,0.00012,0.0001,0.00008,0.00005,0.000035,0.000025,0.000015,0.000009,0,double.NaN,0.00001,0.000014,0.000024,-0.000002,double.NaN,-0.000009,-0.000009,-0.000017,0,-0.000026,-0.000034,-0.000043,-0.000048,-0.00006,-0.000068,-0.00008,-0.000094,-0.000112,-0.000148,-0.0002,-0.000274 },
      { 0.00032,0.00018,0.00013,0.0001,0.00008,0.00005,0.000035,0.000025,0.000015,0.000009,0,double.NaN,0.00001,0.000014,0.000024,-0.000002,double.NaN,-0.000009,-0.000009,-0.000017,0,-0.000026,-0.000034,-0.000043,-0.000054,-0.00007,-0.000081,-0.000097,-0.000114,-0.000136,-0.00018,-0.000242,-0.000325 },
      { 0.00034,0.00019,0.00014,double.NaN,0.0001,0.00006,double.NaN,0.00003,double.NaN,0.00001,0,double.NaN,0.000013,0.000018,0.000028,-0.000002,double.NaN,-0.000011,-0.000011,-0.00002,0,-0.000032,-0.000041,-0.000053,-0.000066,-0.000087,-0.000102,-0.000122,-0.000144,-0.000172,-0.000226,-0.0003,-0.000405 },
      { 0.00036,0.0002,0.00015,double.NaN,0.0001,0.00006,double.NaN,0.00003,double.NaN,0.00001,0,double.NaN,0.000013,0.000018,0.000028,-0.000002,double.NaN,-0.000011,-0.000011,-0.00002,0,-0.000032,-0.000043,-0.000059,-0.000075,-0.000102,-0.00012,-0.000146,-0.000174,-0.00021,-0.000274,-0.00036,-0.00048 },
      { 0.00038,0.00022,0.00017,double.NaN,0.00012,0.000072,double.NaN,0.000036,double.NaN,0.000012,0,double.NaN,0.000016,0.000022,0.000034,-0.000003,double.NaN,-0.000013,-0.000013,-0.000023,0,-0.000037,-0.000051,-0.000071,-0.000091,-0.000124,-0.000146,-0.000178,-0.000214,-0.000258,-0.000335,-0.000445,-0.000585 },
      { 0.00041,0.00024,0.00018,double.NaN,0.00012,0.000072,double.NaN,0.000036,double.NaN,0.000012,0,double.NaN,0.000016,0.000022,0.000034,-0.000003,double.NaN,-0.000013,-0.000013,-0.000023,0,-0.000037,-0.000054,-0.000079,-0.000104,-0.000144,-0.000172,-0.00021,-0.000254,-0.00031,-0.0004,-0.000525,-0.00069 },
      { 0.00046,0.00026,0.0002,double.NaN,0.000145,0.000085,double.NaN,0.000043,double.NaN,0.000014,0,double.NaN,0.000018,0.000026,0.000041,-0.000003,double.NaN,-0.000015,-0.000015,-0.000027,0,-0.000043,-0.000063,-0.000092,-0.000122,-0.00017,-0.000202,-0.000248,-0.0003,-0.000365,-0.00047,-0.00062,-0.0008 },
      { 0.00052,0.00028,0.00021,double.NaN,0.000145,0.000085,double.NaN,0.000043,double.NaN,0.000014,0,double.NaN,0.000018,0.000026,0.000041,-0.000003,double.NaN,-0.000015,-0.000015,-0.000027,0,-0.000043,-0.000065,-0.0001,-0.000134,-0.00019,-0.000228,-0.00028,-0.00034,-0.000415,-0.000535,-0.0007,-0.0009 },
      { 0.00058,0.00031,0.00023,double.NaN,0.000145,0.000085,double.NaN,0.000043,double.NaN,0.000014,0,double.NaN,0.000018,0.000026,0.000041,-0.000003,double.NaN,-0.000015,-0.000015,-0.000027,0,-0.000043,-0.000068,-0.000108,-0.000146,-0.00021,-0.000252,-0.00031,-0.00038,-0.000465,-0.0006,-0.00078,-0.001 },
      { 0.00066,0.00034,0.00024,double.NaN,0.00017,0.0001,double.NaN,0.00005,double.NaN,0.000015,0,double.NaN,0.000022,0.00003,0.000047,-0.000004,double.NaN,-0.000017,-0.000017,-0.000031,0,-0.00005,-0.000077,-0.000122,-0.000166,-0.000236,-0.000284,-0.00035,-0.000425,-0.00052,-0.00067,-0.00088,-0.00115 },
      { 0.00074,0.00038,0.00026,double.NaN,0.00017,0.0001,double.NaN,0.00005,double.NaN,0.000015,0,double.NaN,0.000022,0.00003,0.000047,-0.000004,double.NaN,-0.000017,-0.000017,-0.000031,0,-0.00005,-0.00008,-0.00013,-0.00018,-0.000258,-0.00031,-0.000385,-0.00047,-0.000575,-0.00074,-0.00096,-0.00125 },
      { 0.00082,0.00042,0.00028,double.NaN,0.00017,0.0001,double.NaN,0.00005,double.NaN,0.000015,0,double.NaN,0.000022,0.00003,0.000047,-0.000004,double.NaN,-0.000017,-0.000017,-0.000031,0,-0.00005,-0.000084,-0.00014,-0.000196,-0.000284,-0.00034,-0.000425,-0.00052,-0.00064,-0.00082,-0.00105,-0.00135 },
      { 0.00092,0.00048,0.0003,double.NaN,0.00019,0.00011,double.NaN,0.000056,double.NaN,0.000017,0,double.NaN,0.000025,0.000036,0.000055,-0.000004,double.NaN,-0.00002,-0.00002,-0.000034,0,-0.000056,-0.000094,-0.000158,-0.000218,-0.000315,-0.000385,-0.000475,-0.00058,-0.00071,-0.00092,-0.0012,-0.00155 },
      { 0.00105,0.00054,0.00033,double.NaN,0.00019,0.00011,double.NaN,0.000056,double.NaN,0.000017,0,double.NaN,0.000025,0.000036,0.000055,-0.000004,double.NaN,-0.00002,-0.00002,-0.000034,0,-0.000056,-0.000098,-0.00017,-0.00024,-0.00035,-0.000425,-0.000525,-0.00065,-0.00079,-0.001,-0.0013,-0.0017 },
      { 0.0012,0.0006,0.00036,double.NaN,0.00021,0.000125,double.NaN,0.000062,double.NaN,0.000018,0,double.NaN,0.000029,0.000039,0.00006,-0.000004,double.NaN,-0.000021,-0.000021,-0.000037,0,-0.000062,-0.000108,-0.00019,-0.000268,-0.00039,-0.000475,-0.00059,-0.00073,-0.0009,-0.00115,-0.0015,-0.0019 },
      { 0.00135,0.00068,0.0004,double.NaN,0.00021,0.000125,double.NaN,0.000062,double.NaN,0.000018,0,double.NaN,0.000029,0.000039,0.00006,-0.000004,double.NaN,-0.000021,-0.000021,-0.000037,0,-0.000062,-0.000114,-0.000208,-0.000294,-0.000435,-0.00053,-0.00066,-0.00082,-0.001,-0.0013,-0.00165,-0.0021 },
      { 0.0015,0.00076,0.00044,double.NaN,0.00023,0.000135,double.NaN,0.000068,double.NaN,0.00002,0,double.NaN,0.000033,0.000043,0.000066,-0.000005,double.NaN,-0.000023,-0.000023,-0.00004,0,-0.000068,-0.000126,-0.000232,-0.00033,-0.00049,-0.000595,-0.00074,-0.00092,-0.0011,-0.00145,-0.00185,-0.0024 },
      { 0.00165,0.00084,0.00048,double.NaN,0.00023,0.000135,double.NaN,0.000068,double.NaN,0.00002,0,double.NaN,0.000033,0.000043,0.000066,-0.000005,double.NaN,-0.000023,-0.000023,-0.00004,0,-0.000068,-0.000132,-0.000252,-0.00036,-0.00054,-0.00066,-0.00082,-0.001,-0.00125,-0.0016,-0.0021,-0.0026 },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00026,0.000145,double.NaN,0.000076,double.NaN,0.000022,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000026,-0.000026,-0.000044,double.NaN,-0.000078,-0.00015,-0.00028,-0.0004,-0.0006,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00026,0.000145,double.NaN,0.000076,double.NaN,0.000022,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000026,-0.000026,-0.000044,double.NaN,-0.000078,-0.000155,-0.00031,-0.00045,-0.00066,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00029,0.00016,double.NaN,0.00008,double.NaN,0.000024,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.00003,-0.00003,-0.00005,double.NaN,-0.000088,-0.000175,-0.00034,-0.0005,-0.00074,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00029,0.00016,double.NaN,0.00008,double.NaN,0.000024,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.00003,-0.00003,-0.00005,double.NaN,-0.000088,-0.000185,-0.00038,-0.00056,-0.00084,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00032,0.00017,double.NaN,0.000086,double.NaN,0.000026,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000034,-0.000034,-0.000056,double.NaN,-0.0001,-0.00021,-0.00043,-0.00062,-0.00094,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00032,0.00017,double.NaN,0.000086,double.NaN,0.000026,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000034,-0.000034,-0.000056,double.NaN,-0.0001,-0.00022,-0.00047,-0.00068,-0.00105,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00035,0.000195,double.NaN,0.000098,double.NaN,0.000028,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.00004,-0.00004,-0.000066,double.NaN,-0.00012,-0.00025,-0.00052,-0.00078,-0.00115,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00035,0.000195,double.NaN,0.000098,double.NaN,0.000028,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.00004,-0.00004,-0.000066,double.NaN,-0.00012,-0.00026,-0.00058,-0.00084,-0.0013,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00039,0.00022,double.NaN,0.00011,double.NaN,0.00003,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000048,-0.000048,-0.000078,double.NaN,-0.00014,-0.0003,-0.00064,-0.00096,-0.00145,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00039,0.00022,double.NaN,0.00011,double.NaN,0.00003,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000048,-0.000048,-0.000078,double.NaN,-0.00014,-0.00033,-0.00072,-0.00105,-0.0016,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00043,0.00024,double.NaN,0.00012,double.NaN,0.000032,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000058,-0.000058,-0.000092,double.NaN,-0.00017,-0.00037,-0.00082,-0.0012,-0.00185,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00043,0.00024,double.NaN,0.00012,double.NaN,0.000032,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000058,-0.000058,-0.000092,double.NaN,-0.00017,-0.0004,-0.00092,-0.00135,-0.002,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00048,0.00026,double.NaN,0.00013,double.NaN,0.000034,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000068,-0.000068,-0.00011,double.NaN,-0.000195,-0.00044,-0.001,-0.0015,-0.0023,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00048,0.00026,double.NaN,0.00013,double.NaN,0.000034,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000068,-0.000068,-0.00011,double.NaN,-0.000195,-0.00046,-0.0011,-0.00165,-0.0025,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00052,0.00029,double.NaN,0.000145,double.NaN,0.000038,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000076,-0.000076,-0.000135,double.NaN,-0.00024,-0.00055,-0.00125,-0.0019,-0.0029,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,0.00052,0.00029,double.NaN,0.000145,double.NaN,0.000038,0,double.NaN,double.NaN,double.NaN,double.NaN,0,double.NaN,-0.000076,-0.000076,-0.000135,double.NaN,-0.00024,-0.00058,-0.0014,-0.0021,-0.0032,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN }
    };

    /// <summary>
    /// Deltas that are added to the values of the fundamental deviation of holes.
    /// </summary>
    private static double[,] deltaValues = new[,]
    {
      { 0,0,0,0,0,0 },
      { 0.000001,0.0000015,0.000001,0.000003,0.000004,0.000006 },
      { 0.000001,0.0000015,0.000002,0.000003,0.000006,0.000007 },
      { 0.000001,0.000002,0.000003,0.000003,0.000007,0.000009 },
      { 0.000001,0.000002,0.000003,0.000003,0.000007,0.000009 },
      { 0.0000015,0.000002,0.000003,0.000004,0.000008,0.000012 },
      { 0.0000015,0.000002,0.000003,0.000004,0.000008,0.000012 },
      { 0.0000015,0.000003,0.000004,0.000005,0.000009,0.000014 },
      { 0.0000015,0.000003,0.000004,0.000005,0.000009,0.000014 },
      { 0.000002,0.000003,0.000005,0.000006,0.000011,0.000016 },
      { 0.000002,0.000003,0.000005,0.000006,0.000011,0.000016 },
      { 0.000002,0.000004,0.000005,0.000007,0.000013,0.000019 },
      { 0.000002,0.000004,0.000005,0.000007,0.000013,0.000019 },
      { 0.000003,0.000004,0.000006,0.000007,0.000015,0.000023 },
      { 0.000003,0.000004,0.000006,0.000007,0.000015,0.000023 },
      { 0.000003,0.000004,0.000006,0.000007,0.000015,0.000023 },
      { 0.000003,0.000004,0.000006,0.000009,0.000017,0.000026 },
      { 0.000003,0.000004,0.000006,0.000009,0.000017,0.000026 },
      { 0.000003,0.000004,0.000006,0.000009,0.000017,0.000026 },
      { 0.000004,0.000004,0.000007,0.000009,0.00002,0.000029 },
      { 0.000004,0.000004,0.000007,0.000009,0.00002,0.000029 },
      { 0.000004,0.000005,0.000007,0.000011,0.000021,0.000032 },
      { 0.000004,0.000005,0.000007,0.000011,0.000021,0.000032 },
      { 0.000005,0.000005,0.000007,0.000013,0.000023,0.000034 },
      { 0.000005,0.000005,0.000007,0.000013,0.000023,0.000034 }
    };

    /// <summary>
    /// Values of the fundamental deviation of shafts.
    /// </summary>
    private static double[,] fundamentalDeviationValuesOfShafts = new[,]
    {
      { -0.00027,-0.00014,-0.00006,-0.000034,-0.00002,-0.000014,-0.00001,-0.000006,-0.000004,-0.000002,0,double.NaN,-0.000002,-0.000004,-0.000006,0,0,0.000002,0.000004,0.000006,0.00001,0.000014,double.NaN,0.000018,double.NaN,0.00002,double.NaN,0.000026,0.000032,0.00004,0.00006 },
      { -0.00027,-0.00014,-0.00007,-0.000046,-0.00003,-0.00002,-0.000014,-0.00001,-0.000006,-0.000004,0,double.NaN,-0.000002,-0.000004,double.NaN,0.000001,0,0.000004,0.000008,0.000012,0.000015,0.000019,double.NaN,0.000023,double.NaN,0.000028,double.NaN,0.000035,0.000042,0.00005,0.00008 },
      { -0.00028,-0.00015,-0.00008,-0.000056,-0.00004,-0.000025,-0.000018,-0.000013,-0.000008,-0.000005,0,double.NaN,-0.000002,-0.000005,double.NaN,0.000001,0,0.000006,0.00001,0.000015,0.000019,0.000023,double.NaN,0.000028,double.NaN,0.000034,double.NaN,0.000042,0.000052,0.000067,0.000097 },
      { -0.00029,-0.00015,-0.000095,-0.00007,-0.00005,-0.000032,-0.000023,-0.000016,-0.00001,-0.000006,0,double.NaN,-0.000003,-0.000006,double.NaN,0.000001,0,0.000007,0.000012,0.000018,0.000023,0.000028,double.NaN,0.000033,double.NaN,0.00004,double.NaN,0.00005,0.000064,0.00009,0.00013 },
      { -0.00029,-0.00015,-0.000095,-0.00007,-0.00005,-0.000032,-0.000023,-0.000016,-0.00001,-0.000006,0,double.NaN,-0.000003,-0.000006,double.NaN,0.000001,0,0.000007,0.000012,0.000018,0.000023,0.000028,double.NaN,0.000033,0.000039,0.000045,double.NaN,0.00006,0.000077,0.000108,0.00015 },
      { -0.0003,-0.00016,-0.00011,-0.000085,-0.000065,-0.00004,-0.000025,-0.00002,-0.000012,-0.000007,0,double.NaN,-0.000004,-0.000008,double.NaN,0.000002,0,0.000008,0.000015,0.000022,0.000028,0.000035,double.NaN,0.000041,0.000047,0.000054,0.000063,0.000073,0.000098,0.000136,0.000188 },
      { -0.0003,-0.00016,-0.00011,-0.000085,-0.000065,-0.00004,-0.000025,-0.00002,-0.000012,-0.000007,0,double.NaN,-0.000004,-0.000008,double.NaN,0.000002,0,0.000008,0.000015,0.000022,0.000028,0.000035,0.000041,0.000048,0.000055,0.000064,0.000075,0.000088,0.000118,0.00016,0.000218 },
      { -0.00031,-0.00017,-0.00012,-0.0001,-0.00008,-0.00005,-0.000035,-0.000025,-0.000015,-0.000009,0,double.NaN,-0.000005,-0.00001,double.NaN,0.000002,0,0.000009,0.000017,0.000026,0.000034,0.000043,0.000048,0.00006,0.000068,0.00008,0.000094,0.000112,0.000148,0.0002,0.000274 },
      { -0.00032,-0.00018,-0.00013,-0.0001,-0.00008,-0.00005,-0.000035,-0.000025,-0.000015,-0.000009,0,double.NaN,-0.000005,-0.00001,double.NaN,0.000002,0,0.000009,0.000017,0.000026,0.000034,0.000043,0.000054,0.00007,0.000081,0.000097,0.000114,0.000136,0.00018,0.000242,0.000325 },
      { -0.00034,-0.00019,-0.00014,double.NaN,-0.0001,-0.00006,double.NaN,-0.00003,double.NaN,-0.00001,0,double.NaN,-0.000007,-0.000012,double.NaN,0.000002,0,0.000011,0.00002,0.000032,0.000041,0.000053,0.000066,0.000087,0.000102,0.000122,0.000144,0.000172,0.000226,0.0003,0.000405 },
      { -0.00036,-0.0002,-0.00015,double.NaN,-0.0001,-0.00006,double.NaN,-0.00003,double.NaN,-0.00001,0,double.NaN,-0.000007,-0.000012,double.NaN,0.000002,0,0.000011,0.00002,0.000032,0.000043,0.000059,0.000075,0.000102,0.00012,0.000146,0.000174,0.00021,0.000274,0.00036,0.00048 },
      { -0.00038,-0.00022,-0.00017,double.NaN,-0.00012,-0.000072,double.NaN,-0.000036,double.NaN,-0.000012,0,double.NaN,-0.000009,-0.000015,double.NaN,0.000003,0,0.000013,0.000023,0.000037,0.000051,0.000071,0.000091,0.000124,0.000146,0.000178,0.000214,0.000258,0.000335,0.000445,0.000585 },
      { -0.00041,-0.00024,-0.00018,double.NaN,-0.00012,-0.000072,double.NaN,-0.000036,double.NaN,-0.000012,0,double.NaN,-0.000009,-0.000015,double.NaN,0.000003,0,0.000013,0.000023,0.000037,0.000054,0.000079,0.000104,0.000144,0.000172,0.00021,0.000254,0.00031,0.0004,0.000525,0.00069 },
      { -0.00046,-0.00026,-0.0002,double.NaN,-0.000145,-0.000085,double.NaN,-0.000043,double.NaN,-0.000014,0,double.NaN,-0.000011,-0.000018,double.NaN,0.000003,0,0.000015,0.000027,0.000043,0.000063,0.000092,0.000122,0.00017,0.000202,0.000248,0.0003,0.000365,0.00047,0.00062,0.0008 },
      { -0.00052,-0.00028,-0.00021,double.NaN,-0.000145,-0.000085,double.NaN,-0.000043,double.NaN,-0.000014,0,double.NaN,-0.000011,-0.000018,double.NaN,0.000003,0,0.000015,0.000027,0.000043,0.000065,0.0001,0.000134,0.00019,0.000228,0.00028,0.00034,0.000415,0.000535,0.0007,0.0009 },
      { -0.00058,-0.00031,-0.00023,double.NaN,-0.000145,-0.000085,double.NaN,-0.000043,double.NaN,-0.000014,0,double.NaN,-0.000011,-0.000018,double.NaN,0.000003,0,0.000015,0.000027,0.000043,0.000068,0.000108,0.000146,0.00021,0.000252,0.00031,0.00038,0.000465,0.0006,0.00078,0.001 },
      { -0.00066,-0.00034,-0.00024,double.NaN,-0.00017,-0.0001,double.NaN,-0.00005,double.NaN,-0.000015,0,double.NaN,-0.000013,-0.000021,double.NaN,0.000004,0,0.000017,0.000031,0.00005,0.000077,0.000122,0.000166,0.000236,0.000284,0.00035,0.000425,0.00052,0.00067,0.00088,0.00115 },
      { -0.00074,-0.00038,-0.00026,double.NaN,-0.00017,-0.0001,double.NaN,-0.00005,double.NaN,-0.000015,0,double.NaN,-0.000013,-0.000021,double.NaN,0.000004,0,0.000017,0.000031,0.00005,0.00008,0.00013,0.00018,0.000258,0.00031,0.000385,0.00047,0.000575,0.00074,0.00096,0.00125 },
      { -0.00082,-0.00042,-0.00028,double.NaN,-0.00017,-0.0001,double.NaN,-0.00005,double.NaN,-0.000015,0,double.NaN,-0.000013,-0.000021,double.NaN,0.000004,0,0.000017,0.000031,0.00005,0.000084,0.00014,0.000196,0.000284,0.00034,0.000425,0.00052,0.00064,0.00082,0.00105,0.00135 },
      { -0.00092,-0.00048,-0.0003,double.NaN,-0.00019,-0.00011,double.NaN,-0.000056,double.NaN,-0.000017,0,double.NaN,-0.000016,-0.000026,double.NaN,0.000004,0,0.00002,0.000034,0.000056,0.000094,0.000158,0.000218,0.000315,0.000385,0.000475,0.00058,0.00071,0.00092,0.0012,0.00155 },
      { -0.00105,-0.00054,-0.00033,double.NaN,-0.00019,-0.00011,double.NaN,-0.000056,double.NaN,-0.000017,0,double.NaN,-0.000016,-0.000026,double.NaN,0.000004,0,0.00002,0.000034,0.000056,0.000098,0.00017,0.00024,0.00035,0.000425,0.000525,0.00065,0.00079,0.001,0.0013,0.0017 },
      { -0.0012,-0.0006,-0.00036,double.NaN,-0.00021,-0.000125,double.NaN,-0.000062,double.NaN,-0.000018,0,double.NaN,-0.000018,-0.000028,double.NaN,0.000004,0,0.000021,0.000037,0.000062,0.000108,0.00019,0.000268,0.00039,0.000475,0.00059,0.00073,0.0009,0.00115,0.0015,0.0019 },
      { -0.00135,-0.00068,-0.0004,double.NaN,-0.00021,-0.000125,double.NaN,-0.000062,double.NaN,-0.000018,0,double.NaN,-0.000018,-0.000028,double.NaN,0.000004,0,0.000021,0.000037,0.000062,0.000114,0.000208,0.000294,0.000435,0.00053,0.00066,0.00082,0.001,0.0013,0.00165,0.0021 },
      { -0.0015,-0.00076,-0.00044,double.NaN,-0.00023,-0.000135,double.NaN,-0.000068,double.NaN,-0.00002,0,double.NaN,-0.00002,-0.000032,double.NaN,0.000005,0,0.000023,0.00004,0.000068,0.000126,0.000232,0.00033,0.00049,0.000595,0.00074,0.00092,0.0011,0.00145,0.00185,0.0024 },
      { -0.00165,-0.00084,-0.00048,double.NaN,-0.00023,-0.000135,double.NaN,-0.000068,double.NaN,-0.00002,0,double.NaN,-0.00002,-0.000032,double.NaN,0.000005,0,0.000023,0.00004,0.000068,0.000132,0.000252,0.00036,0.00054,0.00066,0.00082,0.001,0.00125,0.0016,0.0021,0.0026 },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00026,-0.000145,double.NaN,-0.000076,double.NaN,-0.000022,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000026,0.000044,0.000078,0.00015,0.00028,0.0004,0.0006,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00026,-0.000145,double.NaN,-0.000076,double.NaN,-0.000022,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000026,0.000044,0.000078,0.000155,0.00031,0.00045,0.00066,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00029,-0.00016,double.NaN,-0.00008,double.NaN,-0.000024,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.00003,0.00005,0.000088,0.000175,0.00034,0.0005,0.00074,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00029,-0.00016,double.NaN,-0.00008,double.NaN,-0.000024,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.00003,0.00005,0.000088,0.000185,0.00038,0.00056,0.00084,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00032,-0.00017,double.NaN,-0.000086,double.NaN,-0.000026,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000034,0.000056,0.0001,0.00021,0.00043,0.00062,0.00094,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00032,-0.00017,double.NaN,-0.000086,double.NaN,-0.000026,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000034,0.000056,0.0001,0.00022,0.00047,0.00068,0.00105,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00035,-0.000195,double.NaN,-0.000098,double.NaN,-0.000028,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.00004,0.000066,0.00012,0.00025,0.00052,0.00078,0.00115,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00035,-0.000195,double.NaN,-0.000098,double.NaN,-0.000028,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.00004,0.000066,0.00012,0.00026,0.00058,0.00084,0.0013,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00039,-0.00022,double.NaN,-0.00011,double.NaN,-0.00003,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000048,0.000078,0.00014,0.0003,0.00064,0.00096,0.00145,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00039,-0.00022,double.NaN,-0.00011,double.NaN,-0.00003,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000048,0.000078,0.00014,0.00033,0.00072,0.00105,0.0016,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00043,-0.00024,double.NaN,-0.00012,double.NaN,-0.000032,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000058,0.000092,0.00017,0.00037,0.00082,0.0012,0.00185,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00043,-0.00024,double.NaN,-0.00012,double.NaN,-0.000032,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000058,0.000092,0.00017,0.0004,0.00092,0.00135,0.002,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00048,-0.00026,double.NaN,-0.00013,double.NaN,-0.000034,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000068,0.00011,0.000195,0.00044,0.001,0.0015,0.0023,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00048,-0.00026,double.NaN,-0.00013,double.NaN,-0.000034,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000068,0.00011,0.000195,0.00046,0.0011,0.00165,0.0025,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00052,-0.00029,double.NaN,-0.000145,double.NaN,-0.000038,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000076,0.000135,0.00024,0.00055,0.00125,0.0019,0.0029,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN },
      { double.NaN,double.NaN,double.NaN,double.NaN,-0.00052,-0.00029,double.NaN,-0.000145,double.NaN,-0.000038,0,double.NaN,double.NaN,double.NaN,double.NaN,0,0,0.000076,0.000135,0.00024,0.00058,0.0014,0.0021,0.0032,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN,double.NaN }
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="ToleranceClass"/> struct.
    /// </summary>
    /// <param name="fundamentalDeviation">
    /// Fundamental deviation value.
    /// </param>
    /// <param name="internationalToleranceGrade">
    /// International tolerance grade value.
    /// </param>
    public ToleranceClass(FundamentalDeviation fundamentalDeviation, InternationalToleranceGrade internationalToleranceGrade)
    {
      // Stores both parts as given, with no check that the pair has a defined value at any size;
      // that is decided only when deviations are requested.
      this.fundamentalDeviation = fundamentalDeviation;
      this.internationalToleranceGrade = internationalToleranceGrade;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ToleranceClass"/> struct
    /// by reading an existing instance and overloading the specified properties.
    /// </summary>
    /// <param name="other">
    /// Source tolerance class to base properties on.
    /// </param>
    /// <param name="fundamentalDeviation">
    /// Fundamental deviation; <c>null</c> to use the value of <paramref name="other"/>..
    /// </param>
    /// <param name="internationalToleranceGrade">
    /// International tolerance grade; <c>null</c> to use the value of <paramref name="other"/>.
    /// </param>
    public ToleranceClass(ToleranceClass other, FundamentalDeviation? fundamentalDeviation = null,
      InternationalToleranceGrade? internationalToleranceGrade = null)
    {
      // A null argument falls back to the matching field of other. For example, new
      // ToleranceClass(tc, internationalToleranceGrade: g) keeps the letter of tc and replaces
      // only its grade.
      this.fundamentalDeviation = fundamentalDeviation ?? other.fundamentalDeviation;
      this.internationalToleranceGrade = internationalToleranceGrade ?? other.internationalToleranceGrade;
    }

    /// <summary>
    /// Gets the fundamental deviation.
    /// </summary>
    public FundamentalDeviation FundamentalDeviation
    {
      get
      {
        return this.fundamentalDeviation;
      }
    }

    /// <summary>
    /// Gets the international tolerance grade.
    /// </summary>
    public InternationalToleranceGrade InternationalToleranceGrade
    {
      get
      {
        return this.internationalToleranceGrade;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the tolerance class is undefined.
    /// </summary>
    public bool IsUndefined
    {
      get
      {
        // True when either part is Undefined, so a class with a valid letter but an undefined
        // grade still counts as undefined.
        return this.FundamentalDeviation == FundamentalDeviation.Undefined ||
          this.InternationalToleranceGrade == InternationalToleranceGrade.Undefined;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the tolerance class is for a hole.
    /// </summary>
    public bool IsHole
    {
      get
      {
        // Holes are the enum values from H_A through H_ZC inclusive. This test relies on every
        // hole letter lying between those two values in the enum.
        if (this.FundamentalDeviation >= FundamentalDeviation.H_A && this.FundamentalDeviation <= FundamentalDeviation.H_ZC)
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the tolerance class is for a shaft.
    /// </summary>
    public bool IsShaft
    {
      get
      {
        // Only a lower bound is tested, so any enum value at or above S_a counts as a shaft.
        if (this.FundamentalDeviation >= FundamentalDeviation.S_a)
        {
          return true;
        }

        return false;
      }
    }

    /// <summary>
    /// Equals another tolerance class.
    /// </summary>
    /// <param name="other">The other.</param>
    /// <returns>
    /// <c>true</c> if the tolerance classes are equal; <c>false</c> otherwise.
    /// </returns>
    public bool Equals(ToleranceClass other)
    {
      // Value equality on both parts; a difference in either the letter or the grade makes the
      // classes unequal.
      return this.fundamentalDeviation == other.fundamentalDeviation &&
        this.internationalToleranceGrade == other.internationalToleranceGrade;
    }

    /// <summary>
    /// Equals another object.
    /// </summary>
    /// <param name="obj">The object.</param>
    /// <returns>
    /// <c>true</c> if the tolerance class and the object are equal; <c>false</c> otherwise.
    /// </returns>
    public override bool Equals(object obj)
    {
      // A boxed value of another type, or null, fails the type test and gives false before the
      // unboxing cast is reached.
      return obj is ToleranceClass && this.Equals((ToleranceClass)obj);
    }

    /// <summary>
    /// Determines whether the specified <see cref="ToleranceClass"/> instances are considered equal.
    /// </summary>
    /// <param name="a">The first instance to compare.</param>
    /// <param name="b">The second instance to compare.</param>
    /// <returns>
    /// <c>true</c> if the value of a equals the value of b;
    /// otherwise, <c>false</c>.
    /// </returns>
    public static bool operator ==(ToleranceClass a, ToleranceClass b)
    {
      // Delegates to Equals, so the operator and Equals always agree.
      return a.Equals(b);
    }

    /// <summary>
    /// Determines whether the specified <see cref="ToleranceClass"/> instances are not equal.
    /// </summary>
    /// <param name="a">The left one.</param>
    /// <param name="b">The right one.</param>
    /// <returns>
    /// <c>true</c> if the instances are different; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator !=(ToleranceClass a, ToleranceClass b)
    {
      // Defined as the negation of ==, which keeps the two operators consistent.
      return !(a == b);
    }

    /// <summary>
    /// Looks up the width of the tolerance band for a grade at a basic size. itValues has 21 rows,
    /// one per upper bound in basicSizeMainSteps, and 20 columns, one per grade. The row is the
    /// first step the size does not exceed, and the column is the grade's integer value minus one.
    /// Returns false with itValue 0 when the grade is Undefined or the size falls outside the
    /// accepted range.
    /// </summary>
    private static bool TryGetInternationalToleranceGrade(
      InternationalToleranceGrade toleranceGrade,
      double basicSize,
      out double itValue)
    {
      // Preset so that every false return leaves a defined 0.0 in the out parameter.
      itValue = 0.0;
      // Rejects Undefined grades, non-positive sizes, sizes above 3.15 (the last main step),
      // grades above IT13 for sizes up to 0.001, and grades below IT1 for sizes above 0.5. Rows 13
      // onward, covering steps 0.630 to 3.150, are the rows that hold NaN in their first two
      // columns. This method never tests the cell it reads for NaN.
      if (toleranceGrade == InternationalToleranceGrade.Undefined ||
        !Accuracy.LengthIsPositive(basicSize) ||
        Accuracy.CompareLength(basicSize, 3.15) > 0 ||
        (Accuracy.CompareLength(basicSize, 0.001) <= 0 && toleranceGrade > InternationalToleranceGrade.IT13) ||
        (Accuracy.CompareLength(basicSize, 0.5) > 0 && toleranceGrade < InternationalToleranceGrade.IT1))
      {
        return false;
      }
      // The steps ascend, so the first step the size does not exceed is the upper bound of its
      // interval. For example, size 0.02 passes 0.003, 0.006, 0.010 and 0.018 and stops at 0.030,
      // which is row 4.
      for (int i = 0; i < ToleranceClass.basicSizeMainSteps.Length; i++)
      {
        if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainSteps[i]) <= 0)
        {
          // The grade's integer value minus one picks the column, so the grade enum is used here
          // as a 1-based index into the 20 columns.
          itValue = ToleranceClass.itValues[i, (int)toleranceGrade - 1];
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Looks up the fundamental deviation for a letter, grade and basic size. Hole values come from
    /// fundamentalDeviationValuesOfHoles (41 rows by 33 columns) and shaft values from
    /// fundamentalDeviationValuesOfShafts (41 rows by 31 columns). Each row matches one entry of
    /// basicSizeMainAndIntermediateSteps. Each letter group below has its own column rule, and some
    /// rules depend on the grade. Returns false with a value of 0 when the letter is out of range,
    /// the size is above every step, or the cell read is NaN.
    /// </summary>
    private static bool TryGetFundamentalDeviation(
      FundamentalDeviation fundamentalDeviation,
      InternationalToleranceGrade toleranceGrade,
      double basicSize,
      out double fundamentalDeviationValue)
    {
      // Preset so that false returns leave 0.0. The NaN branches below reset it again after
      // reading a cell.
      fundamentalDeviationValue = 0.0;
      // Only letters from H_A through S_zc are handled; anything outside that range stops here.
      if (fundamentalDeviation < FundamentalDeviation.H_A || fundamentalDeviation > FundamentalDeviation.S_zc)
      {
        return false;
      }

      // Holes
      if (fundamentalDeviation >= FundamentalDeviation.H_A && fundamentalDeviation < FundamentalDeviation.H_JS)
      {
        // A and B are refused for sizes up to 0.001. Without this check, such sizes would
        // otherwise read row 0 of the table, which holds values for both letters.
        if (fundamentalDeviation == FundamentalDeviation.H_A || fundamentalDeviation == FundamentalDeviation.H_B)
        {
          if (Accuracy.CompareLength(basicSize, 0.001) <= 0)
          {
            return false;
          }
        }

        // Letters from A up to, but not including, JS map to columns by their offset from H_A, and
        // the grade plays no part. Columns 3, 6 and 8 are NaN from row 9 onward (sizes above
        // 0.050), and columns 0 to 2 are also NaN from row 25 onward (sizes above 0.500), so those
        // letters fail there.
        int column = (int)fundamentalDeviation - (int)FundamentalDeviation.H_A;
        // The first step the size does not exceed picks the row. For example, size 0.02 passes
        // 0.003 through 0.018 and stops at 0.024, which is row 5.
        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfHoles[i, column];
            // NaN marks a letter that has no value in that size interval. The out value is reset
            // so that callers never receive NaN.
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        // Sizes above the last step, 3.150, fall through to this point.
        return false;
      }

      if (fundamentalDeviation == FundamentalDeviation.H_JS)
      {
        double itValue;
        // A JS value exists only when the grade width does, so a failed width lookup passes
        // straight through as failure.
        if (!ToleranceClass.TryGetInternationalToleranceGrade(toleranceGrade, basicSize, out itValue))
        {
          return false;
        }

        // JS is symmetric about zero: the fundamental deviation is minus half the grade width. A
        // width of 0.000021 gives -0.0000105, and TryGetExplicitDeviations then adds the full
        // width to get an upper deviation of +0.0000105.
        fundamentalDeviationValue = -itValue / 2.0;
        return true;
      }

      if (fundamentalDeviation == FundamentalDeviation.H_J)
      {
        // Hole J has values only for IT6, IT7 and IT8; every other grade is refused.
        if (toleranceGrade < InternationalToleranceGrade.IT6 || toleranceGrade > InternationalToleranceGrade.IT8)
        {
          return false;
        }

        // The offset of H_J from H_A gives the IT6 column, and IT7 and IT8 use the next one and
        // two columns, so the table holds three J columns side by side. All three are NaN from row
        // 25 onward, so J fails for sizes above 0.500.
        int column = (int)fundamentalDeviation - (int)FundamentalDeviation.H_A;
        if (toleranceGrade == InternationalToleranceGrade.IT7)
        {
          ++column;
        }
        else if (toleranceGrade == InternationalToleranceGrade.IT8)
        {
          column += 2;
        }

        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfHoles[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        return false;
      }

      if (fundamentalDeviation >= FundamentalDeviation.H_K && fundamentalDeviation <= FundamentalDeviation.H_N)
      {
        // N above IT8 reads column 20, where row 0 holds -0.000004. Sizes up to 0.001 are refused
        // before that row can be read, while sizes above 0.001 up to 0.003 still receive it.
        if (fundamentalDeviation == FundamentalDeviation.H_N && toleranceGrade > InternationalToleranceGrade.IT8)
        {
          if (Accuracy.CompareLength(basicSize, 0.001) <= 0)
          {
            return false;
          }
        }

        // Columns here are fixed numbers rather than enum offsets: K starts at 15, M at 17 and N
        // at 19. Any letter in this range other than M or N uses the K column.
        int column = 15;
        if (fundamentalDeviation == FundamentalDeviation.H_M)
        {
          column = column + 2;
        }
        else if (fundamentalDeviation == FundamentalDeviation.H_N)
        {
          column = column + 4;
        }

        // A grade above IT8 moves to the second column of the letter's pair. For K, that column
        // holds 0 in row 0 and NaN in every other row, so K above IT8 succeeds only for sizes up
        // to 0.003.
        if (toleranceGrade > InternationalToleranceGrade.IT8)
        {
          ++column;
        }

        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfHoles[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            // For IT3 to IT8 and rows 0 to 24 (sizes up to 0.500), a delta is added. deltaValues
            // has 25 rows matching those size rows and 6 columns matching IT3 to IT8, and its row
            // 0 is all zeros. For example, N at size 0.02 reads -0.000015 from row 5, column 19;
            // adding row 5, delta column 4 (0.000008) gives -0.000007.
            if (toleranceGrade >= InternationalToleranceGrade.IT3 &&
              toleranceGrade <= InternationalToleranceGrade.IT8 && i < 25)
            {
              fundamentalDeviationValue +=
                ToleranceClass.deltaValues[i, (int)toleranceGrade - (int)InternationalToleranceGrade.IT3];
            }

            // M at IT6 in rows 19 and 20 (sizes above 0.250 up to 0.315) discards the
            // table-plus-delta result and returns -0.000009 instead.
            if (fundamentalDeviation == FundamentalDeviation.H_M && toleranceGrade == InternationalToleranceGrade.IT6)
            {
              if (i == 19 || i == 20)
              {
                fundamentalDeviationValue = -0.000009;
              }
            }

            return true;
          }
        }

        return false;
      }

      if (fundamentalDeviation >= FundamentalDeviation.H_P && fundamentalDeviation <= FundamentalDeviation.H_ZC)
      {
        // P and later hole letters take consecutive columns from 21 by their offset from H_P,
        // filling the table's last columns, 21 to 32. From row 25 onward only columns 21 to 25
        // hold values.
        int column = 21 + ((int)fundamentalDeviation - (int)FundamentalDeviation.H_P);
        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfHoles[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            if (toleranceGrade >= InternationalToleranceGrade.IT3 &&
              toleranceGrade <= InternationalToleranceGrade.IT8 && i < 25)
            {
              // Same delta correction as for K to N, using the same row limit of 24 and the same
              // IT3 to IT8 column mapping. This group has no grade-specific override.
              fundamentalDeviationValue +=
                ToleranceClass.deltaValues[i, (int)toleranceGrade - (int)InternationalToleranceGrade.IT3];
            }

            return true;
          }
        }

        return false;
      }

      // Shafts
      if (fundamentalDeviation >= FundamentalDeviation.S_a && fundamentalDeviation < FundamentalDeviation.S_js)
      {
        // Shafts a and b are refused for sizes up to 0.001, matching the rule for holes A and B.
        if (fundamentalDeviation == FundamentalDeviation.S_a || fundamentalDeviation == FundamentalDeviation.S_b)
        {
          if (Accuracy.CompareLength(basicSize, 0.001) <= 0)
          {
            return false;
          }
        }

        // Shaft letters from a up to, but not including, js map to columns by their offset from
        // S_a in the shaft table. No delta is ever added to shaft values in any group.
        int column = (int)fundamentalDeviation - (int)FundamentalDeviation.S_a;
        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfShafts[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        return false;
      }

      if (fundamentalDeviation == FundamentalDeviation.S_js)
      {
        double itValue;
        // As with hole JS, a shaft js value exists only when the grade width does.
        if (!ToleranceClass.TryGetInternationalToleranceGrade(toleranceGrade, basicSize, out itValue))
        {
          return false;
        }

        // js mirrors JS: the fundamental deviation is plus half the grade width.
        // TryGetExplicitDeviations then subtracts the full width for the lower deviation, giving a
        // band symmetric about zero.
        fundamentalDeviationValue = itValue / 2.0;
        return true;
      }

      if (fundamentalDeviation == FundamentalDeviation.S_j)
      {
        // Shaft j accepts IT5 through IT8, one grade more than hole J. IT5 and IT6 both read the
        // base column.
        if (toleranceGrade < InternationalToleranceGrade.IT5 || toleranceGrade > InternationalToleranceGrade.IT8)
        {
          return false;
        }

        // The base column is the offset of S_j from S_a; IT7 and IT8 shift it one and two columns
        // to the right.
        int column = (int)fundamentalDeviation - (int)FundamentalDeviation.S_a;
        if (toleranceGrade == InternationalToleranceGrade.IT7)
        {
          ++column;
        }
        else if (toleranceGrade == InternationalToleranceGrade.IT8)
        {
          column += 2;
        }

        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfShafts[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        return false;
      }

      if (fundamentalDeviation == FundamentalDeviation.S_k)
      {
        // Outside IT4 to IT7, k reports a deviation of 0 as success without consulting the size or
        // the table. Even a size above 3.15 passes this lookup.
        if (toleranceGrade < InternationalToleranceGrade.IT4 || toleranceGrade > InternationalToleranceGrade.IT7)
        {
          fundamentalDeviationValue = 0.0;
          return true;
        }

        // Inside IT4 to IT7, k reads the fixed column 15 of the shaft table, which holds 0 for
        // every size above 0.500.
        int column = 15;
        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfShafts[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        return false;
      }

      if (fundamentalDeviation >= FundamentalDeviation.S_m && fundamentalDeviation <= FundamentalDeviation.S_zc)
      {
        // m and later shaft letters take consecutive columns from 17 by their offset from S_m,
        // with no delta and no special case. For sizes above 0.500 the later columns are NaN and
        // those letters fail.
        int column = 17 + ((int)fundamentalDeviation - (int)FundamentalDeviation.S_m);
        for (int i = 0; i < ToleranceClass.basicSizeMainAndIntermediateSteps.Length; i++)
        {
          if (Accuracy.CompareLength(basicSize, ToleranceClass.basicSizeMainAndIntermediateSteps[i]) <= 0)
          {
            fundamentalDeviationValue = ToleranceClass.fundamentalDeviationValuesOfShafts[i, column];
            if (double.IsNaN(fundamentalDeviationValue))
            {
              fundamentalDeviationValue = 0.0;
              return false;
            }

            return true;
          }
        }

        return false;
      }

      // Reached when the letter lies between H_A and S_zc but belongs to none of the groups tested
      // above.
      return false;
    }

    /// <summary>
    /// Determines whether the specified basic size, tolerance class and family grade
    /// have a definite value.
    /// </summary>
    /// <param name="basicSize">
    /// The basic size.
    /// </param>
    /// <param name="fundamentalDeviation">
    /// Fundamental deviation to use.
    /// </param>
    /// <param name="toleranceGrade">
    /// International tolerance grade to use.
    /// </param>
    /// <returns>
    /// <c>true</c> if the values are defined; <c>false</c> otherwise.
    /// </returns>
    public static bool CanCalculateExplicitDeviations(
      double basicSize,
      FundamentalDeviation fundamentalDeviation,
      InternationalToleranceGrade toleranceGrade)
    {
      // Both lookups always run, and the answer is true only when the grade width and the
      // fundamental deviation are both defined for the size. These are the two values
      // TryGetExplicitDeviations needs. This method takes the letter and grade as arguments
      // instead of reading an instance, and the values it looks up are discarded.
      double itValue;
      bool result1 = ToleranceClass.TryGetInternationalToleranceGrade(toleranceGrade, basicSize, out itValue);
      double fundamentalDeviationValue;
      bool result2 = ToleranceClass.TryGetFundamentalDeviation(
        fundamentalDeviation, toleranceGrade, basicSize, out fundamentalDeviationValue);
      return result1 && result2;
    }

    /// <summary>
    /// Gets the explicit deviations for the specified basic size.
    /// </summary>
    /// <param name="basicSize">
    /// The basic size.
    /// </param>
    /// <param name="upper">
    /// Upper deviation to be returned.
    /// </param>
    /// <param name="lower">
    /// Lower deviation to be returned.
    /// </param>
    /// <returns>
    /// <c>true</c> if the deviations were determined; <c>false</c> otherwise.
    /// </returns>
    public bool TryGetExplicitDeviations(double basicSize, out double upper, out double lower)
    {
      // Both outputs are preset to 0, so every false return leaves them defined. This includes
      // letters that fall in none of the four ranges below.
      upper = 0.0;
      lower = 0.0;
      bool result = false;
      double itValue;
      // Every branch needs the grade width, so it is looked up first. A missing width ends the
      // method before any deviation lookup.
      if (!ToleranceClass.TryGetInternationalToleranceGrade(this.InternationalToleranceGrade, basicSize, out itValue))
      {
        return false;
      }

      // Holes A through JS: the fundamental deviation is the lower limit and the band extends
      // upward by the grade width. For example, a lower limit of 0.00002 with width 0.000021 gives
      // an upper limit of 0.000041.
      if (this.FundamentalDeviation >= FundamentalDeviation.H_A && this.FundamentalDeviation <= FundamentalDeviation.H_JS)
      {
        double fundamentalDeviation = 0.0;
        if (ToleranceClass.TryGetFundamentalDeviation(this.FundamentalDeviation, this.InternationalToleranceGrade, basicSize, out fundamentalDeviation))
        {
          lower = fundamentalDeviation;
          upper = lower + itValue;
          result = true;
        }
      }
      else if (this.FundamentalDeviation >= FundamentalDeviation.H_J && this.FundamentalDeviation <= FundamentalDeviation.H_ZC)
      {
        double fundamentalDeviation = 0.0;
        // Holes J through ZC: the fundamental deviation is the upper limit and the band extends
        // downward. For example, an upper limit of -0.000007 with width 0.000021 gives a lower
        // limit of -0.000028.
        if (ToleranceClass.TryGetFundamentalDeviation(this.FundamentalDeviation, this.InternationalToleranceGrade, basicSize, out fundamentalDeviation))
        {
          upper = fundamentalDeviation;
          lower = upper - itValue;
          result = true;
        }
      }
      else if (this.FundamentalDeviation >= FundamentalDeviation.S_a && this.FundamentalDeviation <= FundamentalDeviation.S_js)
      {
        double fundamentalDeviation = 0.0;
        // Shafts a through js: the fundamental deviation is the upper limit, and the lower limit
        // is that value minus the width. For js this gives +width/2 and -width/2.
        if (ToleranceClass.TryGetFundamentalDeviation(this.FundamentalDeviation, this.InternationalToleranceGrade, basicSize, out fundamentalDeviation))
        {
          upper = fundamentalDeviation;
          lower = upper - itValue;
          result = true;
        }
      }
      else if (this.FundamentalDeviation >= FundamentalDeviation.S_j && this.FundamentalDeviation <= FundamentalDeviation.S_zc)
      {
        double fundamentalDeviation = 0.0;
        // Shafts j through zc: the fundamental deviation is the lower limit and the upper limit
        // adds the width. For k outside IT4 to IT7 the deviation is 0, so the band runs from 0 up
        // to the width.
        if (ToleranceClass.TryGetFundamentalDeviation(this.FundamentalDeviation, this.InternationalToleranceGrade, basicSize, out fundamentalDeviation))
        {
          lower = fundamentalDeviation;
          upper = lower + itValue;
          result = true;
        }
      }

      // False when the fundamental-deviation lookup failed or the letter fell in none of the four
      // ranges; upper and lower then stay 0.
      return result;
    }
  }
}
