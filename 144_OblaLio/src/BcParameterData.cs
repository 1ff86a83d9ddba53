/*
 * Builds editable design-parameter wrappers around boundary conditions, reads each condition's
 * current value in user units and writes stepped values back into the condition. The factory
 * inspects a condition and picks the most specific wrapper. Each wrapper maps its selected value
 * id to a boundary-condition property, which drives the unit text, the value info and the start
 * value. The wrappers form two chains: scalar, then full convection, then convection-radiation;
 * and vector, then rotational velocity or swirl inlet. In each chain an override handles its own
 * ids and passes the rest to its base. Validators give text checks that return null when the text
 * is accepted and a message when it is not.
 */
using System;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using System.Diagnostics;
using OblaLio.Properties;

namespace OblaLio
{
    internal class BcParameterDataFactory
    {
        /// <summary>
        /// Resolves the wrapper from a stored design parameter's Reference, and returns null when
        /// the reference is not a boundary condition or is a no-value condition. Checks run from
        /// most specific to least specific. Rotational velocity and swirl inlet come before
        /// IsVectorBC so they are not wrapped as plain vectors. Convection-radiation comes before
        /// full convection so a condition matching both gets the radiation wrapper. The vector and
        /// full-convection wrappers read editParameter.ValueId.Value, which throws if the nullable
        /// has no value.
        /// </summary>
        public static IBcParameterData Create(ISrDesignParameter editParameter)
        {
            while (true)
            {
                var bc = editParameter.Reference as INominalBoundaryCondition;
                if (bc == null) return null;
                if (bc.IsNoValueBC) return null;

                if (bc is IRotationalVelocityCondition) return new RotationalVelocityParameterData(editParameter);
                if (bc is ISwirlInletCondition) return new SwirlInletParameterData(editParameter);
                if (bc is IFullConvectionRadiationCondition) return new FullConvectionRadiationBcParameterData(editParameter);
                if (bc is IFullConvectionCondition) return new FullConvectionBcParameterData(editParameter);
                if (bc.IsVectorBC) return new VectorBcParameterData(editParameter);

                return new ScalarBcParameterData(editParameter);
            }
        }

        /// <summary>
        /// Uses the same selection order as the overload above, but starts from the condition
        /// itself. valueId picks the component to edit; when it is null, each wrapper falls back to
        /// the first entry of its ValidValueIds. The scalar wrapper edits a single value, so
        /// valueId is not passed to it. bc is dereferenced at once, so it must not be null.
        /// </summary>
        public static IBcParameterData Create(INominalBoundaryCondition bc, SrDesignParameterValueId? valueId)
        {
            while (true)
            {
                if (bc.IsNoValueBC) return null;
                var rotationalVelocity = bc as IRotationalVelocityCondition;
                if (rotationalVelocity != null) return new RotationalVelocityParameterData(rotationalVelocity, valueId);
                var swirlInlet = bc as ISwirlInletCondition;
                if (swirlInlet != null) return new SwirlInletParameterData(swirlInlet, valueId);
                var fullConvectionRadiation = bc as IFullConvectionRadiationCondition;
                if (fullConvectionRadiation != null) return new FullConvectionRadiationBcParameterData(fullConvectionRadiation, valueId);
                var fullConvection = bc as IFullConvectionCondition;
                if (fullConvection != null) return new FullConvectionBcParameterData(fullConvection, valueId);
                if (bc.IsVectorBC) return new VectorBcParameterData(bc, valueId);

                return new ScalarBcParameterData(bc);
            }
        }
    }

    /// <summary>
    /// Extends the vector wrapper with the three coordinates of the rotation origin; ids that do
    /// not name an origin coordinate fall through to the vector magnitude and X/Y/Z handling.
    /// </summary>
    internal class RotationalVelocityParameterData : VectorBcParameterData, IRotationalVelocityParameterData
    {
        /// <summary>
        /// Holds only the extra ids; ValidValueIds appends them after the four vector ids.
        /// </summary>
        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            SrDesignParameterValueId.RotationalVelocityOriginX,
            SrDesignParameterValueId.RotationalVelocityOriginY,
            SrDesignParameterValueId.RotationalVelocityOriginZ
                    };

        internal RotationalVelocityParameterData(ISrDesignParameter editParameter)
            : base(editParameter) { }

        internal RotationalVelocityParameterData(IRotationalVelocityCondition rotationalVel, SrDesignParameterValueId? valueId)
            : base(rotationalVel, valueId) { }

        /// <summary>
        /// Builds a new seven-entry array on each read: indexes 0 to 3 are the vector ids and 4 to
        /// 6 are origin X, Y and Z. The vector constructor picks ValidValueIds[0] when no id is
        /// given, so the default here is VectorBcMagnitude, not an origin id.
        /// </summary>
        public override SrDesignParameterValueId[] ValidValueIds
        {
            get { return AddToValidIds(validIds); }
        }

        IRotationalVelocityCondition RotVel { get { return this.Evaluation as IRotationalVelocityCondition; } }

        /// <summary>
        /// Origin coordinates are converted with the Location property so they are shown in length
        /// units; other ids use the vector reading.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.RotationalVelocityOriginX:
                    return SrDesignParameterHelper.ConvertToUserValue(RotVel.Origin.X, Bc.Type, BcProperty.Location);
                case SrDesignParameterValueId.RotationalVelocityOriginY:
                    return SrDesignParameterHelper.ConvertToUserValue(RotVel.Origin.Y, Bc.Type, BcProperty.Location);
                case SrDesignParameterValueId.RotationalVelocityOriginZ:
                    return SrDesignParameterHelper.ConvertToUserValue(RotVel.Origin.Z, Bc.Type, BcProperty.Location);
                default:
                    return base.GetInitialStartValue();
            }
        }

        /// <summary>
        /// Returns Location for the origin ids so GetValueInfo and GetUnitStr report length units
        /// for them.
        /// </summary>
        protected override BcProperty GetBcProperty()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.RotationalVelocityOriginX:
                case SrDesignParameterValueId.RotationalVelocityOriginY:
                case SrDesignParameterValueId.RotationalVelocityOriginZ:
                    return BcProperty.Location;
                default:
                    return base.GetBcProperty();
            }
        }

        /// <summary>
        /// Reads the whole current origin first and rebuilds it with only the selected coordinate
        /// replaced. For example, origin (1, 2, 3) with OriginY and a step value of 7 becomes (1,
        /// 7, 3). Values[step] is passed to SetOrigin directly.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var newValue = this.SrDesignParameterToEdit.Values[step];
            double x = RotVel.Origin.X;
            double y = RotVel.Origin.Y;
            double z = RotVel.Origin.Z;
            switch (ValueId)
            {
                case SrDesignParameterValueId.RotationalVelocityOriginX:
                    RotVel.SetOrigin(new Point3D(newValue, y, z));
                    return true;
                case SrDesignParameterValueId.RotationalVelocityOriginY:
                    RotVel.SetOrigin(new Point3D(x, newValue, z));
                    return true;
                case SrDesignParameterValueId.RotationalVelocityOriginZ:
                    RotVel.SetOrigin(new Point3D(x, y, newValue));
                    return true;
                default:
                    return base.DoSetEvalValue(step, window, context);
            }
        }
    }

    /// <summary>
    /// Adds one scalar velocity id to the vector wrapper. ValidValueIds becomes the four vector ids
    /// followed by SwirlInletVelocity, so the default id is still VectorBcMagnitude.
    /// </summary>
    internal class SwirlInletParameterData : VectorBcParameterData, ISwirlInletParameterData
    {
        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            SrDesignParameterValueId.SwirlInletVelocity
                    };

        internal SwirlInletParameterData(ISrDesignParameter editParameter)
            : base(editParameter) { }

        internal SwirlInletParameterData(ISwirlInletCondition swirlInlet, SrDesignParameterValueId? valueId)
            : base(swirlInlet, valueId) { }

        public override SrDesignParameterValueId[] ValidValueIds
        {
            get { return AddToValidIds(validIds); }
        }

        ISwirlInletCondition SwirlInlet { get { return this.Evaluation as ISwirlInletCondition; } }

        /// <summary>
        /// Swirl velocity is converted with the Velocity property; every other id is read from the
        /// vector value by the base.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.SwirlInletVelocity:
                    return SrDesignParameterHelper.ConvertToUserValue(SwirlInlet.Velocity, Bc.Type, BcProperty.Velocity);
                default:
                    return base.GetInitialStartValue();
            }
        }

        /// <summary>
        /// Velocity here also makes GetValueInfo and GetUnitStr pick velocity units for the swirl
        /// id.
        /// </summary>
        protected override BcProperty GetBcProperty()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.SwirlInletVelocity:
                    return BcProperty.Velocity;
                default:
                    return base.GetBcProperty();
            }
        }

        /// <summary>
        /// Velocity is assigned straight from the step value; vector ids go to the base, which
        /// rebuilds Bc.VectorValue.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var newValue = this.SrDesignParameterToEdit.Values[step];
            switch (ValueId)
            {
                case SrDesignParameterValueId.SwirlInletVelocity:
                    SwirlInlet.Velocity = newValue;
                    return true;
                default:
                    return base.DoSetEvalValue(step, window, context);
            }
        }
    }

    /// <summary>
    /// Convection-radiation wrapper that adds far-field emissivity and far-field temperature to the
    /// coefficient and temperature handled by its full-convection base.
    /// </summary>
    internal class FullConvectionRadiationBcParameterData : FullConvectionBcParameterData, IFullConvectionRadiationBcParameterData
    {
        /// <summary>
        /// This list replaces the base list instead of being appended to it, so it repeats the two
        /// convection ids itself. Its first entry, FullConvectionCoefficient, becomes the default
        /// id when none is given.
        /// </summary>
        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            SrDesignParameterValueId.FullConvectionCoefficient,
            SrDesignParameterValueId.FullConvectionTemperature,
            SrDesignParameterValueId.FarfieldEmissivity,
            SrDesignParameterValueId.FarfieldTemperature
                    };

        internal FullConvectionRadiationBcParameterData(ISrDesignParameter editParameter)
            : base(editParameter) { }

        internal FullConvectionRadiationBcParameterData(IFullConvectionRadiationCondition bc, SrDesignParameterValueId? valueId)
            : base(bc, valueId) { }

        public override SrDesignParameterValueId[] ValidValueIds
        {
            get { return validIds; }
        }

        /// <summary>
        /// Reads Bc, which is Evaluation cast to a boundary condition, then narrows it to the
        /// radiation interface.
        /// </summary>
        IFullConvectionRadiationCondition FullConvRad
        {
            get { return this.Bc as IFullConvectionRadiationCondition; }
        }

        /// <summary>
        /// Emissivity is converted as a Ratio, and far-field temperature with its own
        /// FarfieldTemperature property. Coefficient and convection temperature go to the
        /// full-convection base.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.FarfieldEmissivity:
                    return SrDesignParameterHelper.ConvertToUserValue(FullConvRad.Emissivity, Bc.Type, BcProperty.Ratio);
                case SrDesignParameterValueId.FarfieldTemperature:
                    return SrDesignParameterHelper.ConvertToUserValue(FullConvRad.FarfieldTemperature, Bc.Type, BcProperty.FarfieldTemperature);
                default:
                    return base.GetInitialStartValue();
            }
        }

        /// <summary>
        /// Returning here for the far-field ids keeps the base from reporting Magnitude or
        /// Temperature units for them.
        /// </summary>
        protected override BcProperty GetBcProperty()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.FarfieldEmissivity:
                    return BcProperty.Ratio;
                case SrDesignParameterValueId.FarfieldTemperature:
                    return BcProperty.FarfieldTemperature;
            }

            return base.GetBcProperty();
        }

        /// <summary>
        /// Emissivity text must parse to a value from 0 to 1. Other ids keep the base check, which
        /// adds the mass rule only for mass conditions.
        /// </summary>
        public override Func<string, string> GetValueValidator()
        {
            if (ValueId == SrDesignParameterValueId.FarfieldEmissivity)
            {
                return Validators.EmissivityValidator;
            }

            return base.GetValueValidator();
        }

        /// <summary>
        /// Emissivity goes through the parameter definition's IsValidValue, and the value it gives
        /// back through its out parameter is what gets stored. Far-field temperature is assigned
        /// directly; the remaining ids go to the full-convection base.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var p = SrDesignParameterToEdit;
            var newValue = p.Values[step];
            switch (ValueId)
            {
                case SrDesignParameterValueId.FarfieldEmissivity:
                    double emissivity;
                    p.Definition.IsValidValue(newValue, out emissivity);
                    FullConvRad.Emissivity = emissivity;
                    return true;
                case SrDesignParameterValueId.FarfieldTemperature:
                    FullConvRad.FarfieldTemperature = newValue;
                    return true;
                default:
                    return base.DoSetEvalValue(step, window, context);
            }
        }
    }

    /// <summary>
    /// Full-convection wrapper built on the scalar one: the coefficient is the condition's main
    /// scalar Value, and the temperature is a separate property of the condition.
    /// </summary>
    internal class FullConvectionBcParameterData : ScalarBcParameterData, IFullConvectionBcParameterData
    {
        /// <summary>
        /// Without an explicit id the constructor picks the first entry, FullConvectionTemperature.
        /// </summary>
        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            (SrDesignParameterValueId.FullConvectionTemperature),
            (SrDesignParameterValueId.FullConvectionCoefficient),
                    };

        internal FullConvectionBcParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
            // Requires editParameter.ValueId to have a value; Nullable.Value throws otherwise.
            ValueId = editParameter.ValueId.Value;
        }

        internal FullConvectionBcParameterData(IFullConvectionCondition bc, SrDesignParameterValueId? valueId)
            : base(bc)
        {
            // ValidValueIds is virtual, so the radiation subclass's list is used here and its
            // default becomes FullConvectionCoefficient. C# runs all field initializers before any
            // constructor body, so the subclass array is already set.
            ValueId = valueId.HasValue ? valueId.Value : ValidValueIds[0];

        }

        IFullConvectionCondition FullConv
        {
            get { return Bc as IFullConvectionCondition; }
        }

        public virtual SrDesignParameterValueId[] ValidValueIds
        {
            get { return validIds; }
        }

        public SrDesignParameterValueId ValueId
        {
            get;
            set;
        }

        /// <summary>
        /// Only the temperature is read here. The coefficient falls through to the scalar reading
        /// of Bc.Value in Magnitude units.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.FullConvectionTemperature:
                    return SrDesignParameterHelper.ConvertToUserValue(FullConv.FullConvectionTemperature, Bc.Type, BcProperty.Temperature);
                default:
                    return base.GetInitialStartValue();
            }
        }

        /// <summary>
        /// The coefficient reports Magnitude, which matches the property used when Bc.Value is read
        /// for it.
        /// </summary>
        protected override BcProperty GetBcProperty()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.FullConvectionCoefficient:
                    return BcProperty.Magnitude;
                case SrDesignParameterValueId.FullConvectionTemperature:
                    return BcProperty.Temperature;
            }
            return base.GetBcProperty();
        }

        /// <summary>
        /// The coefficient is handed to the scalar base, which writes Bc.Value, and the temperature
        /// is set directly. Any other id returns false and leaves the condition unchanged.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var newValue = this.SrDesignParameterToEdit.Values[step];
            switch (ValueId)
            {
                case SrDesignParameterValueId.FullConvectionCoefficient:
                    return base.DoSetEvalValue(step, window, context);
                case SrDesignParameterValueId.FullConvectionTemperature:
                    FullConv.FullConvectionTemperature = newValue;
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Vector wrapper that edits either the magnitude along the condition's direction or one
    /// Cartesian component of Bc.VectorValue.
    /// </summary>
    internal class VectorBcParameterData : BcParameterData, IVectorBcParameterData
    {
        /// <summary>
        /// AddToValidIds always reads this private field, so subclasses get these four ids first,
        /// whatever they add after them.
        /// </summary>
        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            SrDesignParameterValueId.VectorBcMagnitude,
            SrDesignParameterValueId.VectorBcX,
            SrDesignParameterValueId.VectorBcY,
            SrDesignParameterValueId.VectorBcZ
                    };

        internal VectorBcParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
            // ValueId.Value throws if the stored parameter has no id; subclasses rely on this id
            // to select their own components.
            ValueId = editParameter.ValueId.Value;
        }

        internal VectorBcParameterData(INominalBoundaryCondition bc, SrDesignParameterValueId? valueId)
            : base(bc)
        {
            // Defaults to ValidValueIds[0]; for this class and for the rotational and swirl
            // subclasses that is VectorBcMagnitude.
            ValueId = valueId.HasValue ? valueId.Value : ValidValueIds[0];

        }

        public virtual SrDesignParameterValueId[] ValidValueIds
        {
            get { return validIds; }
        }

        public SrDesignParameterValueId ValueId
        {
            get;
            set;
        }

        /// <summary>
        /// Joins this class's ids and the additions into a new array. The base ids fill the first
        /// validIds.Length slots and the additions follow them. For example, 4 base ids plus 1
        /// addition give 5 entries, with the addition at index 4. An empty additions array yields a
        /// copy of the base list.
        /// </summary>
        protected SrDesignParameterValueId[] AddToValidIds(SrDesignParameterValueId[] additions)
        {
            var newValues = new SrDesignParameterValueId[validIds.Length + additions.Length];
            for (var i = 0; i < newValues.Length; ++i)
            {
                if (i < validIds.Length)
                    newValues[i] = validIds[i];
                else
                    newValues[i] = additions[i - validIds.Length];
            }
            return newValues;
        }


        /// <summary>
        /// All four ids are converted with the Magnitude property, so each component shares the
        /// magnitude's unit.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.VectorBcMagnitude:
                    return SrDesignParameterHelper.ConvertToUserValue(Bc.VectorValue.Magnitude, Bc.Type, BcProperty.Magnitude);
                case SrDesignParameterValueId.VectorBcX:
                    return SrDesignParameterHelper.ConvertToUserValue(Bc.VectorValue.X, Bc.Type, BcProperty.Magnitude);
                case SrDesignParameterValueId.VectorBcY:
                    return SrDesignParameterHelper.ConvertToUserValue(Bc.VectorValue.Y, Bc.Type, BcProperty.Magnitude);
                case SrDesignParameterValueId.VectorBcZ:
                    return SrDesignParameterHelper.ConvertToUserValue(Bc.VectorValue.Z, Bc.Type, BcProperty.Magnitude);
                default:
                    return base.GetInitialStartValue();
            }

        }

        /// <summary>
        /// Reads the current components first so that a single-component edit keeps the other two.
        /// For example, (1, 2, 3) with VectorBcY and a step value of 5 becomes (1, 5, 3).
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var newValue = SrDesignParameterToEdit.Values[step];
            double x = Bc.VectorValue.X;
            double y = Bc.VectorValue.Y;
            double z = Bc.VectorValue.Z;
            var xDirection = Direction.DirX;
            switch (ValueId)
            {
                case SrDesignParameterValueId.VectorBcMagnitude:
                    // Scales the condition's VectorDirection when it has one and Direction.DirX
                    // otherwise; with no direction, setting 4 gives DirX * 4.
                    Bc.VectorValue = Bc.VectorDirection != null ? Bc.VectorDirection.Value * newValue : xDirection * newValue;
                    return true;
                case SrDesignParameterValueId.VectorBcX:
                    Bc.VectorValue = new Vector(newValue, y, z);
                    return true;
                case SrDesignParameterValueId.VectorBcY:
                    Bc.VectorValue = new Vector(x, newValue, z);
                    return true;
                case SrDesignParameterValueId.VectorBcZ:
                    Bc.VectorValue = new Vector(x, y, newValue);
                    return true;

            }
            // Ids outside the four vector ids reach here, report no change and write nothing.
            return false;
        }
    }

    /// <summary>
    /// Wrapper for conditions with one scalar Value; it has no id selection, so it always edits
    /// Bc.Value.
    /// </summary>
    internal class ScalarBcParameterData : BcParameterData, IScalarBcParameterData
    {
        internal ScalarBcParameterData(ISrDesignParameter editParameter)
            : base(editParameter) { }

        internal ScalarBcParameterData(INominalBoundaryCondition bc) : base(bc) { }

        /// <summary>
        /// Converted with Magnitude. GetBcProperty stays None here, so GetValueInfo looks the type
        /// up with BcProperty.None.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            return SrDesignParameterHelper.ConvertToUserValue(Bc.Value, Bc.Type, BcProperty.Magnitude);
        }

        /// <summary>
        /// Writes the step value and always reports success.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            Bc.Value = SrDesignParameterToEdit.Values[step];
            return true;
        }
    }

    /// <summary>
    /// Shared base for all boundary-condition wrappers. It supplies label, units, value info and
    /// validator from the condition's type and the property chosen by GetBcProperty.
    /// </summary>
    internal class BcParameterData : ParameterData, IBcParameterData
    {
        protected BcParameterData(ISrDesignParameter editParameter)
            : base(editParameter) { }

        protected BcParameterData(INominalBoundaryCondition bc)
            : base(bc) { }

        /// <summary>
        /// Null when Evaluation is not a boundary condition, and every member below dereferences
        /// it.
        /// </summary>
        protected INominalBoundaryCondition Bc
        {
            get
            {
                return this.Evaluation as INominalBoundaryCondition;
            }
        }

        /// <summary>
        /// Prefers the caption name of Evaluation and falls back to the tree-node label when that
        /// name is null or empty.
        /// </summary>
        public override string GetLabel()
        {
            var name = CaptionHelper.GetName(Evaluation, true);
            return !string.IsNullOrEmpty(name) ? name : BoundaryConditionNode.GetBcLabel(Bc);
        }

        /// <summary>
        /// Returns null when the type and property have no value info. Special-results infos format
        /// their symbol with this object's Units; others go through
        /// SrDesignParameterHelper.GetUnitStr.
        /// </summary>
        public override string GetUnitStr()
        {
            var valueInfo = GetValueInfo();
            if (valueInfo == null)
                return null;

            var siValueInfo = valueInfo as ISpecialResultsValueInfo;
            if (siValueInfo != null) return siValueInfo.GetUnitSymbol(this.Units);

            return SrDesignParameterHelper.GetUnitStr(valueInfo);
        }

        /// <summary>
        /// Keyed on the condition type and GetBcProperty, so overriding GetBcProperty in a subclass
        /// changes both the unit text and the value info.
        /// </summary>
        public override ValueInfo GetValueInfo()
        {
            return SpecialResultsModule.GetValueInfoForBCType(Bc.Type, GetBcProperty());
        }

        /// <summary>
        /// Mass conditions get the non-negative mass check; everything else uses the ParameterData
        /// validator.
        /// </summary>
        public override Func<string, string> GetValueValidator()
        {
            if (Bc is IMassCondition)
            {
                return Validators.MassValueValidator;
            }
            return base.GetValueValidator();
        }

        /// <summary>
        /// Subclasses return the property for their selected id. None is what the scalar wrapper
        /// uses, and what ids a subclass does not map get.
        /// </summary>
        protected virtual BcProperty GetBcProperty()
        {
            return BcProperty.None;
        }

        public override string ToString()
        {
            // Adds the parent solution's name after the base text, separated by a dash.
            return base.ToString() + " - " + Bc.ParentSolution.Name;
        }
    }

    /// <summary>
    /// Text validators used as Func&lt;string, string&gt;: each returns null when the text is
    /// accepted and a resource message when it is not. Parse failures are traced and return
    /// UnableToParseDouble instead of throwing.
    /// </summary>
    static class Validators
    {
        /// <summary>
        /// Only checks that the cleaned text parses as an expression; its value is not bounded.
        /// </summary>
        internal static string GenericDoubleValidator(string text)
        {
            try
            {
                var expressionString = SpecialResultsBCHelper.CleanDimensionString(text);
                new ExpressionParser().Parse(expressionString);

                return null;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return Resources.UnableToParseDouble;
            }
        }

        internal static string PositiveValueValidator(string text)
        {
            return PositiveValueValidator(text, Resources.ValueMustBePositiveDouble);
        }

        /// <summary>
        /// Zero passes because only values below 0 are rejected: "0" is accepted and "-1" returns
        /// failedMessage. Values out of range are also posted to the session status queue; parse
        /// errors are not.
        /// </summary>
        private static string PositiveValueValidator(string text, string failedMessage)
        {
            while (true)
            {
                try
                {
                    var expressionString = SpecialResultsBCHelper.CleanDimensionString(text);
                    var expression = new ExpressionParser().Parse(expressionString);

                    if (expression.Value < 0)
                    {
                        Session.Current.StatusQueue.ReportStatus(failedMessage);
                        return failedMessage;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    return Resources.UnableToParseDouble;
                }
            }
        }

        /// <summary>
        /// Parses with the given ValueInfo in a local copy of the active interaction window's
        /// units. The window lookup and the cast sit inside the try, so a failure there also yields
        /// UnableToParseDouble.
        /// </summary>
        private static string PositiveValueValidator(string text, ValueInfo<double> valueInfo, string failedMessage)
        {
            while (true)
            {
                try
                {
                    var interactionUnits = ((IHasUnits)InteractionWindow.ActiveWindow.RootContext).Units.CreateLocalCopy();

                    double value;
                    if (!valueInfo.TryParse(text, interactionUnits, out value))
                        return Resources.UnableToParseDouble;

                    if (value < 0)
                    {
                        Session.Current.StatusQueue.ReportStatus(failedMessage);
                        return failedMessage;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    return Resources.UnableToParseDouble;
                }
            }
        }

        /// <summary>
        /// Accepts 0 to 1 inclusive after parsing with PercentageValueInfo in the active window's
        /// units. For example, a parsed value of 0.5 passes and 1.2 fails with failedMessage.
        /// </summary>
        private static string PercentageValueValidator(string text, string failedMessage)
        {
            while (true)
            {
                try
                {
                    var interactionUnits = ((IHasUnits)InteractionWindow.ActiveWindow.RootContext).Units.CreateLocalCopy();

                    double value;
                    if (!PercentageValueInfo.Instance.TryParse(text, interactionUnits, out value))
                        return Resources.UnableToParseDouble;

                    if (value < 0 || value > 1)
                    {
                        Session.Current.StatusQueue.ReportStatus(failedMessage);
                        return failedMessage;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    return Resources.UnableToParseDouble;
                }
            }
        }

        /// <summary>
        /// Uses the same inclusive 0 to 1 range as the percentage check, but parses cleaned text
        /// with the expression parser instead of a value info.
        /// </summary>
        private static string NormalizedRangeValidator(string text, string failedMessage)
        {
            while (true)
            {
                try
                {
                    var expressionString = SpecialResultsBCHelper.CleanDimensionString(text);
                    var expression = new ExpressionParser().Parse(expressionString);

                    if (expression.Value < 0 || expression.Value > 1)
                    {
                        Session.Current.StatusQueue.ReportStatus(failedMessage);
                        return failedMessage;
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message);
                    return Resources.UnableToParseDouble;
                }
            }
        }

        internal static string PercentValidator(string text)
        {
            return PercentageValueValidator(text, Resources.ValueOutOfRange);
        }

        internal static string EmissivityValidator(string text)
        {
            return NormalizedRangeValidator(text, Resources.SrEmissivityOutOfRange);
        }

        internal static string TopoOptMaxIterationValueValidator(string text)
        {
            return PositiveValueValidator(text, Resources.TopoOptIterationsMustBePositive);
        }

        /// <summary>
        /// Inflation text is parsed as a length and must not be negative.
        /// </summary>
        internal static string BcInflationValueValidator(string text)
        {
            return PositiveValueValidator(text, LengthValueInfo.Instance, Resources.SrBcInflationMustBePositive);
        }


        /// <summary>
        /// Mass text is parsed with mass units, and zero is accepted.
        /// </summary>
        internal static string MassValueValidator(string text)
        {
            return PositiveValueValidator(text, SpecialResultsMassValueInfo.Instance, Resources.SrMassMustBePositive);
        }

        internal static string VolumeValueValidator(string text)
        {
            return PositiveValueValidator(text, UnitsNetVolumeValueInfo.Instance, Resources.SrVolumeMustBePositive);
        }
    }
}
