/*
 * Lists the three coordinate axes, X, Y and Z, as turning axes.
 */
namespace OblaLio.Annotations
{
 public enum MfgCurveTableTurningAxis
 {
   X,
   Y,
   Z 
 }
}
