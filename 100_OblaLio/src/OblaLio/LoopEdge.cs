/*
 * Plain record for one loop edge: integer ids and indices, three unmanaged double pointers and an
 * integer list.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  class LoopEdge
  {
    public Int32 id;
    public Int32 i_loop_curve; //index of curve parent
    public Int32 FrontIndex;
    public Int32 BackIndex;
    public unsafe double* vector;
    public unsafe double* point;
    public unsafe double* normal;
    public System.Collections.Generic.List<Int32> nexts;
  }
}
