/*
 * Plain record of a loop vertex's indices, parameter and position.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
  class LoopVertex
  {
    public Int32 id;
    public Int32 i_loop_curve;
    public Double param;
    public Double x;
    public Double y;
    public Double z;
  }
}
