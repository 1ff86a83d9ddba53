using System;
using System.Collections.Generic;

namespace OblaLio.Commands
{
    /// <summary>
    /// Internalizes parts: each part external to the context it is used in is copied into the
    /// context's design and the components there use the copy. recursive: the external parts used
    /// under the copies are internalized too.
    /// </summary>
    public sealed class InternalizeComponentsCommand : ICommand
    {
        private readonly ICollection<Tuple<IEvalContext, IPart>> parts;
        private readonly bool recursive;

        public InternalizeComponentsCommand(ICollection<Tuple<IEvalContext, IPart>> parts, bool recursive)
        {
            Argument.IsNotNull("parts", parts);
            this.parts = parts;
            this.recursive = recursive;
        }

        /// <summary>Each external part with its internal copy, once the command has run.</summary>
        public IDictionary<IPart, IPart> InternalizedParts { get; private set; }

        public string Name
        {
            get { return "Internalize Components"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var result = new Dictionary<IPart, IPart>();
            foreach (Tuple<IEvalContext, IPart> pair in parts)
            {
                if (pair.Item1 == null || pair.Item2 == null)
                    continue;
                foreach (KeyValuePair<IPart, IPart> internalized in SeparatePartHelper.InternalizeParts(new[] { pair.Item2 }, recursive, pair.Item1, null, true, null, true, result, false))
                    result[internalized.Key] = internalized.Value;
            }
            InternalizedParts = result;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
