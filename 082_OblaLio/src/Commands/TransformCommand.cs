using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves, rotates or copies objects by a transform.
    /// </summary>
    public partial class TransformCommand : ITransformCommand
    {
        /// <summary>
        /// The move, copy and mirror settings the command runs with; a handler may change them while it runs.
        /// </summary>
        public TransformCommandOptions Options { get; set; }

        /// <summary>
        /// A pattern generator over a given list of member transforms, in no regular arrangement:
        /// member i is placed by transform i (the template's own, usually the identity, first).
        /// </summary>
        public class JumbledPatternGenerator : IPatternGenerator
        {
            private readonly IList<Matrix> transforms;

            public JumbledPatternGenerator(IList<Matrix> transforms)
            {
                Argument.IsNotNull("transforms", transforms);
                this.transforms = transforms;
            }

            public IList<Matrix> Transforms
            {
                get { return transforms; }
            }
        }
    }
}
