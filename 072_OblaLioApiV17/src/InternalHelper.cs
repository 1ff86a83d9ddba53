/*
 * Small static helpers for the API wrappers. SuppressHelper casts a suppressible object to
 * IEvaluation and passes it to SuppressAttributeHelper to test, read, add or remove the suppress
 * attribute. AngleUnitHelper offers extension methods that map the four angle units between the
 * internal Numeric.AngularUnits and the public AngleUnit, throwing for anything else.
 */
namespace OblaLio.Api.V17
{
    using OblaLio.Scripting;
    using OblaLio.UserInterface;

    internal static class SuppressHelper
    {
        public static bool CanSuppress(OblaLio.IHasSuppressState eval)
        {
            // The cast uses as, so an object that is not an IEvaluation is passed on as null.
            return SuppressAttributeHelper.CanSuppress(eval as IEvaluation);
        }

        public static bool GetIsSuppressed(OblaLio.IHasSuppressState eval)
        {
            return SuppressAttributeHelper.IsSuppressed(eval as IEvaluation);
        }

        public static void SetIsSuppressed(OblaLio.IHasSuppressState eval, bool? suppress)
        {
            // Only true adds the attribute; false and null both remove it, so null means not
            // suppressed rather than leave unchanged.
            if (suppress.HasValue && suppress.Value)
                SuppressAttributeHelper.SetSuppressAttribute(eval as IEvaluation, true);
            else
                SuppressAttributeHelper.RemoveSuppressAttribute(eval as IEvaluation);
        }
    }

    internal static class AngleUnitHelper
    {
        public static AngleUnit ToExternal(this OblaLio.Numeric.AngularUnits type)
        {
            switch (type)
            {
                default:
                    throw Error.UnexpectedCase("Unknown angle unit.");
                case Numeric.AngularUnits.Degree:
                    return AngleUnit.Degrees;
                case Numeric.AngularUnits.DegMin:
                    return AngleUnit.DegreesMinutes;
                case Numeric.AngularUnits.DegMinSec:
                    return AngleUnit.DegreesMinutesSeconds;
                case Numeric.AngularUnits.Radian:
                    return AngleUnit.Radians;
            }
        }

        /// <summary>
        /// The exact inverse of ToExternal for the four pairs, so a value converted out and back
        /// returns unchanged; as there, the leading default applies only when no case matches.
        /// </summary>
        public static Numeric.AngularUnits ToInternal(this AngleUnit unit)
        {
            switch (unit)
            {
                default:
                    throw Error.UnexpectedCase("Unknown angle unit.");
                case AngleUnit.Degrees:
                    return Numeric.AngularUnits.Degree;
                case AngleUnit.DegreesMinutes:
                    return Numeric.AngularUnits.DegMin;
                case AngleUnit.DegreesMinutesSeconds:
                    return Numeric.AngularUnits.DegMinSec;
                case AngleUnit.Radians:
                    return Numeric.AngularUnits.Radian;
            }
        }
    }
}
