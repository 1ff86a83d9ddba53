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
       LabelAll = LabelFaces | LabelEdges
    }
}
