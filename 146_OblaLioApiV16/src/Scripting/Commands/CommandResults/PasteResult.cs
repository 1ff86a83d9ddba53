using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Paste Results Class.
    /// </summary>
    public class PasteResult : CommandResult
    {
        /// <summary>
        /// Constructor of PasteResult.
        /// </summary>
        /// <param name="success"> Paste is success. </param>
        /// <param name="pastedObjects"> Paste results. </param>
        public PasteResult(bool success, IEnumerable<OblaLio.IEvaluation> pastedObjects) : base(success)
        {
            // Each pasted evaluation is wrapped in source order. If pastedObjects is null, the
            // loop throws.
            var returnValue = new Collection<IDocObject>();

            foreach (var r in pastedObjects)
            {
                var o = DocObjectHelper.CreateWrapper(r);
                returnValue.Add(o);
            }

                PastedObjects = returnValue;
        }

        /// <summary>
        /// Pasted Objects.
        /// </summary>
        public IList<IDocObject> PastedObjects { get; set; }
    }
}
