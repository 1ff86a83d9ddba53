using OblaLio.ViewModels.Script;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A number as the value of a script parameter, with the unit it is published in (the history offers a
    /// numeric parameter only to requests of the same unit).
    /// </summary>
    internal interface INumericalExpressionValue : IPrimitiveExpressionValue
    {
        /// <summary>The unit of the number; null when it has none.</summary>
        PublishedUnits? ValueType { get; }

        /// <summary>The expression in the form the user sees and edits (units shown as the document displays them).</summary>
        string ExpressionDisplay { get; }
    }
}
