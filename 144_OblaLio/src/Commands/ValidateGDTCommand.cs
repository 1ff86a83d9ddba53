using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every geometric tolerance (feature control frame note) under an object (a part, a drawing sheet...), in tree order.
    /// Writes nothing to the document; it only journals what it finds during Complete, so a
    /// replayed journal can check it (<see cref="GeometricToleranceCount"/>, <see cref="GeometricToleranceTexts"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateGDTCommand : AbstractValidateAnnotationsCommand<INote>
    {
        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateGDTCommand(root));
        }

        public ValidateGDTCommand(IEvaluation root)
            : base(root, "GeometricToleranceCount", "GeometricToleranceTexts")
        {
        }

        public override string Name
        {
            get { return "Validate GD&T"; }
        }

        /// <summary>How many geometric tolerances were found.</summary>
        public int GeometricToleranceCount()
        {
            return Found.Count;
        }

        /// <summary>The geometric tolerances' texts, in tree order, separated by "|".</summary>
        public string GeometricToleranceTexts()
        {
            return string.Join("|", Found.Select(n => n.NoteText.SimpleString));
        }

        protected override bool Accepts(INote item)
        {
            return item.IsGeometricTolerance;
        }
    }
}
