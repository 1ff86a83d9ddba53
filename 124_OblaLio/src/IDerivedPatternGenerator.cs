using OblaLio.Geometry;

namespace OblaLio
{
   /// <summary>
   /// Represents a pattern generator that is not stored directly in an evaluation, but rather determined by other evaluations in the document.
   /// </summary>
   public interface IDerivedPatternGenerator
   {
      /// <summary>
      /// Create a pattern generator based on the other evaluations in the document.
      /// </summary>
      /// <param name="context">The context to create the pattern generator in, including the evaluation to cache eligible document spaces.</param>
      /// <param name="transform">A transformation to apply to the returned pattern generator.  Should be usable to all resulting matricies with a.Multiply(transform).</param>
      /// <param name="patternHint">The original pattern requesting the derived pattern generator.  This will be passed back through the callback functions to identify the original user and to allow it to compute things about themselves.</param>
      /// <param name="count">The total count of elements to be generated.</param>
      /// <returns>A pattern generator that meets the requirements of this definition.</returns>
      IPatternGenerator GetGenerator(IEvalContext context, IPatternBase patternHint, Matrix transform, int count);

      /// <summary>
      /// Takes the update state from the current IEvalContext and places it into the provided state.
      /// </summary>
      /// <param name="context">The context to retrieve</param>
      /// <param name="state">The state to update with the updates from the current context</param>
      void RecordUpdateState(IEvalContext context, IUpdateState state);
   }
}
