/*
 * Extends the full convection callout with emissivity and far-field temperature. The base scheme
 * receives only the first two of the four current values. GetExistingBcInfo fills all four from an
 * existing condition or from defaults. AddDimension creates the four-field dimension, and SetValue
 * applies one field edit and raises ValueChanged with the old and new four-value arrays.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    class SpecialResultsFullConvectionRadiationDimensioningScheme : SpecialResultsFullConvectionDimensioningScheme
    {
        protected double emissivity;
        protected double farfieldTemp;
        /// <summary>
        /// Film coefficient, ambient temperature, emissivity and far-field temperature, in that
        /// order; null means use defaults.
        /// </summary>
        private Tuple<double, double, double, double> currentValue;

        public SpecialResultsFullConvectionRadiationDimensioningScheme(RootUIObject rootObject, Point3D? startPoint, Tuple<double, double, double, double> currentValue) : base(rootObject, startPoint, currentValue != null ? new Tuple<double, double>(currentValue.Item1, currentValue.Item2) : null)
        {
            this.currentValue = currentValue;
            this.dimensionSchemeType = BoundaryConditionType.FullConvectionRadiation;
        }

        public double Emissivity
        {
            get { return this.emissivity; }
        }

        public double FarfieldTemperature
        {
            get { return this.farfieldTemp; }
        }

        /// <summary>
        /// A full convection-radiation condition supplies all four values; otherwise defaults are 0
        /// film coefficient, 20 ambient, 0 emissivity and 20 far field.
        /// </summary>
        protected override void GetExistingBcInfo(INominalBoundaryCondition bc, ISpecialResultsSolution currentSolution, IPart currentPart)
        {
            if (bc is IFullConvectionRadiationCondition fccBc)
            {
                filmCoeficient = fccBc.Value;
                ambientTemp = fccBc.FullConvectionTemperature;
                emissivity = fccBc.Emissivity;
                farfieldTemp = fccBc.FarfieldTemperature;
                return;
            }
            filmCoeficient = currentValue != null ? currentValue.Item1 : 0;
            ambientTemp = currentValue != null ? currentValue.Item2 : 20;
            emissivity = currentValue != null ? currentValue.Item3 : 0;
            farfieldTemp = currentValue != null ? currentValue.Item4 : 20;
        }

        protected override void AddDimension()
        {
            // startPoint must have a value here; the dimension is anchored and targeted at it.
            var dim = SpecialResultsFullConvectionRadiationDimension.Create(this, rootObject, new ShortestDistanceUIDimensionGeometry(startPoint.Value));
            dim.IsInformational = false;
            dim.TargetPoint = startPoint.Value;
            dim.DrawRuler = false;
            AddDimension(dim);
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (!(sender is SpecialResultsFullConvectionRadiationDimension))
                return;

            // The old values are captured before the edit so the event can report both sets.
            double filmCoef = filmCoeficient;
            double ambTemp = ambientTemp;
            double emiss = emissivity;
            double farTemp = farfieldTemp;
            // Field index 0 to 3 maps to the four values in tuple order; other indices change
            // nothing.
            if (e.FieldIndex == 0 && filmCoeficient != e.NewValue)
            {
                filmCoeficient = e.NewValue;
            } else if (e.FieldIndex == 1 && ambientTemp != e.NewValue)
            {
                ambientTemp = e.NewValue;
            } else if (e.FieldIndex == 2 && emissivity != e.NewValue)
            {
                emissivity = e.NewValue;
            } else if (e.FieldIndex == 3 && farfieldTemp != e.NewValue)
            {
                farfieldTemp = e.NewValue;
            }
            this.EditResult = e.Result;
            // Only Updated and Finished results reach listeners; other results record EditResult
            // and stop.
            if (e.Result != SnapEditFormResult.Updated && e.Result !=
                SnapEditFormResult.Finished)
                return;
            // No event is raised when the edit left all four values as they were.
            if (filmCoeficient == filmCoef && ambientTemp == ambTemp && emissivity == emiss && farfieldTemp == farTemp) return;
            var evt = new ValueChangedEventArgs<double[]>(
                new[] {filmCoef, ambTemp, emiss, farTemp},
                new[] {filmCoeficient, ambientTemp, emissivity, farfieldTemp});
            valueChangedIndex = e.FieldIndex;
            this.ValueChanged?.Invoke(this, evt);
        }
    }
}
