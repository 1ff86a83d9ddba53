/*
 * Declares five enums and an IUnknown-based COM interface whose single method takes four of them;
 * eXpFileFormat is not among its parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.exportTypes
{
    [ComImport, Guid("5eb64c3e-c1fc-4492-8459-890dae23c5c6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEXPORTTYPESLib
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DUMMY_ENUM_REFERENCES(
            eBodyType _BIDL_NAME_0000,
            eXpExpOut _BIDL_NAME_0001,
            eXpExpType _BIDL_NAME_0002,
            gType _BIDL_NAME_0003);
    }

    public enum eBodyType
    {
        eSolid,
        eSheet,
        eWire,
        eAcorn
    }

    public enum eXpExpOut
    {
        eXpOutUnknown = -1,
        eXpOutAGM,
        eXpOutPS,
        eXpOutXML,
        eXpOutXMLDS,
        eXpOutAC,
        eXpOutSTL,
        eXpOutXMLEBOM,
        /// <summary>
        /// These aliases reuse -1, 4 and 1, and the two below reuse 2. eXpExpOut_patranBinary is
        /// eXpOutXMLEBOM (6) plus 1, so it is 7, a value no other member has.
        /// </summary>
        UnknownExport = eXpOutUnknown,
        eXpExpOut_Acis = eXpOutAC,
        eXpExpOut_patranBinary = eXpOutXMLEBOM + 1,
        eXpExpOut_Parasolid = eXpOutPS,
        // CyroTra's (035) spellings: its model exported as the XML of the part manager's geometry
        // (eXpOutXML), and the B-rep dumper's XML file (the same).
        eXpExpOutGPart = eXpOutXML,
        BRep_XML_File = eXpOutXML
    }

    public enum eXpExpType
    {
        eXpTypeAll,
        eXpTypeFacets,
        eXpTypeLight,
        /// <summary>
        /// Values run 0, 1, 2 and then jump to 4, so no member has 3.
        /// </summary>
        eXpTypeNoHeader = 4,
    }

    public enum eXpFileFormat
    {
        eXpFileFormatDefault = -1,
        eXpFileFormatText,
        eXpFileFormatBinary,
        eXpFileFormat_Binary = eXpFileFormatBinary
    }

    public enum gType
    {
        kXpUnknown,
        kXpLine,
        kXpCircle,
        kXpEllipse,
        kXpBSplineCurve,
        /// <summary>
        /// kXpUnknown to kXpBSplineCurve take 0 to 4. kXpPlane jumps to 11 and the rest count up to
        /// kXpBSplineSurf = 16, leaving 5 to 10 unnamed.
        /// </summary>
        kXpPlane = 11,
        kXpCylinder,
        kXpCone,
        kXpSphere,
        kXpTorus,
        kXpBSplineSurf
    }
}
