using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every dimension under an object (a part, a drawing sheet...), in tree order.
    /// Writes nothing to the document; it only journals what it finds during Complete, so a
    /// replayed journal can check it (<see cref="DimensionCount"/>, <see cref="DimensionValues"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateDimensionsCommand : AbstractValidateAnnotationsCommand<IDimension>
    {
        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateDimensionsCommand(root));
        }

        public ValidateDimensionsCommand(IEvaluation root)
            : base(root, "DimensionCount", "DimensionValues")
        {
        }

        public override string Name
        {
            get { return "Validate Dimensions"; }
        }

        /// <summary>How many dimensions were found.</summary>
        public int DimensionCount()
        {
            return Found.Count;
        }

        /// <summary>The dimensions' values, in tree order, separated by "|".</summary>
        public string DimensionValues()
        {
            return string.Join("|", Found.Select(d => d.Value.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
