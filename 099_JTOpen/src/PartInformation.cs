using System;
using System.Drawing;
using System.Runtime.InteropServices;
using OblaLio.Geometry;

/// <summary>
/// This class is used to hold JT Part information.
/// </summary>
class PartInformation
{
    /// <summary>
    /// This is an unmanaged handle that is only stored here; this class never frees it.
    /// </summary>
    private IntPtr jtkPartPtr;
    private string partName;
    private string fullName;
    private Color partColor;
    /// <summary>
    /// The scale is kept apart from the part location and is not folded into that matrix here.
    /// </summary>
    private double scale;
    /// <summary>
    /// The three conversion flags and the method are stored independently; this class does not
    /// check that they agree with one another.
    /// </summary>
    private bool facetsToConvert;
    private bool brepToConvert;
    private bool brepOrFacets;
    private bool bHaveGeometry;
    private JtBrepConversionMethod way;
    /// <summary>
    /// This index identifies the part among the imported parts and is set once in the constructor.
    /// </summary>
    private int index;
    private Matrix partLocation;

    /// <summary>
    /// The constructor of the PartInformation class takes the following parameters.
    /// </summary>
    /// <param name="jtkPartPtr">The JT part pointer.</param>
    /// <param name="partName">The JT part name.</param>
    /// <param name="fullName">The JT assembly path name breadcrumb for the part.</param>
    /// <param name="index">The part index for this part.</param>
    /// <param name="partColor">The part color.</param>
    /// <param name="partLocation">The part location (transform).</param>
    /// <param name="scale">The scale.</param>
    /// <param name="facetsToConvert">Whether the facets are to be converted.</param>
    /// <param name="brepToConvert">Whether the Brep is to be converted.</param>
    /// <param name="brepOrFacets">If there is Brep data or facetted data in the part.</param>
    /// <param name="way">The JT representation conversion way.</param>
    /// <param name="bHaveGeometry">Whether or not it contains geometry.</param>
    public PartInformation(IntPtr jtkPartPtr, string partName, string fullName,
        Int32 index, Color partColor, Matrix partLocation, double scale,
        [MarshalAs(UnmanagedType.U1)] bool facetsToConvert, [MarshalAs(UnmanagedType.U1)] bool brepToConvert,
        [MarshalAs(UnmanagedType.U1)] bool brepOrFacets,
        JtBrepConversionMethod way, [MarshalAs(UnmanagedType.U1)] bool bHaveGeometry)
    {
        this.jtkPartPtr = jtkPartPtr;
        this.partName = partName;
        this.fullName = fullName;
        this.index = index;
        this.partColor = partColor;
        this.scale = scale;
        this.facetsToConvert = facetsToConvert;
        this.brepToConvert = brepToConvert;
        this.brepOrFacets = brepOrFacets;
        this.bHaveGeometry = bHaveGeometry;
        this.way = way;
        this.partLocation = partLocation;
    }
    public IntPtr JtkPartPtr { get { return jtkPartPtr; } }
    public string PartName { get { return partName; } }
    public string FullName { get { return fullName; } }
    public Color PartColor { get { return partColor;} }
    public double Scale { get { return scale; } }
    /// <summary>
    /// The boolean getters return as one byte (U1), matching the constructor's marshalled
    /// parameters, so native callers read them as one-byte bools.
    /// </summary>
    public bool FacetsToConvert { [return: MarshalAs(UnmanagedType.U1)] get { return facetsToConvert; } }
    public bool BrepToConvert { [return: MarshalAs(UnmanagedType.U1)] get { return brepToConvert; } }
    public bool BrepOrFacets { [return: MarshalAs(UnmanagedType.U1)] get { return brepOrFacets; } }
    public bool HaveGeometry { [return: MarshalAs(UnmanagedType.U1)] get { return bHaveGeometry; } }
    public JtBrepConversionMethod Way { get { return way; } }
    public int Index { get { return index; } }
    public Matrix PartLocation { get { return partLocation; } }
};
