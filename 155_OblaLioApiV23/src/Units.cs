using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Represents the units for a document, or a substitute for a drawing sheet.
    /// </summary>
    public class Units : DocObject
    {
        internal Units(IObjectUnits subject)
            : base(subject)
        {
        }

        private IObjectUnits Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static new Units Wrap(IObjectUnits subject)
        {
            return (Units)DocObject.Wrap(subject);
        }

        internal static new ICollection<Units> Wrap(ICollection<IObjectUnits> subjects)
        {
            return subjects.ToArray(Units.Wrap);
        }

        internal static new IList<Units> Wrap(IList<IObjectUnits> subjects)
        {
            return subjects.ToArray(Units.Wrap);
        }

        internal static new IObjectUnits Unwrap(string argName, Units wrapper)
        {
            return (IObjectUnits)DocObject.Unwrap(argName, wrapper);
        }

        internal static new ICollection<IObjectUnits> Unwrap(string argName, ICollection<Units> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static new IList<IObjectUnits> Unwrap(string argName, IList<Units> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        /// <inheritdoc />
        public new Moniker<Units> Moniker
        {
            get { return Moniker<Units>.GetMoniker(Subject); }
        }

        /// <summary>
        /// Registers this creator for IObjectUnits subjects, so that DocObject.Wrap produces a
        /// Units wrapper for them.
        /// </summary>
        [Extension(typeof(IObjectUnits))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Units((IObjectUnits)subject);
            }
        }

        private static UnitsStatic Static
        {
            get { return UnitsStatic.Instance; }
        }

        /// <summary>
        /// Creates a <see cref="DrawingSheet"/> substitute instance to have its own unit settings.
        /// </summary>
        /// <param name="parent">The parent <see cref="DrawingSheet"/>.</param>
        /// <returns>The newly created instance of <see cref="Units"/>.</returns>
        public static Units Create(DrawingSheet parent)
        {
            // The new instance is a substitute that belongs to the given sheet. Delete can remove
            // it later because it has a parent.
            return Static.Create(parent);
        }

        /// <summary>
        /// Gets or sets the metric units of the document.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// When <paramref name="value"/> is <c>null</c>.
        /// </exception>
        public MetricUnits MetricUnits
        {
            get
            {
                return RemoteObject.Result<MetricUnits>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               var units = Subject;
                                                               // Units is the active set and AlternateUnits is the
                                                               // other set. Whichever of the two is metric is the
                                                               // one reported here.
                                                               IUnits filteredUnits = units.Units;
                                                               if (!filteredUnits.IsMetric)
                                                                   filteredUnits = units.AlternateUnits;
                                                               return new MetricUnits(filteredUnits.LengthProperties.Type, filteredUnits.MassType,
                                                                                      filteredUnits.AngularUnits);
                                                           });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                                     new Task(delegate
                                                  {
                                                      var units = Subject;
                                                      // Both sets are copied so that the command receives
                                                      // a complete pair. The local named imperialUnits
                                                      // holds AlternateUnits, which is the metric set when
                                                      // the active units are imperial.
                                                      Numeric.Units metricUnits = units.Units.CreateLocalCopy();
                                                      Numeric.Units imperialUnits = units.AlternateUnits.CreateLocalCopy();
                                                      if (metricUnits.IsMetric)
                                                      {
                                                          metricUnits.LengthProperties.Type = value.LengthType;
                                                          // The symbol is rebuilt from the length type so that
                                                          // it always matches the new type.
                                                          metricUnits.LengthProperties.Symbol = LengthProperties.GetSymbol(value.LengthType);
                                                          metricUnits.MassType = value.MassType;
                                                          metricUnits.AngularUnits = value.AngularUnits;
                                                          // Any Angle value other than Degrees maps to the
                                                          // radian factor.
                                                          metricUnits.AngleFactor = value.Angle == AngleUnit.Degrees ? AngleFactor.Degrees : AngleFactor.Radians;
                                                      }
                                                      else
                                                      {
                                                          imperialUnits.LengthProperties.Type = value.LengthType;
                                                          imperialUnits.LengthProperties.Symbol = LengthProperties.GetSymbol(value.LengthType);
                                                          imperialUnits.MassType = value.MassType;
                                                          imperialUnits.AngularUnits = value.AngularUnits;
                                                          imperialUnits.AngleFactor = value.Angle == AngleUnit.Degrees ? AngleFactor.Degrees : AngleFactor.Radians;
                                                      }

                                                      // Passing the active copy first and the alternate
                                                      // copy second leaves the active system unchanged.
                                                      UserSetUnitsCommand.Execute(units.Parent, metricUnits, imperialUnits, false, true, null);
                                                  }));
            }
        }

        /// <summary>
        /// Gets or sets the imperial units of the document.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// When <paramref name="value"/> is <c>null</c>.
        /// </exception>
        public ImperialUnits ImperialUnits
        {
            get
            {
                return RemoteObject.Result<ImperialUnits>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               var units = Subject;
                                                               IUnits filteredUnits = units.Units;
                                                               // This mirrors the MetricUnits getter: whichever set
                                                               // is not metric is returned.
                                                               if (filteredUnits.IsMetric)
                                                                   filteredUnits = units.AlternateUnits;
                                                               return new ImperialUnits(filteredUnits.LengthProperties.Type, filteredUnits.MassType,
                                                                                      filteredUnits.AngularUnits);
                                                           });
            }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                                     new Task(delegate
                                                  {
                                                      var units = Subject;
                                                      Numeric.Units metricUnits = units.Units.CreateLocalCopy();
                                                      Numeric.Units imperialUnits = units.AlternateUnits.CreateLocalCopy();
                                                      // When the active units are metric, the alternate
                                                      // copy is the imperial set to change. Otherwise the
                                                      // active copy is.
                                                      if (metricUnits.IsMetric)
                                                      {
                                                          imperialUnits.LengthProperties.Type = value.LengthType;
                                                          imperialUnits.LengthProperties.Symbol = LengthProperties.GetSymbol(value.LengthType);
                                                          imperialUnits.MassType = value.MassType;
                                                          imperialUnits.AngularUnits = value.AngularUnits;
                                                          imperialUnits.AngleFactor = value.Angle == AngleUnit.Degrees ? AngleFactor.Degrees : AngleFactor.Radians;
                                                      }
                                                      else
                                                      {
                                                          metricUnits.LengthProperties.Type = value.LengthType;
                                                          metricUnits.LengthProperties.Symbol = LengthProperties.GetSymbol(value.LengthType);
                                                          metricUnits.MassType = value.MassType;
                                                          metricUnits.AngularUnits = value.AngularUnits;
                                                          metricUnits.AngleFactor = value.Angle == AngleUnit.Degrees ? AngleFactor.Degrees : AngleFactor.Radians;
                                                      }

                                                      // The argument order matches the MetricUnits setter,
                                                      // so the active system is unchanged.
                                                      UserSetUnitsCommand.Execute(units.Parent, metricUnits, imperialUnits, false, true, null);
                                                  }));
            }
        }

        /// <summary>
        /// Gets or sets the active unit system.
        /// </summary>
        public UnitsSystemType ActiveUnitsSystem
        {
            get
            {
                return RemoteObject.Result<UnitsSystemType>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                       {
                                                           // The active system is always the one held in Units,
                                                           // never the one in AlternateUnits.
                                                           return Subject.Units.IsMetric
                                                                      ? UnitsSystemType.Metric
                                                                      : UnitsSystemType.Imperial;
                                                       });
            }
            set
            {
                // This check is required. Without it, setting the system that is already active
                // would swap to the other one.
                if (value == ActiveUnitsSystem)
                    return;

                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                                     new Task(delegate
                                                  {
                                                      var units = Subject;
                                                      Numeric.Units metricUnits = units.Units.CreateLocalCopy();
                                                      Numeric.Units imperialUnits = units.AlternateUnits.CreateLocalCopy();

                                                      // The two copies are passed in reverse order, so the
                                                      // alternate set becomes active and the current set
                                                      // becomes the alternate. For example, with metric
                                                      // active, imperial becomes active and metric is kept
                                                      // as the alternate.
                                                      UserSetUnitsCommand.Execute(units.Parent, imperialUnits, metricUnits, false, true, null);
                                                  }));
            }
        }

        /// <summary>
        /// Gets or sets the grid settings of the active length unit.
        /// </summary>
        public GridSettings GridSettings
        {
            get
            {
                return RemoteObject.Result<GridSettings>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                       {
                                                           // Only the active set's length properties are read.
                                                           // The alternate set's grid is not exposed here.
                                                           var ilengthproperties = Subject.Units.LengthProperties;
                                                           return GridSettings.CreateFromMinorSize(ilengthproperties.MinorTickInterval, ilengthproperties.MinorsInMajor);
                                                       });
            }
            set
            {
                // Skips issuing a command when the value equals the current settings.
                if (value == GridSettings)
                    return;

                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                                     new Task(delegate
                                                  {
                                                      var units = Subject;
                                                      var copy = units.Units.CreateLocalCopy();
                                                      copy.LengthProperties.MinorTickInterval = value.MinorGridSize;
                                                      copy.LengthProperties.MinorsInMajor = value.MinorsPerMajor;
                                                      // Only a copy of the active set is edited. Null is
                                                      // passed where the other setters pass the alternate
                                                      // set.
                                                      UserSetUnitsCommand.Execute(units.Parent, copy, null, false, true, null);
                                                  }));
            }
        }

        /// <summary>
        /// Gets the properties of the length measurement unit.
        /// </summary>
        public MeasurementUnit Length
        {
            get
            {
                return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               // The returned unit refers to the active units
                                                               // object itself, not to a copy.
                                                               return new MeasurementUnit(Subject.Units, UnitType.Length);
                                                           });
            }
        }

        /// <summary>
        /// Gets the properties of the area measurement unit.
        /// </summary>
        public MeasurementUnit Area
        {
            get
            {
                return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               return new MeasurementUnit(Subject.Units, UnitType.Area);
                                                           });
            }
        }

        /// <summary>
        /// Gets the properties of the volume measurement unit.
        /// </summary>
        public MeasurementUnit Volume
        {
            get
            {
                return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               return new MeasurementUnit(Subject.Units, UnitType.Volume);
                                                           });
            }
        }

        /// <summary>
        /// Gets the properties of the angle measurement unit.
        /// </summary>
        public MeasurementUnit Angle
        {
            get
            {
                return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               return new MeasurementUnit(Subject.Units, UnitType.Angle);
                                                           });
            }
        }

        /// <summary>
        /// Gets the properties of the mass measurement unit.
        /// </summary>
        public MeasurementUnit Mass
        {
            get
            {
                return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                           {
                                                               return new MeasurementUnit(Subject.Units, UnitType.Mass);
                                                           });
            }
        }

        /// <summary>
        /// Gets the <see cref="MeasurementUnit"/> formatted according to the given type of dimension.
        /// </summary>
        /// <param name="dimensionType">The <see cref="DimensionType"/> from which the unit is derived.</param>
        ///<returns>The requested <see cref="MeasurementUnit"/>.</returns>
        public MeasurementUnit GetMeasurementUnit(DimensionType dimensionType)
        {
            switch (dimensionType)
            {
                // Diametric, radial and arc dimensions all measure a length, so they share the
                // length unit.
                case DimensionType.Linear:
                case DimensionType.Diametric:
                case DimensionType.Radial:
                case DimensionType.Arc:
                    return Length;
                case DimensionType.Area:
                    return Area;
                case DimensionType.Volume:
                    return Volume;
                case DimensionType.Mass:
                    return Mass;
                case DimensionType.Angular:
                    return Angle;
                default:
                    // Any other dimension type gets a dimensionless unit. Its conversion factor is
                    // 1.0 and its symbol is empty.
                    return new MeasurementUnit();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the substitue uses the same workbench units as the parent <see cref="DrawingSheet"/> or not.
        /// </summary>
        public bool UseWorkbenchUnits
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                       {
                                                           // Read from the active set only.
                                                           return Subject.Units.UseWorkbenchProjectUnit;
                                                       });
            }
        }

        /// <summary>
        /// Gets a value indicating whether the length unit has a small scale.
        /// </summary>
        public bool IsSmallUnitType
        {
            get
            {
                return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                                       delegate
                                                       {
                                                           return Subject.Units.IsLengthScaleSmall;
                                                       });
            }
        }

        /// <summary>
        /// Deletes the <see cref="Units"/> substitue object from the document.
        /// </summary>
        /// <exception cref="InvalidOperationException">When these are the units of the document itself, which have no parent.</exception>
        public new void Delete()
        {
            // Only the document's own units have no parent. Substitutes created for a drawing
            // sheet do have one.
            if (Parent == null)
                throw new System.InvalidOperationException("The document units cannot be deleted.");
            base.Delete();
        }
    }
}
