/*
 * Picks an edge's end: Start is 0 and End is 1, and StartVertex and EndVertex share those values.
 */
namespace OblaLio.Modeler
{
  public enum EdgeVertex
  {
    Start = 0,

    End = 1,

    StartVertex = Start,

    EndVertex = End,
  }
}
