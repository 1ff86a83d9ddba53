/*
 * Lists filter choices for conversion input. All is 0, the enum's default, followed by format
 * names such as ProE and STEP and bare extensions such as prt and stp.
 */
namespace OblaLio
{
  public enum ConversionFileFilters
  {
    All,
    ProE,
    SolidWorks,
    Inventor,
    Unigraphics,
    CatiaV5,
    CatiaV4,
    JTOpen,
    PlmXml,
    Rhino,
    Parasolid,
    ACIS,
    STEP,
    IGES,
    AutoCAD,
    prt,
    asm,
    sldprt,
    sldasm,
    model,
    CATPart,
    CATProduct,
    x_t,
    x_b,
    sat,
    sab,
    stp,
    igs,
    dwg,
    dxf,
    Pdf3D,
    SketchUp,
    scdoc,
    amf,
    STL,
    SolidEdge,
    rsdoc,
    qif,
    vrml,
    msh,
    tgf,
    tin,
    fmd,
    vda
  }
}
