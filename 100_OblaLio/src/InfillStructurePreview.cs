using System;

using System.Runtime.InteropServices;

public class InfillStructurePreview : IDisposable
{
    public int FacetCount;
    public unsafe float* FacetData;
    public int EdgeCount;
    public unsafe float* EdgeData;

    /// <summary>
    /// Exactly one of facets or edges is set; the other gets count -1 and a null pointer. The
    /// instance takes over data and frees it on disposal.
    /// </summary>
    internal unsafe InfillStructurePreview(int count, float* data, [MarshalAs(UnmanagedType.U1)] bool facets)
    {
        if (facets)
        {
            FacetCount = count;
            FacetData = data;

            EdgeCount = -1;
            EdgeData = null;
        }
        else
            {
            FacetCount = -1;
            FacetData = null;

            EdgeCount = count;
            EdgeData = data;
        }
    }

    /// <summary>
    /// The infill cells of type over the box from low to high (cells of sideLength, struts or walls of
    /// thickness) as the lattice library builds them: strut edges for the lattice kinds, facets for the
    /// cell shapes, fillingPercentage the share of the box they fill. The lattice library is not here
    /// (stubs/Lattice holds only its types): it builds no cells, so there is no structure and the
    /// percentage is left as given.
    /// </summary>
    public static InfillStructurePreview CreateInfillStructure(OblaLio.Geometry.Point3D low, OblaLio.Geometry.Point3D high, double sideLength, double thickness, OblaLio.UserInterface.MeshInfillType type, ref double fillingPercentage)
    {
        return null;
    }

    private void Release()
    {
        Destroy();
    }

    /// <summary>
    /// Frees whichever buffer is non-null and nulls it, so a repeat call frees nothing twice.
    /// </summary>
    private unsafe void Destroy()
    {
        float* data1 = FacetData;
        if (data1 != null)
        {
            Module1.DeleteArray((void*)data1);
            FacetData = null;
        }
        float* data2 = EdgeData;
        if (data2 != null)
        {
			Module1.DeleteArray((void*)data2);
            EdgeData = null;
        }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            Destroy();
        }
        else
        {
            Destroy();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
