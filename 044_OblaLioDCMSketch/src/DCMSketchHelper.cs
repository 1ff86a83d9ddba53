using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;

namespace OblaLio.DCMSketch
{
    using Geometry;

    /// <summary>
    /// A class with static methods used to help handle migration from the legacy DCM instances
    /// to the OblaLio design. 
    /// </summary>
    public static partial class DCMSketchHelper
    {
        /// <summary>
        /// Iterate through a provider and delete or remove all user-defined constraints and dimensions.
        /// </summary>
        /// <param name="dcmProvider"></param>
        /// <param name="geom"></param>
        /// <param name="fullDelete"></param>
        public static void RemoveUserDefinedConstraints(IDCMProvider dcmProvider, IDCMGeometry geom,
            bool fullDelete)
        {
            IEnumerable<IDCMConstraint> constraints = dcmProvider.GetConstraints(geom);
            // ToArray takes a snapshot, so the loop does not walk the provider's collection while
            // entries are deleted or removed.
            foreach (IDCMConstraint constraint in constraints.ToArray())
            {

                // Constraints without an owner are skipped and left in place.
                if (constraint.Owner == null)
                    continue;
                // A full delete removes the owning proxy through its evaluation. Otherwise only
                // enabled owners detach their solver constraint, and the proxy itself survives.
                if (fullDelete)
                    ((IEvaluation)constraint.Owner.GetConstraintProxy).Delete();
                else if (constraint.Owner.IsEnabled)
                    constraint.Owner.RemoveDCMConstraint();
            }

            // Dimension deletion
            // A bit more rigorous as dims that aren't assigned to a particular visual dimension should still be deleted.
            IEnumerable<IDCMDimension> dimensions = dcmProvider.GetDimensions(geom);
            // Same snapshot rule as for constraints above.
            foreach (IDCMDimension dimension in dimensions.ToArray())
            {
                if (dimension.Owner == null)
                    continue;
                if (fullDelete)
                    ((IEvaluation)((IDCMConstraintProxy)dimension.Owner).GetConstraintProxy).Delete();
                else if (dimension.Owner.IsEnabled)
                    dimension.Owner.RemoveDCMDimension();
            }
        }

        /// <summary>
        /// A conversion helper function that changes a double[] based matrix to a SC.Geometry.Matrix
        /// </summary>
        /// <param name="dcMatrix">The initial Matrix as a double[].</param>
        /// <returns>The same matrix as a Geometry.Matrix class object.</returns>
        public static Matrix dcm2scMatrix(double[] dcMatrix)
        {
            // Embeds the 3x3 into a 4x4: row and column 2 become identity, and the translation
            // goes into column 3. E.g. {1,0,5, 0,1,7, 0,0,1} gives A03 = 5 and A13 = 7.
            return Matrix.Create(
                dcMatrix[0], dcMatrix[1], 0, dcMatrix[2],
                dcMatrix[3], dcMatrix[4], 0, dcMatrix[5],
                0, 0, 1, 0,
                dcMatrix[6], dcMatrix[7], 0, dcMatrix[8]);
        }

        /// <summary>
        /// A conversion helper function that changes a SC.Geometry.Matrix to a double[] based matrix.
        /// </summary>
        /// <param name="scMatrix">The initial Geometry Matrix.</param>
        /// <returns>An array of 9 doubles representing the 2D "Matrix".</returns>
        public static double[] SC2DCMMatrix(Matrix scMatrix)
        {
            // The inverse of dcm2scMatrix. Row and column 2 of the 4x4 are dropped, so any z
            // scale, z rotation or z translation is lost on the round trip.
            return new double[] { scMatrix.A00, scMatrix.A01, scMatrix.A03,
                scMatrix.A10, scMatrix.A11, scMatrix.A13, scMatrix.A30, scMatrix.A31, scMatrix.A33};
        }

        /// <summary>
        /// Get the DCM status of a IDCMGeometry instance.
        /// </summary>
        /// <param name="dcmGeometry"></param>
        /// <returns>The DCM status.</returns>
        public static DCMNodeStatus GetStatus(IDCMGeometry dcmGeometry)
        {
            // A null geometry reports unknown instead of throwing.
            if (dcmGeometry == null)
                return DCMNodeStatus.dcmNodeStatusUnknown;
            return dcmGeometry.GetStatus();
        }

        /// <summary>
        /// Get the current "constraint color" of an IDCMGeometry instance.
        /// </summary>
        /// <param name="dcmGeometry"></param>
        /// <param name="order"></param>
        /// <returns>A standard ".NET Color instance".</returns>
        public static Color GetConstraintColor(IDCMGeometry dcmGeometry, out int order)
        {
            // order is a ranking: 1 well defined, 2 fixed, 3 under defined, 4 any other status,
            // and 0 only for null geometry.
            order = 0;
            Color col;

            if (dcmGeometry == null)
            {
                // Null geometry is drawn as translucent silver (alpha 80).
                col = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Silver);
                return col;
            }
            DCMNodeStatus nodeStatus = dcmGeometry.GetStatus();
            switch (nodeStatus)
            {
                case DCMNodeStatus.dcmNodeStatusFixed:
                    col = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Fuchsia);
                    order = 2;
                    break;
                case DCMNodeStatus.dcmNodeStatusWellDefined:
                    // The only fully opaque colour; every other state uses alpha 80.
                    col = Color.DodgerBlue;
                    order = 1;
                    break;
                case DCMNodeStatus.dcmNodeStatusUnderDefined:
                    col = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Aqua);
                    order = 3;
                    break;
                // Any status not listed above, including unknown, is shown in red with the highest
                // order.
                default:
                    col = System.Drawing.Color.FromArgb(80, System.Drawing.Color.Red);
                    order = 4;
                    break;
            }

            return col;
        }

        /// <summary>
        /// If there is actually a BSpline "there" then retrieve the data associatedw ith it
        /// </summary>
        /// <param name="theSpline"></param>
        /// <returns></returns>
        public static BSplineData GetBSplineData(ISpline theSpline)
        {
            // A null spline yields null data.
            BSplineData data = theSpline?.GetBSplineData() ?? null;
            // There's a quirk that this is merely armoring around for when the splines are periodic,
            // the call to clamp the knots so it evalutes well to the end points is 'the way'.
            if ((data != null) && data.IsPeriodic)
            {
                // Clamping changes the spline itself, so its data is fetched again; the earlier
                // data still describes the unclamped periodic knots.
                theSpline.ClampBSplineKnots();
                data = theSpline.GetBSplineData();
            }

            return data;
        }
    }
}
