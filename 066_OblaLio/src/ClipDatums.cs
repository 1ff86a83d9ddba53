/*
 * Dictionary that maps each planar datum to its ClipInfo, with no added members.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class ClipDatums : Dictionary<IDatumPlanarBase, ClipInfo>
    {
    }
}
