using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds every feature control frame (the model's geometric tolerances) under an object (a part,
    /// a drawing sheet...), in tree order, as <see cref="ValidateGDTCommand"/> finds the geometric
    /// tolerance notes. Writes nothing to the document; it only journals what it finds during
    /// Complete (<see cref="FeatureControlFrameCount"/>, <see cref="FeatureControlFrameSymbols"/>).
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateGDTCommandV2 : AbstractValidateAnnotationsCommand<IFeatureControlFrame>
    {
        public static bool Execute(IEvaluation root)
        {
            return Session.Current.ExecuteCommand(new ValidateGDTCommandV2(root));
        }

        public ValidateGDTCommandV2(IEvaluation root)
            : base(root, "FeatureControlFrameCount", "FeatureControlFrameSymbols")
        {
        }

        public override string Name
        {
            get { return "Validate GD&T"; }
        }

        /// <summary>How many feature control frames were found.</summary>
        public int FeatureControlFrameCount()
        {
            return Found.Count;
        }

        /// <summary>The frames' geometric characteristics, in tree order, separated by "|".</summary>
        public string FeatureControlFrameSymbols()
        {
            return string.Join("|", Found.Select(f => f.GeometricCharacteristicSymbol.ToString()));
        }
    }
}
