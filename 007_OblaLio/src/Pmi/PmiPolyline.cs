using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// One polyline of imported or exported product and manufacturing information: its vertices,
    /// each an array of x, y and z.
    /// </summary>
    [System.Serializable]
    public class PmiPolyline : List<double[]>
    {
    }
}
