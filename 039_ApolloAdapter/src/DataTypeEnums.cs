namespace ApolloAdapter
{
   /// <summary>
   /// Enumerates orientation types for LIC tools.
   /// </summary>
   public enum LICToolOrientationMode
   {
      /// <summary>
      /// Do not use the orientation mode.
      /// </summary>
      None,
      /// <summary>
      /// Use a forwards conventional orientation.
      /// </summary>
      Forward,
      /// <summary>
      /// Use a backwards conventional orientation.
      /// </summary>
      Backward
   }

   /// <summary>
   /// Enumerates tracing types for LIC tools.
   /// </summary>
   public enum LICToolTracingMode
   {
      /// <summary>
      /// Use straight tracing.
      /// </summary>
      Straight,
      /// <summary>
      /// Use orthogonal tracing.
      /// </summary>
      Perpendicular,
      /// <summary>
      /// Use the cross field.
      /// </summary>
      CrossField
   }

   /// <summary>
   /// Enumerates Streamline Tool culling modes.
   /// </summary>
   public enum StreamlineToolCullingMode
   {
      /// <summary>
      /// Use as many streamlines as will fit nicely.
      /// </summary>
      Gradient,
      /// <summary>
      /// Gradient takes 0 implicitly and Magnitude is pinned at 2, so no named member has value 1.
      /// Casting an integer 1 gives an unnamed value that matches neither case. Keep both numbers
      /// when adding or reordering members.
      /// </summary>
      Magnitude = 2
   }

   /// <summary>
   /// Enumerates vector tool culling modes.
   /// </summary>
   public enum VectorToolCullingMode
   {
      /// <summary>
      /// Use as many vectors as will fit nicely.
      /// </summary>
      Gradient,
      /// <summary>
      /// As with the streamline modes, Gradient is 0 and Magnitude is 2, leaving 1 unnamed. Keep
      /// these numbers aligned so that integer values mean the same thing in both enums.
      /// </summary>
      Magnitude = 2
   }

   /// <summary>
   /// Enumerates vector tool sizing modes.
   /// </summary>
   public enum VectorToolSizingMode
   {
      /// <summary>
      /// Dipslay all vectors the Vector Size.
      /// </summary>
      Constant,
      /// <summary>
      /// Display vectors as a percentage of the Vector Size.
      /// </summary>
      Magnitude
   }
}
