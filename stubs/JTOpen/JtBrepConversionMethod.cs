// Stand-in for the JT Open toolkit's JtBrepConversionMethod (how B-rep data is carried between the toolkit and a
// modeler), as far as the translator glue names it. 099 spells the methods CONVERT_USING_..., 128 Wire, Parasolid
// and Acis: Parasolid is the Parasolid byte stream and Acis the SAT byte stream; Wire (no B-rep) comes first.
public enum JtBrepConversionMethod
{
    Wire = 0,
    CONVERT_USING_SAT_VIA_FILE = 1,
    CONVERT_USING_SAT_VIA_BYTE_STREAM = 2,
    CONVERT_USING_PARASOLID_BINARY_VIA_BYTE_STREAM = 3,
    Acis = CONVERT_USING_SAT_VIA_BYTE_STREAM,
    Parasolid = CONVERT_USING_PARASOLID_BINARY_VIA_BYTE_STREAM
}
