using System;

namespace OblaLio
{
    [Flags]
    public enum LabelOptions
    {
       None = 0x00,
       LabelFaces = 0x01,
       LabelEdges = 0x02,
       /// <summary>
       /// LabelAll is 0x03, both bits set, so it tests true for either single option.
       /// </summary>
       LabelAll = LabelFaces | LabelEdges,
       /// <summary>Faces and edges are labeled when the body is made: LabelAll.</summary>
       Immediate = LabelAll,
       /// <summary>The labeling of a new body: LabelAll, as NominalBody.Create gives it.</summary>
       Default = LabelAll,
       /// <summary>Faces and edges are labeled later, from the geometry: nothing now.</summary>
       GeometryDependent = None,
       /// <summary>Face and edge labels: LabelAll.</summary>
       Labels = LabelAll,
       /// <summary>Names of the labeled faces and edges, beside the labels.</summary>
       Names = 0x04
    }
}
