using System;
using OblaLio.Geometry;
using static OblaLio.SheetMetal.SheetMetalHelper;


namespace OblaLio
{
   /// <summary>
   /// Contains configuration settings for the SpotWeld.
   /// </summary>
   public static class SpotWeldDefaults
   {
      /// <summary>
      /// Computes the maximum distance in between two bodies that will result in spot welds synthesizing slits.
      /// </summary>
      public static double SheetMetalSlitAllowableDistance(double smtThickness)
      {
         // The wall clearance for this sheet thickness is the gap that both sides of the diagonal
         // are based on.
         double gap = GetUserDefinedWallClearance(smtThickness);

         // the time at which slits are synthesized in spot weld operations does not require a perfectly accurate
         // estimate of the allowable distance, as a rough inflation between faces is sufficient to determine if we
         // want to synthesize
         return 1.01 * Math.Sqrt(2 * gap * gap);
      }

      /// <summary>
      /// Allowable distance
      /// </summary>
      public static double AllowableDistance = 100 * Accuracy.LengthAccuracy;
   }
}
