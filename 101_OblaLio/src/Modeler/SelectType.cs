/*
 * Flags for selecting edges, faces or both; SelectEdgesFaces is their union, 0x03.
 */
using System;

namespace OblaLio.Modeler
{
    [Flags]
    public enum SelectType
    {
        SelectEdges = 0x01,
        SelectFaces = 0x02,
        SelectEdgesFaces = 0x03,
    }
}
