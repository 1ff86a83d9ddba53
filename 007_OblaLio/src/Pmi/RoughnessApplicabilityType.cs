namespace OblaLio.Pmi
{
    /// <summary>
    /// Where a surface texture symbol's roughness applies. The values are those of the modeler's own roughness
    /// applicability types (undefined -1, denial 0, permit 1, require 2), as 122 AcisPmiAnnotationHelper converts them;
    /// the PDF reader's three inputs (116 PDFPMIHelper) are these three in order, and the JT reader (099) gives every
    /// symbol the kind that follows the symbol itself.
    /// </summary>
    public enum RoughnessApplicabilityType
    {
        Undefined = -1,
        Denial = 0,
        Permit = 1,
        Require = 2,
        AccordingToSurfaceMountedSymbol = 3,
        Input1 = Denial,
        Input2 = Permit,
        Input3 = Require,
    }
}
