/*
 * Converts between the internal sheet metal flatten form type and the public flat pattern form
 * state in both directions, as extension methods.
 */
namespace OblaLio.Api.V9
{
    internal static class FlatPatternFormStateHelper
    {
        public static FlatPatternFormState ToExternal(this OblaLio.SheetMetal.FlattenFormType type)
        {
            switch (type)
            {
                case global::OblaLio.SheetMetal.FlattenFormType.Outline:
                    return FlatPatternFormState.Outline;
                case global::OblaLio.SheetMetal.FlattenFormType.None:
                    return FlatPatternFormState.None;
                // Any internal value other than Outline and None, including Form itself, comes out
                // as Form.
                default:
                    return FlatPatternFormState.Form;
            }
        }

        public static OblaLio.SheetMetal.FlattenFormType ToInternal(this FlatPatternFormState state)
        {
            switch (state)
            {
                case FlatPatternFormState.Form:
                    return OblaLio.SheetMetal.FlattenFormType.Form;
                case FlatPatternFormState.Outline:
                    return OblaLio.SheetMetal.FlattenFormType.Outline;
                case FlatPatternFormState.None:
                    return OblaLio.SheetMetal.FlattenFormType.None;
                // A value cast into FlatPatternFormState that matches none of the named cases
                // falls back to Form rather than throwing.
                default:
                    return OblaLio.SheetMetal.FlattenFormType.Form;
            }
        }
    }
}
