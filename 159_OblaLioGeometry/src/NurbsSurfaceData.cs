/*
 * Stores a NURBS surface in flat public lists and converts them to and from a two-dimensional grid
 * of control points and per-direction NurbsData. Control points sit row-major with U as the outer
 * index: point (a, b) starts at 3*(a*vN+b) in controlsList. Its weight, when weightsList is not
 * null, is at a*vN+b. Set uN and vN before reading or writing ControlPoints, since both of its
 * accessors size their arrays from them. Transpose swaps U and V into a new object with copied
 * lists.
 */
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    public class NurbsSurfaceData
    {
        public bool rational;
        public bool uClosed;
        public bool vClosed;
        public bool uPeriodic;
        public bool vPeriodic;
        /// <summary>
        /// The NurbsData getters pass this tolerance to BSplineMath.GetUniqueKnots; the default
        /// double.Epsilon is the smallest positive double.
        /// </summary>
        public double knotsTolerance = double.Epsilon;
        /// <summary>
        /// The value -1 marks orders and counts not yet set; reading ControlPoints while uN or vN
        /// is still -1 throws, because an array dimension cannot be negative.
        /// </summary>
        public int uK = -1;
        public int vK = -1;
        public int uN = -1;
        public int vN = -1;
        public IList<double> uKnotsList;
        public IList<double> vKnotsList;
        public IList<double> controlsList;  // size is 3*uN*vN
        public IList<double> weightsList;  // null for non-rational; uN*vN for rational

        public NurbsSurfaceData()
        {
        }

        public ControlPoint[,] ControlPoints
        {
            get
            {
                ControlPoint[,] cp = new ControlPoint[uN, vN];
                for (int a=0; a<uN; a++)
                {
                    for (int b = 0; b < vN; b++)
                    {
                        // Example with vN = 3: point (1, 2) has iC = 5, so x, y, z are read from
                        // 15, 16, 17 and the weight from 5; a null weightsList gives every point
                        // weight 1.
                        int iC = a * vN + b;
                        int iV = 3 * iC;
                        double x = controlsList[iV + 0];
                        double y = controlsList[iV + 1];
                        double z = controlsList[iV + 2];
                        int iW = iC;
                        double w = weightsList != null ? weightsList[iW] : 1.0;
                        cp[a, b] = new ControlPoint(new Point3D(x, y, z), w);
                    }
                }
                return cp;
            }
            set
            {
                // The setter takes the sizes from uN and vN, not from value, so value must be at
                // least uN by vN.
                double[] weights = new double[uN * vN];
                controlsList = new double[3 * uN * vN];
                bool rational = false;
                for (int a = 0; a < uN; a++)
                {
                    for (int b = 0; b < vN; b++)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            controlsList[3 * (a * vN + b) + k] = value[a, b].Position[k];
                        }
                        weights[a * vN + b] = value[a, b].Weight;
                        // A weight counts as different from 1 only beyond the 1e-15 tolerances; if
                        // every weight equals 1, weightsList becomes null. The local rational
                        // decides only that, and the rational field is left as it was.
                        if (Accuracy.CompareWithTolerance(value[a, b].Weight, 1.0, 1e-15, 1e-15) != 0)
                            rational = true;
                    }
                }
                if (rational)
                    weightsList = weights;
                else
                    weightsList = null;
            }
        }

        public NurbsData UNurbsData
        {
            // The getter collapses the knot list through GetUniqueKnots, while the setter expands
            // value.Knots with Knot.ExpandKnotVector, so the lists hold the expanded form.
            get { return new NurbsData(uK, uClosed, uPeriodic, BSplineMath.GetUniqueKnots(uKnotsList,knotsTolerance) ); }
            set { uK = value.Order; uClosed = value.IsClosed; uPeriodic = value.IsPeriodic; uKnotsList = Knot.ExpandKnotVector(value.Knots); }
        }

        public NurbsData VNurbsData
        {
            get { return new NurbsData(vK, vClosed, vPeriodic, BSplineMath.GetUniqueKnots(vKnotsList, knotsTolerance)); }
            set { vK = value.Order; vClosed = value.IsClosed; vPeriodic = value.IsPeriodic; vKnotsList = Knot.ExpandKnotVector(value.Knots); }
        }

        public NurbsSurfaceData Transpose()
        {
            NurbsSurfaceData d = new NurbsSurfaceData();
            d.knotsTolerance = this.knotsTolerance;
            d.uK = this.vK;
            d.vK = this.uK;
            d.uN = this.vN;
            d.vN = this.uN;
            d.rational = this.rational;
            d.uClosed = this.vClosed;
            d.vClosed = this.uClosed;
            d.uPeriodic = this.vPeriodic;
            d.vPeriodic = this.uPeriodic;

            // New lists and arrays are built, so the result shares no storage with this object; a
            // null knot list makes the List constructor throw ArgumentNullException.
            d.uKnotsList = new List<double>(this.vKnotsList);
            d.vKnotsList = new List<double>(this.uKnotsList);
            d.controlsList = new double[3 * this.uN * this.vN];
            if (this.weightsList != null)
                d.weightsList = new double[this.uN * this.vN];
            for (int a = 0; a < this.uN; a++)
            {
                for (int b = 0; b < this.vN; b++)
                {
                    int iS = a * this.vN + b;
                    // Element (a, b) moves to (b, a), so its index a*vN+b becomes b*uN+a because
                    // the new row length is the old uN. Example with uN = 2, vN = 3: (1, 0) moves
                    // from 3 to 1, and (1, 2) stays at 5.
                    int iT = b * this.uN + a;
                    if (this.weightsList != null)
                        d.weightsList[iT] = this.weightsList[iS];
                    int iSC = 3 * iS;
                    int iTC = 3 * iT;
                    d.controlsList[iTC] = this.controlsList[iSC];
                    d.controlsList[iTC + 1] = this.controlsList[iSC + 1];
                    d.controlsList[iTC + 2] = this.controlsList[iSC + 2];
                }
            }
            return d;
        }
    }
}
