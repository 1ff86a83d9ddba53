/*
 * Holds remote static operations for units, plus a switch that turns API argument checks on or
 * off.
 */
using OblaLio.Collections;

namespace OblaLio.Api.V19
{
    internal class UnitsStatic : RemoteStatic
    {
        private static UnitsStatic instance;
        /// <summary>
        /// Created lazily by SingleCall.Create on first access and reused after that.
        /// </summary>
        public static UnitsStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<UnitsStatic>()); }
        }

        public Units Create(DrawingSheet parent)
        {
            Argument.ObjectIsNotNull("parent", parent);

            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                var subject = DrawingSheet.Unwrap("parent", parent);
                // A sheet can have only one override units object, so a second Create throws
                // instead of replacing it.
                if (subject.OverrideUnitsEval != null)
                    throw new System.InvalidOperationException("The drawing sheet already has units.");
                return Units.Wrap(OverrideUnits.Create(subject));
            });
        }

        public MeasurementUnit CreateSystemUnit()
        {
            return new MeasurementUnit();
        }
    }

    internal class ApiStatic : System.MarshalByRefObject
    {
        public bool CheckArguments
        {
            get { return Api.DoCheckArguments; }
            // Writes the shared Api.DoCheckArguments flag, which gates checks such as the part and
            // replacement tests in DesignCurve.Replace.
            set { Api.DoCheckArguments = value; }
        }
    }
}
