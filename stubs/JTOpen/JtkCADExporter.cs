// Stand-in for the JT Open toolkit's JtkCADExporter::Options (the JT file version an export writes), as far as 099's
// glue names it. JtkCADExporter's native layout is 099's (JtkNativeLayouts.cs); this part adds the toolkit's nested enum.
// DEFAULT 0 first, then the versions in ascending order (9 HW, 9.5 to 9.9, 10.0 to 10.8), as Writer.ConvertVersion
// lists them.
internal partial struct JtkCADExporter
{
    internal enum Options
    {
        JTK_CAD_EXPORTER_OPT_DEFAULT,
        JTK_CAD_EXPORTER_OPT_VERSION_9_HW,
        JTK_CAD_EXPORTER_OPT_VERSION_9_5,
        JTK_CAD_EXPORTER_OPT_VERSION_9_6,
        JTK_CAD_EXPORTER_OPT_VERSION_9_7,
        JTK_CAD_EXPORTER_OPT_VERSION_9_8,
        JTK_CAD_EXPORTER_OPT_VERSION_9_9,
        JTK_CAD_EXPORTER_OPT_VERSION_10_0,
        JTK_CAD_EXPORTER_OPT_VERSION_10_1,
        JTK_CAD_EXPORTER_OPT_VERSION_10_2,
        JTK_CAD_EXPORTER_OPT_VERSION_10_3,
        JTK_CAD_EXPORTER_OPT_VERSION_10_4,
        JTK_CAD_EXPORTER_OPT_VERSION_10_5,
        JTK_CAD_EXPORTER_OPT_VERSION_10_6,
        JTK_CAD_EXPORTER_OPT_VERSION_10_7,
        JTK_CAD_EXPORTER_OPT_VERSION_10_8,
    }
}
