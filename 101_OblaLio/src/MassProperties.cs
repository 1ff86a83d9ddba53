namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    /// <summary>
    /// Mass properties for a face or a body.
    /// </summary>
    /// <remarks>
    /// Mass properties for a face or a body.  These are computed
    /// relative to the body's natural frame.  To compute these
    /// attributes in other frames, multiply this item with a 
    /// transform: <example><c>matrix * massProperties</c></example>.
    /// </remarks>
    public partial struct MassProperties
    {
        /// <summary>
        /// The mass properties for a body or face.
        /// </summary>
        /// <remarks>
        /// Masses are computed by multiplying a density by the calculated
        /// amount of a body or face.
        /// </remarks>
        public partial class Properties
        {
            private IList<Direction> axes; //principal axes for inertia tensor, if it was calculated.
            private IList<double> moments; //moments of inertia of the body
            private double amount;
            private Point3D center = Point3D.Origin;
            /// <summary>
            /// −1 is the value for face and array results. Addition keeps the larger of the two
            /// accuracies, so any larger value from the other operand wins.
            /// </summary>
            private double relAccy = -1;

            /// <summary>
            /// Create an instance of the <see cref="Properties"/> class.
            /// </summary>
            public Properties()
            {
            }

            private Properties(IList<Direction> axes, IList<double> moments, double amount, Point3D center, double relAccy)
            {
                this.axes = axes;
                this.moments = moments;
                this.amount = amount;
                this.center = center;
                this.relAccy = relAccy;
            }

            /// <summary>
            /// returns the mass properties for the given region.
            /// </summary>
            /// <param name="face">a face to get the mass properties of</param>
            /// <param name="calculateMoments">whether inertia should be calculated</param>
            /// <returns></returns>
            public static MassProperties.Properties TryCreate(IFace face, bool calculateMoments)
            {
                MassProperties.Properties massProperties = new Properties();

                if (calculateMoments)
                {
                    // The return value is the centre of mass. The principal moments and axes come
                    // back through the out parameter.
                    var moments = face.GetCenterOfMass(out var principalMoments);
                    massProperties.center = moments;
                    massProperties.SetMoments(principalMoments);
                }
                else
                {
                    massProperties.center = face.GetCenterOfMass();
                }

                // A face's amount is its area. relAccy stays −1 because faces report no accuracy.
                massProperties.amount = face.Area;
                massProperties.relAccy = -1;
                return massProperties;
            }

            /// <summary>
            /// returns the volume and center of mass of the given body.
            /// </summary>
            /// <param name="body">The body to get mass properties of</param>
            /// <param name="calculateMoments">If true, populate the inertia properties</param>
            /// <returns>Mass properties of the given body</returns>
            public static MassProperties.Properties TryCreate(IBody body, bool calculateMoments)
            {
                MassProperties.Properties massProperties = new Properties();
                try
                {
                    // Returns null when the native query reports failure, so callers can tell a
                    // failure apart from a thrown error.
                    if (!((IBodyInternal)body).TryGetMassProperties(out var amount, out var center, calculateMoments, out var moments,
                        out var radAccy))
                    {
                        return null;
                    }

                    // Fields are set only after the native call returns. If that call throws, the
                    // result keeps amount 0, centre at origin and relAccy −1, and the zero amount
                    // makes addition treat it as empty.
                    massProperties.amount = amount;
                    massProperties.center = center;
                    massProperties.relAccy = radAccy;
                    if (calculateMoments)
                    {
                        massProperties.SetMoments(moments);
                    }
                }
                catch (System.Runtime.InteropServices.SEHException)
                {
                    // The native call failed; return whatever
                    // was gathered so far.
                }

                return massProperties;
            }

            /// <summary>
            /// returns the Mass Properties passed in
            /// </summary>
            /// <param name="mp">set of Mass Properties</param>
            /// <param name="meshMasterTransform">Transform to get into units on the Assembly Tree</param>
            /// <param name="calculateMoments">if true, populate the inertia properties of the body</param>
            /// <returns>The mass properties</returns>
            public static MassProperties.Properties TryCreate(double[] mp, Matrix meshMasterTransform, bool calculateMoments)
            {
                MassProperties.Properties massProperties = new Properties();
                // The array holds volume at [0], centroid at [2..4], and three moment and axis
                // triples at [5..16]. Moments have units of amount times length squared, so they
                // scale by Scale⁵ while volume scales by Scale³. For example, Scale 2 multiplies
                // the volume by 8 and the moments by 32.
                IList<Pair<double, Direction>> principalMoments = new List<Pair<double, Direction>>
                {
                    new Pair<double, Direction>(mp[5] * Math.Pow(meshMasterTransform.Scale, 5),
                        new Direction(mp[6], mp[7], mp[8])),
                    new Pair<double, Direction>(mp[9] * Math.Pow(meshMasterTransform.Scale, 5),
                        new Direction(mp[10], mp[11], mp[12])),
                    new Pair<double, Direction>(mp[13] * Math.Pow(meshMasterTransform.Scale, 5),
                        new Direction(mp[14], mp[15], mp[16]))
                };
                var volume = mp[0] * Math.Pow(meshMasterTransform.Scale, 3);
                Point3D centroid = new Point3D(mp[2], mp[3], mp[4]);

                massProperties.relAccy = -1;
                massProperties.amount = volume;
                massProperties.center = centroid;
                if (calculateMoments)
                {
                    massProperties.SetMoments(principalMoments);
                }

                return massProperties;
            }

            /// <summary>
            /// Gets the frame of the center and principal axes of inertia
            /// </summary>
            public IFrame Frame
            {
                // axes is null unless moments were calculated, so this getter throws then. The
                // third axis follows from the first two.
                get => new Frame(center, axes[0], axes[1]);
            }

            /// <summary>
            /// Gets the center of mass.
            /// </summary>
            public Point3D Center => center;

            /// <summary>
            /// Gets the total amount (volume of area) of the body.
            /// </summary>
            public double Amount => amount;

            /// <summary>
            /// Gets the relative accuracy of the volume calculation.
            /// </summary>
            public double RelAccy => relAccy;

            /// <summary>
            /// Gets the principal axes of inertia.
            /// </summary>
            public IList<Direction> Axes => axes;

            /// <summary>
            /// Gets the principal moments of inertia.
            /// </summary>
            public IList<double> Moments => moments;

            /// <summary>
            /// Multiply a <see cref="Properties"/> by a density (scalar).
            /// </summary>
            /// <param name="density">a density to apply to the mass properties</param>
            /// <param name="inertia">a set of mass properties</param>
            /// <returns></returns>
            public static Properties operator *(double density, Properties inertia)
            {
                // Density scales the amount and every moment linearly, so a negative factor, as
                // used for holes, makes both negative. Axes and centre pass through unchanged, and
                // the axes list is the same instance as the input's.
                IList<double> principalMoments = null;
                if (inertia.moments != null)
                {
                    principalMoments = new List<double>(3);
                    foreach (var moment in inertia.moments)
                    {
                        principalMoments.Add(density * moment);
                    }
                }

                var volume = density * inertia.amount;
                return new Properties(inertia.axes, principalMoments, volume, inertia.center, inertia.relAccy);
            }

            /// <summary>
            /// Multiply (transform) an inertia.
            /// </summary>
            /// <param name="matrix">a matrix to transform by</param>
            /// <param name="inertia">a set of mass properties</param>
            /// <returns></returns>
            public static Properties operator *(Matrix matrix, Properties inertia)
            {
                // Only the centre and the axes are mapped through the matrix. Amount and moments
                // are carried over unchanged, and the moments list is shared with the input.
                IList<Direction> principalAxes = null;
                if (inertia.axes != null)
                {
                    principalAxes = new List<Direction>(3);
                    foreach (var axis in inertia.axes)
                    {
                        principalAxes.Add(matrix * axis);
                    }
                }

                return new Properties(principalAxes, inertia.moments, inertia.amount, matrix * inertia.center,
                    inertia.relAccy);
            }

            /// <summary>
            /// Add together 2 inertias.
            /// </summary>
            /// <param name="i1">set of mass properties</param>
            /// <param name="i2">set of mass properties</param>
            /// <returns></returns>
            public static Properties operator +(Properties i1, Properties i2)
            {
                // An operand with zero amount is returned as the same instance, so its centre
                // never pulls the mean toward it.
                if (Accuracy.EqualDoubles(i1.amount, 0)) return i2;
                if (Accuracy.EqualDoubles(i2.amount, 0)) return i1;

                var volume = i1.amount + i2.amount;

                Vector center1 = (i1.center - Point3D.Origin);
                Vector center2 = (i2.center - Point3D.Origin);
                // The midpoint is used as a fallback when the amounts nearly cancel, as with a
                // hole the size of its body, so the weighted mean never divides by about zero. For
                // example, amount 2 at (0,0,0) plus amount 6 at (4,0,0) gives a mean of (3,0,0).
                Vector mean = (center1 + center2) / 2;
                // Sums within DoubleAccuracy of zero keep the midpoint.
                if (!(volume < Accuracy.DoubleAccuracy && volume > -Accuracy.DoubleAccuracy))
                {
                    mean = (center1 * i1.amount + center2 * i2.amount) / volume;
                }

                //find the principal axes and moments of inertia of the combination
                IList<Direction> principalAxes = null;
                IList<double> principalMoments = null;
                // Inertia is combined only when both sides carry it. Otherwise the sum keeps only
                // amount, centre and accuracy.
                if (i1.Axes != null && i2.Axes != null && i1.Moments != null && i2.Moments != null)
                {
                    // Each operand's tensor is moved from its own centre to the combined centre
                    // before the sum. Tensors taken about different points cannot be added
                    // directly.
                    var t1 = i1.Translate(Point3D.Origin - i1.center + mean);
                    var t2 = i2.Translate(Point3D.Origin - i2.center + mean);

                    // If the decomposition returns null, the result has no axes or moments even
                    // though both operands had them.
                    var eigenvectors = EigenvectorsJacobi.EigenDecomposition3D(t1 + t2);
                    if (eigenvectors != null)
                    {
                        principalAxes = new List<Direction>(3);
                        principalMoments = new List<double>(3);
                        foreach (var moment in eigenvectors)
                        {
                            principalMoments.Add(moment.First);
                            principalAxes.Add(moment.Second);
                        }
                    }
                }

                // The relative accuracy is given by the maximum value of: the characteristic dimension
                // divided by the size of the body, or the relative accuracy of each computation.  Since
                // this is an add, the characteristic dimension doesn't change.
                double accuracy = (i1.relAccy > i2.relAccy) ? i1.relAccy : i2.relAccy;
                return new Properties(principalAxes, principalMoments, volume, Point3D.Origin + mean,
                    accuracy);
            }

            /// <summary>
            /// Return the inertia tensor of the body in the current geometry, in the
            /// provided frame.
            /// </summary>
            /// <param name="frame">The reference frame for the inertia</param>
            /// <returns>An array containing the inertia tensor.</returns>
            public double[,] GetInertiaTensor(IFrame frame)
            {
                var iTensor = new double[3, 3];

                //if the frame has the same origin, and one matched axis for the
                //principal frame, we do not have to do any transform and can just return the moments
                if (frame.Origin == center)
                {
                    //if they are parallel, the matrix takes the value of moments, or 0 elsewhere.
                    var xAxis = frame.DirX;
                    if (xAxis.IsParallelTo(axes[0]))
                    {
                        var yAxis = frame.DirY;
                        if (yAxis.IsParallelTo(axes[1]))
                        {
                            for (var i = 0; i < 3; i++)
                            {
                                for (var j = 0; j < 3; j++)
                                {
                                    iTensor[i, j] = (i == j) ? moments[i] : 0;
                                }
                            }

                            return iTensor;
                        }
                    }
                }

                //The inertia tensor is the first derivative of the mass properties
                //we create a single moment to represent the actual mass, with
                //an additional moment representing the off-center translation of the area or
                //volume.  The capabilities of the mass properties apis are limited, so this works
                //a little oddly.
                var volumeInertia = new Properties{amount = amount, center = center};
                volumeInertia.SetMoments(ShiftedOriginMoments(center - frame.Origin));

                iTensor[0, 0] = volumeInertia.MomentAboutAxis(frame.DirX);
                iTensor[1, 1] = volumeInertia.MomentAboutAxis(frame.DirY);
                iTensor[2, 2] = volumeInertia.MomentAboutAxis(frame.DirZ);
                // Off-diagonal entries are the raw projections d1ᵀ·I·d2, with no sign change
                // applied.
                iTensor[1, 0] = iTensor[0, 1] = volumeInertia.MomentProduct(frame.DirX, frame.DirY);
                iTensor[2, 0] = iTensor[0, 2] = volumeInertia.MomentProduct(frame.DirX, frame.DirZ);
                iTensor[2, 1] = iTensor[1, 2] = volumeInertia.MomentProduct(frame.DirY, frame.DirZ);

                return iTensor;
            }

            /// <summary>
            ///  Calculate the principleAxes an moments about a given frame
            /// </summary>
            public IList<Pair<double, Direction>> ShiftedOriginMoments(Vector translation)
            {
                return EigenvectorsJacobi.EigenDecomposition3D(Translate(translation));
            }

            /// <summary>
            /// Return a single moment about the given direction, calculated at the origin
            /// </summary>
            /// <param name="direction">The direction to inspect</param>
            /// <param name="translation">The origin of the computation</param>
            /// <returns></returns>
            public double ShiftedOriginMoment(Direction direction, Vector translation)
            {
                return Moment(Translate(translation), direction, direction);
            }

            /// <summary>
            /// Get the moment about a given axis.
            /// </summary>
            /// <param name="axis">The axis to inspect</param>
            /// <returns>The moment of the body about the given axis</returns>
            public double MomentAboutAxis(ILine axis)
            {
                var direction = axis.Direction;

                if (axis.ContainsPoint(center))
                {
                    for (int i = 0; i < 3; i++)
                    {
                        // Uses exact equality, so an axis pointing the opposite way is not matched
                        // here. It falls through to the projection below, which gives the same
                        // moment.
                        if (direction == axes[i])
                        {
                            return moments[i];
                        }
                    }

                    return MomentAboutAxis(direction);
                }

                // Shifts from the centre to a point on the line. The result is amount * (|d|² −
                // (d·n)²) plus the centre moment, so any point on the line gives the same value.
                // For example, amount 2, d = (3,0,0) and an axis along Z add 18.
                return ShiftedOriginMoment(direction, center - axis.Origin);
            }

            /// <summary>
            /// The moment about a given axis, assuming the body's center is on this object
            /// for units.
            /// </summary>
            /// <param name="direction">The axis to inspect</param>
            /// <returns>The moment of the body about the given axis</returns>
            public double MomentAboutAxis(Direction direction)
            {
                NMatrix m = ToNMatrix();
                return Moment(m, direction, direction);
            }

            /// <summary>
            /// Get the second moment about a pair of axes
            /// </summary>
            /// <param name="direction1">The 1st axis to inspect</param>
            /// <param name="direction2">The 2nd axis to inspect</param>
            /// <returns>The moment of the body about the given axes</returns>
            public double MomentProduct(Direction direction1, Direction direction2)
            {
                NMatrix m = ToNMatrix();
                return Moment(m, direction1, direction2);
            }

            /// <summary>
            /// static version of the moment calculation, used in the computations for the
            /// moments and axes of this object.
            /// </summary>
            /// <param name="nmatrix">The 3-d matrix of moments to use in this calculation</param>
            /// <param name="direction1">the 1st axis to project about.</param>
            /// <param name="direction2">the 2nd axis to project about.</param>
            /// <returns></returns>
            private static double Moment(NMatrix nmatrix, Direction direction1, Direction direction2)
            {
                // Computes d1ᵀ·M·d2. With d1 = d2 this is the moment about that direction, and
                // with two different directions it is the product term. Both directions are used
                // as given, so non-unit directions scale the result.
                double moment = 0;
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        moment += nmatrix[i, j] * direction1[i] * direction2[j];
                    }
                }

                return moment;
            }

            /// <summary>
            /// Sets the moments and axes of this object to the 3 pairs of moments and axes.
            /// </summary>
            /// <param name="momentsAndAxes">a list of 3 pairs of moments and directions to use for the moments and axes of this object.</param>
            private void SetMoments(IEnumerable<Pair<double, Direction>> momentsAndAxes)
            {
                // A null input clears both lists together, so axes and moments are always both
                // null or both set. Entry i of axes pairs with entry i of moments.
                if (momentsAndAxes != null)
                {
                    axes = new List<Direction>(3);
                    moments = new List<double>(3);
                    foreach (var moment in momentsAndAxes)
                    {
                        axes.Add(moment.Second);
                        moments.Add(moment.First);
                    }
                }
                else
                {
                    axes = null;
                    moments = null;
                }
            }

            /// <summary>
            /// Creates an nmatrix with the value of the moment about each of the axes pairs
            /// </summary>
            /// <returns>an NMatrix of the moment about each of the axes</returns>
            private NMatrix ToNMatrix()
            {
                // Each row of matrix is one principal axis, so Aᵀ·diag(moments)·A rebuilds the
                // full tensor in the body's frame. With axes along global X, Y, Z this gives a
                // diagonal matrix of the moments. axes and moments must hold exactly three entries
                // in matching order, or the row index runs out of range.
                var matrix = new double[3, 3];
                var moment = new double[3, 3];

                int i = 0;
                foreach (var direction in axes)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        matrix[i, j] = direction[j];
                        if (i == j)
                        {
                            moment[i, j] = moments[i];
                        }
                    }

                    i++;
                }

                var a = new NMatrix(matrix);
                var at = new NMatrix(matrix).Transpose;
                var x = new NMatrix(moment);

                return at * x * a;
            }

            /// <summary>
            /// Computes the second moments about each pair of axes
            /// </summary>
            /// <param name="translation">a vector indicating the translation</param>
            /// <returns>an NMatrix of the moment about each of the axes pairs given a translation from the body center</returns>
            /// <remarks>
            /// The computation done here is done using the moment transformation eq:
            ///  Ip = I + M(d.d*I - d(x)d)
            /// Ip = the new moment
            /// I is the original moment
            /// M is the total mass
            /// d is the translation, represented as a columnar 3-matrix.
            /// </remarks>
            private NMatrix Translate(Vector translation)
            {
                // Applies the parallel-axis shift by adding amount * (|d|² I − d dᵀ) to the tensor
                // at the centre. This is valid only because ToNMatrix gives the tensor about the
                // centre of mass. For example, amount 2 and d = (1,0,0) add 0 to xx and 2 each to
                // yy and zz. A negative amount, as for a hole, subtracts instead.
                var matrix = (double[,])ToNMatrix();

                // this computation is the mass-based moment eq -
                // it computes first the dyad with the translation,
                // then adds a translated identity multipled by the translation
                // dotted with itself.
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        //subtract the dyad part
                        matrix[i, j] -= amount * translation[i] * translation[j];
                        if (i == j)
                        {
                            //add the dot-product part
                            matrix[i, j] += amount * translation.MagnitudeSquared;
                        }
                    }
                }

                return new NMatrix(matrix);
            }
        }

        /// <summary>
        /// This stays null until a density has been applied.
        /// </summary>
        private readonly Properties massProperties;
        private readonly Properties volumeOrAreaProperties;

        /// <summary>
        /// Gets the mass of a body or face.
        /// </summary>
        public Properties Mass => massProperties;

        /// <summary>
        /// Gets the volume.
        /// </summary>
        public Properties VolumeOrAreaProperties => volumeOrAreaProperties;

        /// <summary>
        /// Calculated the mass properties and zeroth moments of direction for the given body, with an
        /// optional reversal of density.
        /// </summary>
        /// <param name="body">The body from which to determine the mass properties</param>
        /// <param name="calcuateMoments">Whether to calculate the mass properties of the body</param>
        /// <param name="density">The density of the material.</param>
        /// <param name="isHole">if true, the body is considered to be a hole, so the moments are multiplied by a negative object.</param>
        /// <returns>The mass properties of the body</returns>
        public static MassProperties? TryCreate(IBody body, bool calcuateMoments, double? density, bool isHole)
        {
            var massProperties = TryCreate(body, calcuateMoments);
            if (!massProperties.HasValue) return null;

            Properties mass = massProperties.Value.massProperties;
            Properties volume = massProperties.Value.volumeOrAreaProperties;

            //If the body is a hole, we need to invert the sense of the mass volume.
            if (isHole)
            {
                // Multiplying by −1 goes through the density operator, so amount and moments
                // become negative while centre and axes stay. This happens before density is
                // applied, so a hole's mass also comes out negative.
                volume = -1 * volume;
                if (mass != null) mass = -1 * mass;
            }

            //compute the mass by multiplying the density.
            if (density != null)
            {
                // When a density is given, the mass is rebuilt from the possibly negated volume,
                // replacing any mass set above.
                mass = density.Value * volume;
            }

            return new MassProperties(volume, mass);
        }

        /// <summary>
        /// Calculated the mass properties and zeroth moments of direction for the given body, with an
        /// optional reversal of density.
        /// </summary>
        /// <param name="body">The body from which to determine the mass properties</param>
        /// <param name="calcuateMoments">Whether to calculate the mass properties of the body</param>
        /// <param name="density">The density of the material.</param>
        /// <returns>The mass properties of the body</returns>
        public static MassProperties? TryCreate(IBody body, bool calcuateMoments, double? density)
        {
            return TryCreate(body, calcuateMoments, density, false);
        }

        /// <summary>
        /// Calculated the mass properties and zeroth moments of direction for the given body, with an
        /// optional reversal of density.
        /// </summary>
        /// <param name="body">The body from which to determine the mass properties</param>
        /// <param name="calcuateMoments">Whether to calculate the mass properties of the body</param>
        /// <returns>The mass properties of the body</returns>
        public static MassProperties? TryCreate(IBody body, bool calcuateMoments)
        {
            // A body yields only the volume side, and the mass part is null until a density is
            // applied.
            return Properties.TryCreate(body, calcuateMoments) is { } mp
                //all but the volume is undetermined for a body.
                ? new MassProperties(mp, null)
                : (MassProperties?)null;
        }

        /// <summary>
        /// Calculated the mass properties and moments in a matrix fashion for the given double[],
        /// with an optional reversal of density.
        /// </summary>
        /// <param name="mp">The mass properties to create</param>
        /// <param name="meshMasterTransform">The transform from local array to assembly tree</param>
        /// <param name="density">The density of the material.</param>
        /// <returns>The mass properties of the body</returns>
        public static MassProperties? TryCreate(double[] mp, Matrix meshMasterTransform, double? density)
        {
            // Moments are always requested for the array form, since the array carries them.
            var inertia = Properties.TryCreate(mp, meshMasterTransform, true);
            if (inertia == null) return null;

            Properties mass = null;

            //compute the mass by multiplying the density.
            if (density != null)
            {
                // Without a density the mass stays null, and addition then drops mass from the
                // sum.
                mass = density.Value * inertia;
            }

            return new MassProperties(inertia, mass);
        }

        /// <summary>
        /// Convenience function to retrieve just the volume or area and the center of mass for a body.
        /// </summary>
        /// <param name="body">The body to retrieve the values from</param>
        /// <param name="volumeOrArea">returns the volume or area</param>
        /// <param name="centerOfMass">returns the center of mass of the body</param>
        /// <returns>returns false for a failure</returns>
        public static bool TryGetVolumeOrAreaAndCenterOfMass(IBody body, out double volumeOrArea, out Point3D centerOfMass)
        {
            // Moments are not requested, so only the amount and centre are filled.
            return ((IBodyInternal)body).TryGetMassProperties(out volumeOrArea, out centerOfMass, false, out _, out _);
        }

        /// <summary>
        /// Creates an instance of the <see cref="MassProperties"/> class.
        /// </summary>
        /// <param name="body">The body to analyze</param>
        public MassProperties(IBody body) : this(body, false)
        {
        }

        /// <summary>
        /// Creates an instance of the <see cref="MassProperties"/> class.
        /// </summary>
        /// <param name="body">The body to analyze</param>
        /// <param name="density">the density of the body to create</param>
        public MassProperties(IBody body, double density) : this(body, false)
        {
            // Moments are not requested here, so this mass has an amount and a centre but no axes
            // or moments.
            this.massProperties = volumeOrAreaProperties == null ? null : density * volumeOrAreaProperties;
        }

        /// <summary>
        /// Creates an instance of the <see cref="MassProperties"/> class.
        /// </summary>
        /// <param name="body">The body to analyze</param>
        /// <param name="calculateMoments">if true, computes the moments of the body</param>
        /// <param name="density">the density of the body to create</param>
        public MassProperties(IBody body, bool calculateMoments, double density) : this(body, calculateMoments)
        {
            this.massProperties = volumeOrAreaProperties == null ? null : density * volumeOrAreaProperties;
        }

        /// <summary>
        /// Creates an instance of the <see cref="MassProperties"/> class.
        /// </summary>
        /// <param name="body">The body to analyze</param>
        /// <param name="calculateMoments">if true, computes the moments of the body</param>
        public MassProperties(IBody body, bool calculateMoments)
        {
            // This stays null when the native query reports failure.
            this.volumeOrAreaProperties = Properties.TryCreate(body, calculateMoments);
            this.massProperties = null;
        }

        /// <summary>
        /// Creates an instance of the <see cref="MassProperties"/> class.
        /// </summary>
        /// <param name="face">The face to analyze</param>
        public MassProperties(IFace face)
        {
            // Faces always get moments computed.
            this.volumeOrAreaProperties = Properties.TryCreate(face, true);
            this.massProperties = null;
        }

        /// <summary>
        /// Add mass properties.
        /// </summary>
        /// <param name="left">if null, the right is returned</param>
        /// <param name="right">if empty, the left is returned</param>
        /// <returns>the sum of the mass properties</returns>
        public static MassProperties operator +(MassProperties left, MassProperties right)
        {
            // A null or zero-amount operand counts as empty, and the other side is returned
            // unchanged together with its mass.
            if (left.volumeOrAreaProperties == null || Accuracy.EqualDoubles(left.volumeOrAreaProperties.Amount, 0))
                return right;
            if (right.volumeOrAreaProperties == null || Accuracy.EqualDoubles(right.volumeOrAreaProperties.Amount, 0))
                return left;

            Properties mass = null;
            // Mass is summed only when both sides have it. Otherwise the sum has a volume but a
            // null mass.
            if (left.massProperties != null && right.massProperties != null)
            {
                mass = left.massProperties + right.massProperties;
            }

            return new MassProperties(left.volumeOrAreaProperties + right.volumeOrAreaProperties, mass);
        }

        /// <summary>
        /// Transforms <see cref="MassProperties"/>.
        /// </summary>
        /// <param name="matrix">The matrix to transform by</param>
        /// <param name="right">The initial mass properties</param>
        /// <returns>a new, transformed set of mass properties</returns>
        public static MassProperties operator *(Matrix matrix, MassProperties right)
        {
            Properties mass = null;
            if (right.massProperties != null)
            {
                mass = matrix * right.massProperties;
            }

            return new MassProperties(matrix * right.volumeOrAreaProperties, mass);
        }

        // private so we don't have to document it.
        private MassProperties(Properties volumeOrAreaProperties, Properties massProperties)
        {
            this.massProperties = massProperties;
            this.volumeOrAreaProperties = volumeOrAreaProperties;
        }
    }
}
