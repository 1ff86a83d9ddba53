/*
 * Wraps one solution-item wrapper (a boundary condition or load) and exposes it through
 * IApolloSolutionItem, sending document, solution and location operations to the current document
 * of the ApolloInputManager singleton. Static factories build scalar or vector wrappers in fixed
 * SI-style units and register them with the document and a parent solution in one step. The Try
 * get and set methods work out which concrete wrapper type is held by casting in a fixed order,
 * then read or write its quantity in the units the factories used. An initial temperature is a
 * TemperatureWrapper that the time manager treats as an initial condition, and it is read and
 * written through that time data rather than only through the wrapper. Every instance method reads
 * the single wrapper field, and the static helpers read whichever document is current when they
 * run.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ApolloAdapter;
    using ApolloSolutionDefinitionManaged;
    using OblaLio.Geometry;
    using UnitsNet;
    using UnitsNet.Units;

    /// <summary>
    /// Most members need the wrapper field to be non-null, and only Type and
    /// CopySolutionItemInternal check for null. The class works on the document that is current at
    /// call time, not on one captured at construction.
    /// </summary>
    public class ApolloSolutionItem : IApolloSolutionItem, IDisposable
    {
        /// <summary>
        /// The one wrapped data-model object. It is protected so subclasses can reach it, and it is
        /// handed out as is by GetInternalType and disposed by Dispose.
        /// </summary>
        protected SolutionItemWrapper solutionItemWrapper;
        /// <summary>
        /// Set only through the constructor, and held only by this object, not by the wrapper.
        /// Another ApolloSolutionItem built later around the same heat-flux wrapper with the
        /// default flag will report HeatFlux, not InsulatedFace.
        /// </summary>
        private bool isInsulatedFace;

        /// <summary>
        /// Create a Solution Item class DIRECTLY from a solution item wrapper.  BE CAREFUL IN CALLING THIS
        /// Exposed_BatteryPackAnalysis builder adds solution items directly to the solution, as a result
        /// the datamodel does not return wrapper objects as it would for objects added to the repo via the standard APIs.
        /// </summary>
        /// <param name="solutionItemWrapper"></param>
        internal ApolloSolutionItem(SolutionItemWrapper solutionItemWrapper, bool isInsulatedFace = false)
        {
            // The wrapper is stored as given. It is not checked, and it is not registered with any
            // repository here.
            this.solutionItemWrapper = solutionItemWrapper;
            this.isInsulatedFace = isInsulatedFace;
        }

        /// <summary>
        ///     Gets or sets the solution item name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name
        {
            get
            {
                // Reads straight through to the wrapper, so renaming here renames the data-model
                // object that every other holder of the wrapper sees.
                return this.solutionItemWrapper.Name;
            }
            set
            {
                this.solutionItemWrapper.Name = value;
            }
        }

        /// <summary>
        /// Gets the data-model-specific boundary condition type for the solution item.
        /// </summary>
        public ExtensibleEnum<BoundaryConditionType> Type
        {
            get
            {
                // A null wrapper gives Unknown rather than an exception. This is the only null
                // guard in this property, and ItemType below has none.
                if (this.solutionItemWrapper == null)
                {
                    return BoundaryConditionType.Unknown;
                }

                // The checks run in order and the first match wins. The insulated-face remap must
                // come before the plain cast, because an insulated face is stored as a heat-flux
                // wrapper and would otherwise report HeatFlux.
                if (this.solutionItemWrapper.ItemType is SolutionItemType.HeatFlux && this.isInsulatedFace)
                {
                    return BoundaryConditionType.InsulatedFace;
                }

                // A temperature wrapper that the current document's time manager counts as an
                // initial condition is reported as InitialTemperature rather than Temperature.
                // That lookup is made again on every read, so the answer can change if the time
                // data changes.
                var temperatureWrapper = this.solutionItemWrapper as TemperatureWrapper;
                if (temperatureWrapper is not null && IsInitialTemperatureSolutionItem(temperatureWrapper))
                {
                    return BoundaryConditionType.InitialTemperature;
                }

                // All other wrappers map by numeric cast, so this relies on BoundaryConditionType
                // and SolutionItemType sharing values for these members. For example, a plain
                // pressure wrapper returns the BoundaryConditionType with the same number as
                // SolutionItemType.Pressure.
                return (BoundaryConditionType)this.solutionItemWrapper.ItemType;
            }
        }

        /// <summary>
        /// Get boundary condition type as the base/internal BoundaryConditionType value.
        /// </summary>
        public BoundaryConditionType ItemType
        {
            // The raw cast, without the null, insulated-face or initial-temperature remapping that
            // Type does. An insulated face therefore reports HeatFlux here and an initial
            // temperature reports Temperature.
            get { return (BoundaryConditionType)this.solutionItemWrapper.ItemType; }
        }

        /// <summary>
        /// Determines if the solution item was created by the user, as opposed to the application
        /// </summary>
        public bool IsUserCreated
        {
            // True only when the wrapper's Creator is exactly SolutionItemCreator.User, so any
            // other creator value counts as not user-created.
            get { return this.solutionItemWrapper.Creator == SolutionItemCreator.User; }
        }

        /// <summary>
        ///     Gets a reference to the Internal type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetInternalType<T>()
            where T : class
        {
            // Uses the as operator, so a T the wrapper is not gives null rather than an exception.
            // The returned object is the live wrapper, not a copy.
            return this.solutionItemWrapper as T;
        }

        /// <summary>
        ///     Retrieves the Solution Item's identifier
        /// </summary>
        /// <param name="isSerializing">Set this parameter to true if serializing it set to true, otherwise false</param>
        /// <returns></returns>
        public uint GetSolutionItemId(bool isSerializing = false)
        {
            // In serializing mode the id is the wrapper's 1-based position in the repository's
            // enumeration order. For example, if it is the third item enumerated the result is 3,
            // whatever GetId would return.
            if (isSerializing)
            {
                var id = (uint)0;
                foreach (var item in ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionItemRepo.GetAllSolutionItems())
                {
                    // The count goes up before the compare, which is what makes the first item 1
                    // rather than 0.
                    id++;
                    // Matches by reference equality between the enumerated item and the held
                    // wrapper.
                    if (item == this.solutionItemWrapper)
                    {
                        return id;
                    }
                }
            }

            // Used when not serializing, and also when the serializing scan did not find the
            // wrapper in the repository.
            return
                ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionItemRepo.GetId(
                    this.solutionItemWrapper);
        }

        /// <summary>
        ///     Adds a solution item to the provided Solution
        /// </summary>
        /// <param name="solution">The solution.</param>
        public void AddToSolution(IApolloSolution solution)
        {
            // Attaches an existing wrapper to the solution's internal SolutionWrapper through the
            // current document, without touching locations.
            ApolloInputManager.Instance.CurrentDocument.AddSolutionItemToSolution(
                this.solutionItemWrapper,
                solution.GetInternalType<SolutionWrapper>());
        }

        /// <summary>
        /// Adds the solution item and location to the active solution.
        /// </summary>
        /// <param name="solution">The solution.</param>
        /// <param name="locationWrappers">The parts.</param>
        public void AddToSolution(IApolloSolution solution, IEnumerable<LocationBase> locationWrappers)
        {
            // Adds the item and its locations to the solution in one document call, the same call
            // the static factories use after they build a wrapper.
            ApolloInputManager.Instance.CurrentDocument.AddSolutionItemAndLocation(
                this.solutionItemWrapper,
                locationWrappers,
                solution.GetInternalType<SolutionWrapper>());
        }

        /// <summary>
        ///     Removes a solution item from the provided Solution
        /// </summary>
        /// <param name="solution">The solution.</param>
        public void RemoveFromSolution(IApolloSolution solution)
        {
            // Detaches the wrapper from the given solution only, through the current document.
            // Whether the wrapper stays in the repository is up to that document method.
            ApolloInputManager.Instance.CurrentDocument.RemoveSolutionItemFromSolution(
                this.solutionItemWrapper,
                solution.GetInternalType<SolutionWrapper>());
        }

        /// <summary>
        ///     Gets the solution item locations.
        /// </summary>
        /// <param name="solutionWrapper">Solution Wrapper.</param>
        /// <returns>An Enumerable list of Locations.</returns>
        public IEnumerable<LocationBase> GetSolutionItemLocations(IApolloSolution solutionWrapper)
        {
            // Locations are kept per item and per solution, so the same item can have different
            // locations in different solutions. This queries the pair.
            return ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.LocationRepo.GetLocationsForItem(
                this.solutionItemWrapper,
                solutionWrapper.GetInternalType<SolutionWrapper>());
        }

        /// <summary>
        ///     Sets the solution item locations.
        /// </summary>
        /// <param name="locationWrappers">Solution Item Locations.</param>
        /// <param name="solutionWrapper">Solution Wrapper.</param>
        public void SetSolutionItemLocations(IEnumerable<LocationBase> locationWrappers, IApolloSolution solutionWrapper)
        {
            // Passes the new locations for this item and solution pair to the location repository.
            // What happens to earlier locations depends on SetLocation.
            ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.LocationRepo.SetLocation(
                this.solutionItemWrapper,
                solutionWrapper.GetInternalType<SolutionWrapper>(),
                locationWrappers);
        }

        public IApolloSolution GetSolution()
        {
            // When the item belongs to several solutions, only the first one the repository
            // returns is used.
            var solution = ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.SolutionItemRepo
                           .GetSolutionsContainingSolutionItem(this.solutionItemWrapper).FirstOrDefault();
            if (solution == null)
            {
                // Returns null when the item is in no solution, so callers must check before using
                // the result.
                return null;
            }

            // A new ApolloSolution wrapper object is built on each call, so two calls give
            // different objects around the same solution.
            return new ApolloSolution(solution);
        }


        /// <summary>
        /// Create an insulation face solution item.  Only used for TryParse of legacy documents.
        /// </summary>
        /// <returns></returns>
        public static IApolloSolutionItem CreateInsulatedFace()
        {
            // An insulated face is a heat flux of exactly zero W/m². The true flag passed below is
            // what makes Type report InsulatedFace for it.
            var heatFluxWrapper = new HeatFluxWrapper
            {
                Value = HeatFlux.FromWattsPerSquareMeter(0)
            };

            // The wrapper is not added to any document or solution here, so the caller must attach
            // it.
            return new ApolloSolutionItem(heatFluxWrapper, true);
        }

        /// <summary>
        /// Maps the boundary-condition type to a SolutionItemType by numeric cast and lets the
        /// factory build a default wrapper. Nothing is registered with the document or a solution.
        /// </summary>
        public static IApolloSolutionItem CreateNewSolutionItem(BoundaryConditionType bcType)
        {
            var apolloSolutionItemWrapper = SolutionItemWrapperFactory.CreateSolutionItemWrapper((SolutionItemType)bcType);

            return new ApolloSolutionItem(apolloSolutionItemWrapper);
        }

        /// <summary>
        /// Add a scalar solution item of the given type to the active document and solution definition.
        /// </summary>
        /// <param name="bcType">BoundaryConditionType</param>
        /// <param name="value">Value of the loading</param>
        /// <param name="locations">Solution Item Locations</param>
        /// <param name="parentSolution">Solution Wrapper</param>
        /// <returns>New instance of the solution item.</returns>
        public static IApolloSolutionItem CreateScalarSolutionItem(
            BoundaryConditionType bcType,
            double value,
            ICollection<LocationBase> locations,
            IApolloSolution parentSolution)
        {
            // Unwraps the solution to its internal SolutionWrapper, lets the private overload
            // build and register the wrapper, and wraps the result. The insulated-face flag is
            // left false.
            return new ApolloSolutionItem(CreateScalarSolutionItem(bcType, value, locations, parentSolution.GetInternalType<SolutionWrapper>()));
        }

        /// <summary>
        /// Turns one double into the right typed quantity for bcType, then registers the item with
        /// its locations in the parent solution. For example, HeatFlux with 500 gives a
        /// HeatFluxWrapper of 500 W/m², and Temperature with 20 gives 20 °C.
        /// </summary>
        private static SolutionItemWrapper CreateScalarSolutionItem(
            BoundaryConditionType bcType,
            double value,
            ICollection<LocationBase> locations,
            SolutionWrapper parentSolution)
        {
            // The current document is read once and used for the registration at the end.
            var apolloInputs = ApolloInputManager.Instance.CurrentDocument;

            SolutionItemWrapper solutionItemWrapper = null;

            switch (bcType)
            {
                // Convection stores the number as a film coefficient in W/(m²·°C), not as a Value
                // property like most scalar cases.
                case BoundaryConditionType.Convection:
                    solutionItemWrapper = new ConvectionWrapper
                    {
                        FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(value),
                    };
                    break;

                // Support, symmetry and wall types carry no number, so value is ignored for them.
                case BoundaryConditionType.FixedSupport:
                    solutionItemWrapper = new FixedSupportWrapper();
                    break;

                case BoundaryConditionType.FrictionlessSupport:
                    solutionItemWrapper = new FrictionlessSupportWrapper();
                    break;

                case BoundaryConditionType.HeatFlow:
                    solutionItemWrapper = new HeatFlowWrapper
                    {
                        Value = Power.FromWatts(value)
                    };
                    break;

                case BoundaryConditionType.HeatFlux:
                    solutionItemWrapper = new HeatFluxWrapper
                    {
                        Value = HeatFlux.FromWattsPerSquareMeter(value)
                    };
                    break;

                case BoundaryConditionType.InitialTemperature:
                    // Returns early because the helper already adds the item to the document and
                    // sets up its time data. Going on to the shared registration below would add
                    // the same wrapper a second time.
                    var initialSI = CreateInitialTemperatureSolutionItem(value, locations, parentSolution);
                    return initialSI;

                case BoundaryConditionType.MassFlow:
                    solutionItemWrapper = new MassFlowWrapper
                    {
                        Value = MassFlow.FromKilogramsPerSecond(value)
                    };
                    break;

                case BoundaryConditionType.Pressure:
                    solutionItemWrapper = new PressureWrapper
                    {
                        Value = Pressure.FromPascals(value)
                    };
                    break;

                case BoundaryConditionType.Symmetry:
                    solutionItemWrapper = new SymmetryWrapper();
                    break;

                case BoundaryConditionType.Temperature:
                    // A plain Temperature item takes degrees Celsius and is given no time data, so
                    // the time manager does not treat it as an initial condition.
                    solutionItemWrapper = new TemperatureWrapper
                    {
                        Value = UnitsNet.Temperature.FromDegreesCelsius(value)
                    };
                    break;

                case BoundaryConditionType.Wall:
                    solutionItemWrapper = new WallWrapper();
                    break;

                case BoundaryConditionType.TotalPressure:
                    // TotalPressure uses pascals, the same unit as Pressure, but is a separate
                    // wrapper type.
                    solutionItemWrapper = new TotalPressureWrapper
                    {
                        Value = Pressure.FromPascals(value)
                    };
                    break;

                case BoundaryConditionType.Mass:
                    solutionItemWrapper = new MassWrapper
                    {
                        Value = Mass.FromKilograms(value)
                    };
                    break;

                case BoundaryConditionType.ElectricPotential:
                    solutionItemWrapper = new ElectricPotentialWrapper
                    {
                        Value = ElectricPotential.FromVolts(value)
                    };
                    break;
                case BoundaryConditionType.ElectricCurrent:
                    solutionItemWrapper = new ElectricCurrentWrapper
                    {
                        Value = ElectricCurrent.FromAmperes(value)
                    };
                    break;
                case BoundaryConditionType.CurrentDensity:
                    solutionItemWrapper = new CurrentDensityWrapper
                    {
                        Value = ElectricCurrentDensity.FromAmperesPerSquareMeter(value)
                    };
                    break;
            }

            // Every case that breaks out of the switch is registered here with the given locations
            // and parent solution before the wrapper is returned.
            apolloInputs.AddSolutionItemAndLocation(solutionItemWrapper, locations, parentSolution);
            return solutionItemWrapper;
        }

        /// <summary>
        /// Add a vector solution item of the given type to the active document and solution definition.
        /// </summary>
        /// <param name="bcType">BoundaryConditionType</param>
        /// <param name="x">X value of the loading</param>
        /// <param name="y">Y value of the loading</param>
        /// <param name="z">Z value of the loading</param>
        /// <param name="locations">Solution Item Locations</param>
        /// <param name="parentSolution">Solution Wrapper</param>
        /// <returns>New instance of Boundary Condition with default values.</returns>
        /// <example>
        /// This sample shows how to add an acceleration solution item to a solution body.
        /// <code>
        /// public void RecipeExample(IApolloSolution solution, IBody body)
        /// {
        ///     var location = new BodyLocationWrapper(body);
        ///     var solutionItem = ApolloSolutionItem.CreateVectorSolutionItem(BoundaryConditionType.Acceleration, 1.0, 2.0, 3.0, new[] { location }, solution);
        /// }
        /// </code>
        /// </example>
        public static IApolloSolutionItem CreateVectorSolutionItem(
            BoundaryConditionType bcType,
            double x,
            double y,
            double z,
            ICollection<LocationBase> locations,
            IApolloSolution parentSolution)
        {
            // Same shape as the scalar public factory: unwraps the solution, builds and registers
            // through the private overload, and wraps the result.
            return new ApolloSolutionItem(CreateVectorSolutionItem(bcType, x, y, z, locations, parentSolution.GetInternalType<SolutionWrapper>()));
        }

        /// <summary>
        /// Create an solution item and add it to all necessary containers.
        /// </summary>
        /// <param name="bcType">The bc type.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="z">The z.</param>
        /// <param name="locations">The locations.</param>
        /// <param name="parentSolution">The parent solution.</param>
        /// <returns>
        /// The solution item.
        /// </returns>
        private static SolutionItemWrapper CreateVectorSolutionItem(
            BoundaryConditionType bcType,
            double x,
            double y,
            double z,
            ICollection<LocationBase> locations,
            SolutionWrapper parentSolution)
        {
            // Each of the three components is turned into the same quantity type and unit, so (1,
            // 2, 3) for Force becomes 1 N, 2 N and 3 N on X, Y and Z.
            var apolloInputs = ApolloInputManager.Instance.CurrentDocument;

            SolutionItemWrapper solutionItemWrapper = null;

            switch (bcType)
            {
                case BoundaryConditionType.Acceleration:
                    solutionItemWrapper = new AccelerationWrapper
                    {
                        X = Acceleration.FromMetersPerSecondSquared(x),
                        Y = Acceleration.FromMetersPerSecondSquared(y),
                        Z = Acceleration.FromMetersPerSecondSquared(z)
                    };
                    break;

                case BoundaryConditionType.Displacement:
                    solutionItemWrapper = new DisplacementWrapper
                    {
                        X = Length.FromMeters(x),
                        Y = Length.FromMeters(y),
                        Z = Length.FromMeters(z)
                    };
                    break;

                case BoundaryConditionType.Force:
                    solutionItemWrapper = new ForceWrapper
                    {
                        X = Force.FromNewtons(x),
                        Y = Force.FromNewtons(y),
                        Z = Force.FromNewtons(z)
                    };
                    break;

                case BoundaryConditionType.Moment:
                    solutionItemWrapper = new MomentWrapper
                    {
                        X = Torque.FromNewtonMeters(x),
                        Y = Torque.FromNewtonMeters(y),
                        Z = Torque.FromNewtonMeters(z)
                    };
                    break;

                // MovingWall and Velocity both take components in metres per second but build
                // different wrapper types.
                case BoundaryConditionType.MovingWall:
                    solutionItemWrapper = new MovingWallWrapper
                    {
                        X = Speed.FromMetersPerSecond(x),
                        Y = Speed.FromMetersPerSecond(y),
                        Z = Speed.FromMetersPerSecond(z)
                    };
                    break;

                case BoundaryConditionType.Velocity:
                    solutionItemWrapper = new VelocityWrapper
                    {
                        X = Speed.FromMetersPerSecond(x),
                        Y = Speed.FromMetersPerSecond(y),
                        Z = Speed.FromMetersPerSecond(z)
                    };
                    break;

                // RotatingWall takes its components in radians per second, not revolutions.
                case BoundaryConditionType.RotatingWall:
                    solutionItemWrapper = new RotatingWallWrapper
                    {
                        X = RotationalSpeed.FromRadiansPerSecond(x),
                        Y = RotationalSpeed.FromRadiansPerSecond(y),
                        Z = RotationalSpeed.FromRadiansPerSecond(z)
                    };
                    break;
            }

            // As in the scalar factory, registration with locations and parent solution happens
            // once, after the switch.
            apolloInputs.AddSolutionItemAndLocation(solutionItemWrapper, locations, parentSolution);
            return solutionItemWrapper;
        }

        /// <summary>
        /// Tries to create a <see cref="INominalBoundaryCondition"/> object from an <see cref="INominalBoundaryConditionDef"/> class.
        /// </summary>
        /// <returns>The def copy.</returns>
        /// <param name="context">Evaluation Context.</param>
        /// <param name="origBcDef">The original boundary condition definition.</param>
        /// <param name="solutionEval">Solution Evaluation.</param>
        /// <param name="solutionItem">The solution item.</param>
        public static INominalBoundaryCondition CreateDefCopy(IEvalContext context, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solutionEval, IApolloSolutionItem solutionItem)
        {
            // Hard cast of the definition's Parent, so a parent that is not an IPartDef throws
            // InvalidCastException before any wrapper test.
            var parent = (IPartDef)origBcDef.Parent;
            // The checks below test the wrapper's runtime type in order and the first match picks
            // the definition class whose evaluation is returned.
            var solutionItemWrapper = solutionItem.GetInternalType<SolutionItemWrapper>();
            if (solutionItemWrapper is FullConvectionWrapper)
            {
                return new FullConvectionConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is FullConvectionRadiationWrapper)
            {
                return new FullConvectionRadiationConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is RotationalVelocityWrapper)
            {
                return new RotationalVelocityConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is SwirlInletWrapper)
            {
                return new SwirlInletConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is RotatingWallWrapper)
            {
                return new RotatingWallConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is RemoteForceWrapper)
            {
                return new RemoteForceConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is JointWrapper)
            {
                // Joint wrappers are evaluated through SupportConditionDef.
                return new SupportConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            if (solutionItemWrapper is MassWrapper)
            {
                return new MassConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            // An acceleration wrapper gets gravity handling only when the original definition is
            // also a gravity definition. Otherwise it falls through to the nominal definition.
            if (solutionItemWrapper is AccelerationWrapper && origBcDef is IGravityConditionDef)
            {
                return new GravityConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
            }

            // Fallback for every wrapper type not listed above, including a null wrapper, which
            // matches none of the is tests.
            return new NominalBoundaryConditionDef(parent, origBcDef, solutionEval, solutionItem).GetEvaluation(context);
        }

        /// <summary>
        /// Tries to retrieve the scalar value of an IApolloSolutionItem instance.
        /// </summary>
        /// <param name="scalarValue">If successfull, the scalar value is assigned to this out parameter.</param>
        /// <returns></returns>
        public bool TryGetScalarSolutionItemValue(out double scalarValue)
        {
            // NaN is the out value whenever the method returns false.
            scalarValue = double.NaN;

            var convectionSolutionItem = this.solutionItemWrapper as ConvectionWrapper;
            if (convectionSolutionItem is not null)
            {
                // Reads FilmCoefficient.Value, the number in the quantity's own unit, while the
                // other branches ask for a named unit explicitly.
                scalarValue = convectionSolutionItem.FilmCoefficient.Value;
                return true;
            }

            var heatFlowSolutionItem = this.solutionItemWrapper as HeatFlowWrapper;
            if (heatFlowSolutionItem is not null)
            {
                // Watts is cast to double explicitly here, unlike the other branches.
                scalarValue = (double)heatFlowSolutionItem.Value.Watts;
                return true;
            }

            var heatFluxSolutionItem = this.solutionItemWrapper as HeatFluxWrapper;
            if (heatFluxSolutionItem is not null)
            {
                scalarValue = heatFluxSolutionItem.Value.WattsPerSquareMeter;
                return true;
            }

            var massflowSolutionItem = this.solutionItemWrapper as MassFlowWrapper;
            if (massflowSolutionItem is not null)
            {
                scalarValue = massflowSolutionItem.Value.KilogramsPerSecond;
                return true;
            }

            var pressureSolutionItem = this.solutionItemWrapper as PressureWrapper;
            if (pressureSolutionItem is not null)
            {
                scalarValue = pressureSolutionItem.Value.Pascals;
                return true;
            }

            // Must come before the plain temperature branch. An initial temperature is itself a
            // TemperatureWrapper, and its value is read in °C from the time manager's data at time
            // 0 rather than from the wrapper's Value.
            if (IsInitialTemperatureSolutionItem(this.solutionItemWrapper))
            {
                scalarValue = GetInitialTemperatureSystemValue(this.solutionItemWrapper);
                return true;
            }

            // Reached for plain temperature wrappers and gives degrees Celsius.
            var temperatureSolutionItem = this.solutionItemWrapper as TemperatureWrapper;
            if (temperatureSolutionItem is not null)
            {
                scalarValue = temperatureSolutionItem.Value.DegreesCelsius;
                return true;
            }

            var totalPressureSolutionItem = this.solutionItemWrapper as TotalPressureWrapper;
            if (totalPressureSolutionItem is not null)
            {
                scalarValue = totalPressureSolutionItem.Value.Pascals;
                return true;
            }

            var mass = this.solutionItemWrapper as MassWrapper;
            if (mass is not null)
            {
                scalarValue = mass.Value.Kilograms;
                return true;
            }

            var electricPotential = this.solutionItemWrapper as ElectricPotentialWrapper;
            if (electricPotential is not null)
            {
                scalarValue = electricPotential.Value.Volts;
                return true;
            }

            var currentSolutionItem = this.solutionItemWrapper as ElectricCurrentWrapper;
            if (currentSolutionItem is not null)
            {
                scalarValue = currentSolutionItem.Value.Amperes;
                return true;
            }

            var currentDensity = this.solutionItemWrapper as CurrentDensityWrapper;
            if (currentDensity is not null)
            {
                scalarValue = currentDensity.Value.AmperesPerSquareMeter;
                return true;
            }

            // No scalar wrapper type matched, so vector, support and wall items all end here with
            // scalarValue still NaN.
            return false;
        }

        /// <summary>
        /// Tries to set the scalar value of an IApolloSolutionItem instance.
        /// </summary>
        /// <param name="value">The new scalar value of the solution item.</param>
        /// <returns></returns>
        public bool TrySetScalarSolutionItemValue(double value)
        {
            // Each branch rebuilds the quantity in the same unit the scalar factory uses, so a
            // value read by TryGetScalarSolutionItemValue and written back keeps its meaning.
            var convectionSolutionItem = this.solutionItemWrapper as ConvectionWrapper;
            if (convectionSolutionItem is not null)
            {
                convectionSolutionItem.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(value);
                return true;
            }

            var heatFlowSolutionItem = this.solutionItemWrapper as HeatFlowWrapper;
            if (heatFlowSolutionItem is not null)
            {
                heatFlowSolutionItem.Value = Power.FromWatts(value);
                return true;
            }

            var heatFluxSolutionItem = this.solutionItemWrapper as HeatFluxWrapper;
            if (heatFluxSolutionItem is not null)
            {
                heatFluxSolutionItem.Value = HeatFlux.FromWattsPerSquareMeter(value);
                return true;
            }

            var massflowSolutionItem = this.solutionItemWrapper as MassFlowWrapper;
            if (massflowSolutionItem is not null)
            {
                massflowSolutionItem.Value = MassFlow.FromKilogramsPerSecond(value);
                return true;
            }

            var pressureSolutionItem = this.solutionItemWrapper as PressureWrapper;
            if (pressureSolutionItem is not null)
            {
                pressureSolutionItem.Value = Pressure.FromPascals(value);
                return true;
            }

            // For an initial temperature this updates the time data at 0 and the wrapper Value.
            // There is no return here, so execution goes on to the temperature branch below, which
            // sets the wrapper Value to the same °C value again and returns true.
            if (IsInitialTemperatureSolutionItem(this.solutionItemWrapper))
            {
                // This call throws InvalidOperationException if the item stops counting as initial
                // between the check above and the set.
                this.SetIniitalTemperatureSystemValue(value);
            }

            var temperatureSolutionItem = this.solutionItemWrapper as TemperatureWrapper;
            if (temperatureSolutionItem is not null)
            {
                temperatureSolutionItem.Value = UnitsNet.Temperature.FromDegreesCelsius(value);
                return true;
            }

            var totalPressureSolutionItem = this.solutionItemWrapper as TotalPressureWrapper;
            if (totalPressureSolutionItem is not null)
            {
                totalPressureSolutionItem.Value = Pressure.FromPascals(value);
                return true;
            }

            var mass = this.solutionItemWrapper as MassWrapper;
            if (mass is not null)
            {
                mass.Value = UnitsNet.Mass.FromKilograms(value);
                return true;
            }

            var electricPotential = this.solutionItemWrapper as ElectricPotentialWrapper;
            if (electricPotential is not null)
            {
                electricPotential.Value = UnitsNet.ElectricPotential.FromVolts(value);
                return true;
            }

            var currentSolutionItem = this.solutionItemWrapper as ElectricCurrentWrapper;
            if (currentSolutionItem is not null)
            {
                currentSolutionItem.Value = UnitsNet.ElectricCurrent.FromAmperes(value);
                return true;
            }

            var currentDensity = this.solutionItemWrapper as CurrentDensityWrapper;
            if (currentDensity is not null)
            {
                currentDensity.Value = UnitsNet.ElectricCurrentDensity.FromAmperesPerSquareMeter(value);
                return true;
            }

            // No settable scalar type matched, and nothing on the wrapper was changed.
            return false;
        }

        /// <summary>
        /// Tries to retrieve the vector value of an IApolloSolutionItem instance.
        /// </summary>
        /// <param name="vectorValue">If successfull, the vector value is assigned to this out parameter.</param>
        /// <returns></returns>
        public bool TryGetVectorSolutionItemValue(out Vector vectorValue)
        {
            // Vector.NaN is the out value whenever no vector wrapper type matches.
            vectorValue = Vector.NaN;

            var accelerationSolutionItem = this.solutionItemWrapper as AccelerationWrapper;
            if (accelerationSolutionItem is not null)
            {
                // Components are read back in the units CreateVectorSolutionItem used, here metres
                // per second squared, so the values round-trip.
                double x = accelerationSolutionItem.X.MetersPerSecondSquared;
                double y = accelerationSolutionItem.Y.MetersPerSecondSquared;
                double z = accelerationSolutionItem.Z.MetersPerSecondSquared;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var displacementSolutionItem = this.solutionItemWrapper as DisplacementWrapper;
            if (displacementSolutionItem is not null)
            {
                double x = displacementSolutionItem.X.Meters;
                double y = displacementSolutionItem.Y.Meters;
                double z = displacementSolutionItem.Z.Meters;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var forceSolutionItem = this.solutionItemWrapper as ForceWrapper;
            if (forceSolutionItem is not null)
            {
                double x = forceSolutionItem.X.Newtons;
                double y = forceSolutionItem.Y.Newtons;
                double z = forceSolutionItem.Z.Newtons;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var momentSolutionItem = this.solutionItemWrapper as MomentWrapper;
            if (momentSolutionItem is not null)
            {
                double x = momentSolutionItem.X.NewtonMeters;
                double y = momentSolutionItem.Y.NewtonMeters;
                double z = momentSolutionItem.Z.NewtonMeters;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var movingWallSolutionItem = this.solutionItemWrapper as MovingWallWrapper;
            if (movingWallSolutionItem is not null)
            {
                double x = movingWallSolutionItem.X.MetersPerSecond;
                double y = movingWallSolutionItem.Y.MetersPerSecond;
                double z = movingWallSolutionItem.Z.MetersPerSecond;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var velocitySolutionItem = this.solutionItemWrapper as VelocityWrapper;
            if (velocitySolutionItem is not null)
            {
                double x = velocitySolutionItem.X.MetersPerSecond;
                double y = velocitySolutionItem.Y.MetersPerSecond;
                double z = velocitySolutionItem.Z.MetersPerSecond;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            var rotatingWallSolutionItem = this.solutionItemWrapper as RotatingWallWrapper;
            if (rotatingWallSolutionItem is not null)
            {
                // Rotating-wall components come back in radians per second, matching how they are
                // set.
                double x = rotatingWallSolutionItem.X.RadiansPerSecond;
                double y = rotatingWallSolutionItem.Y.RadiansPerSecond;
                double z = rotatingWallSolutionItem.Z.RadiansPerSecond;
                vectorValue = new Vector(x, y, z);
                return true;
            }

            // Scalar and support types end here with vectorValue still Vector.NaN.
            return false;
        }

        /// <summary>
        /// Tries to set the vector value of an IApolloSolutionItem instance.
        /// </summary>
        /// <param name="vectorValue">The new vector value of the solution item.</param>
        /// <returns></returns>
        public bool TrySetVectorSolutionItemValue(Vector vectorValue)
        {
            // Each branch writes all three components from the vector in the unit the matching
            // vector factory uses, then returns true.
            var accelerationSolutionItem = this.solutionItemWrapper as AccelerationWrapper;
            if (accelerationSolutionItem is not null)
            {
                accelerationSolutionItem.X = Acceleration.FromMetersPerSecondSquared(vectorValue.X);
                accelerationSolutionItem.Y = Acceleration.FromMetersPerSecondSquared(vectorValue.Y);
                accelerationSolutionItem.Z = Acceleration.FromMetersPerSecondSquared(vectorValue.Z);
                return true;
            }

            var displacementSolutionItem = this.solutionItemWrapper as DisplacementWrapper;
            if (displacementSolutionItem is not null)
            {
                displacementSolutionItem.X = Length.FromMeters(vectorValue.X);
                displacementSolutionItem.Y = Length.FromMeters(vectorValue.Y);
                displacementSolutionItem.Z = Length.FromMeters(vectorValue.Z);
                return true;
            }

            var forceSolutionItem = this.solutionItemWrapper as ForceWrapper;
            if (forceSolutionItem is not null)
            {
                forceSolutionItem.X = Force.FromNewtons(vectorValue.X);
                forceSolutionItem.Y = Force.FromNewtons(vectorValue.Y);
                forceSolutionItem.Z = Force.FromNewtons(vectorValue.Z);
                return true;
            }

            var momentSolutionItem = this.solutionItemWrapper as MomentWrapper;
            if (momentSolutionItem is not null)
            {
                momentSolutionItem.X = Torque.FromNewtonMeters(vectorValue.X);
                momentSolutionItem.Y = Torque.FromNewtonMeters(vectorValue.Y);
                momentSolutionItem.Z = Torque.FromNewtonMeters(vectorValue.Z);
                return true;
            }

            var movingWallSolutionItem = this.solutionItemWrapper as MovingWallWrapper;
            if (movingWallSolutionItem is not null)
            {
                movingWallSolutionItem.X = Speed.FromMetersPerSecond(vectorValue.X);
                movingWallSolutionItem.Y = Speed.FromMetersPerSecond(vectorValue.Y);
                movingWallSolutionItem.Z = Speed.FromMetersPerSecond(vectorValue.Z);
                return true;
            }

            var velocitySolutionItem = this.solutionItemWrapper as VelocityWrapper;
            if (velocitySolutionItem is not null)
            {
                velocitySolutionItem.X = Speed.FromMetersPerSecond(vectorValue.X);
                velocitySolutionItem.Y = Speed.FromMetersPerSecond(vectorValue.Y);
                velocitySolutionItem.Z = Speed.FromMetersPerSecond(vectorValue.Z);
                return true;
            }

            var rotatingWallSolutionItem = this.solutionItemWrapper as RotatingWallWrapper;
            if (rotatingWallSolutionItem is not null)
            {
                rotatingWallSolutionItem.X = RotationalSpeed.FromRadiansPerSecond(vectorValue.X);
                rotatingWallSolutionItem.Y = RotationalSpeed.FromRadiansPerSecond(vectorValue.Y);
                rotatingWallSolutionItem.Z = RotationalSpeed.FromRadiansPerSecond(vectorValue.Z);
                return true;
            }

            // No vector wrapper type matched, and the wrapper is unchanged.
            return false;
        }

        /// <summary>
        /// Instance form of the static check, applied to the held wrapper in the current document.
        /// </summary>
        public bool IsInitialTemperatureSolutionItem()
        {
            return IsInitialTemperatureSolutionItem(this.solutionItemWrapper);
        }

        /// <summary>
        /// Check to see if solution item is a Temperature Solution Item at time 0s and interval [0, 0] (Initial Temperature).
        /// </summary>
        /// <param name="solutionItem"></param>
        /// <returns></returns>
        private static bool IsInitialTemperatureSolutionItem(SolutionItemWrapper solutionItem)
        {
            // The time manager comes from whatever document is current, so the same wrapper can
            // give different answers under different current documents.
            var timeManager = ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.TimeManager;
            var temperatureWrapper = solutionItem as TemperatureWrapper;
            // Anything that is not a TemperatureWrapper, including null, gives false without
            // asking the time manager.
            if (temperatureWrapper != null && timeManager.IsInitialCondition(temperatureWrapper))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Convenience overload that turns degrees Celsius into a Temperature. For example, 25
        /// builds an item with a 25 °C value.
        /// </summary>
        public static SolutionItemWrapper CreateInitialTemperatureSolutionItem(
                double degC,
                ICollection<LocationBase> locations,
                SolutionWrapper parentSolution)
        {
            return CreateInitialTemperatureSolutionItem(
                    UnitsNet.Temperature.FromDegreesCelsius(degC),
                    locations,
                    parentSolution);
        }

        public static SolutionItemWrapper CreateInitialTemperatureSolutionItem(
                UnitsNet.Temperature temperature,
                ICollection<LocationBase> locations,
                SolutionWrapper parentSolution)
        {
            // Builds and registers the item itself, so callers such as CreateScalarSolutionItem
            // must not register it again.
            var apolloInputs = ApolloInputManager.Instance.CurrentDocument;
            var timeManager = apolloInputs.SolutionDefinitionContext.TimeManager;

            var temperatureSolutionItemWrapper = new TemperatureWrapper(temperature);
            // The item is added to the document and solution before its time data is attached, so
            // the time manager gets a wrapper that is already registered.
            apolloInputs.AddSolutionItemAndLocation(temperatureSolutionItemWrapper, locations, parentSolution);

            // The same temperature is stored twice: as the wrapper's own Value and as a data
            // definition at time 0. GetInitialTemperatureValue reads the second one.
            timeManager.AddDataDefinition(
                    temperatureSolutionItemWrapper,
                    new TemperatureDataWrapper(temperature),
                    0d);
            // The zero-length interval from 0 to 0, together with the data at time 0, is the time
            // set-up this class creates for an initial temperature.
            timeManager.AddTimeObjectInterval(
                    temperatureSolutionItemWrapper,
                    new TimeObjectIntervalWrapper(0d, 0d));

            return temperatureSolutionItemWrapper;
        }

        // Provides a double value for legacy usage
        public static double GetInitialTemperatureSystemValue(SolutionItemWrapper solutionItem)
        {
            // The initial temperature as a plain double in degrees Celsius, for callers that work
            // with numbers. It throws like GetInitialTemperatureValue for any other item.
            return GetInitialTemperatureValue(solutionItem).DegreesCelsius;
        }

        public static UnitsNet.Temperature GetInitialTemperatureValue(SolutionItemWrapper solutionItem)
        {
            if (IsInitialTemperatureSolutionItem(solutionItem))
            {
                // The time-data pairs are keyed by time, and the entry at exactly 0d is the one
                // used.
                var tos = solutionItem as ITimeableObjectWrapper;
                var value = ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.TimeManager.GetTimeDataDefinitionPairs(tos);
                // The as cast gives null if the entry at 0 is not TemperatureDataWrapper data, and
                // reading Value then throws NullReferenceException.
                return (value[0d] as TemperatureDataWrapper).Value;
            }

            // Reached for any item the time manager does not treat as an initial temperature,
            // including plain temperature wrappers.
            throw new InvalidOperationException("Solution Item is not a Temperature Wrapper with data definition at 0 sec and interval (0, 0).");
        }

        /// <summary>
        /// Changes the value in both places it is stored. The time-0 data definition is replaced
        /// with a new TemperatureDataWrapper rather than only changed in place.
        /// </summary>
        private static void SetInitialTemperatureValue(SolutionItemWrapper solutionItem, UnitsNet.Temperature temperature)
        {
            if (solutionItem is TemperatureWrapper temperatureWrapper && IsInitialTemperatureSolutionItem(solutionItem))
            {
                var timeableObject = solutionItem as ITimeableObjectWrapper;
                var timeManager = ApolloInputManager.Instance.CurrentDocument.SolutionDefinitionContext.TimeManager;
                // Reads the current data entry at time 0, the same entry
                // GetInitialTemperatureValue returns.
                var temperatureDataWrapper = timeManager.GetTimeDataDefinitionPairs(timeableObject)[0d] as TemperatureDataWrapper;

                // Temperature value already equals this value.
                if (temperatureDataWrapper.Value == temperature)
                {
                    // Returns early when the stored value already equals the new one, leaving the
                    // time data untouched.
                    return;
                }

                // Updates the wrapper's own Value first, so the plain Value and the time data stay
                // equal.
                temperatureWrapper.Value = temperature;

                temperatureDataWrapper.Value = temperature;
                // The old data definition is removed and a new one added at time 0, so the time
                // manager ends with one entry at 0 holding the new temperature.
                timeManager.RemoveDataDefinition(timeableObject, temperatureDataWrapper);
                timeManager.AddDataDefinition(timeableObject, new TemperatureDataWrapper(temperature), 0d);
            }
            else
            {
                // Thrown for any item that is not an initial temperature, so this setter cannot
                // turn a plain temperature into an initial one.
                throw new InvalidOperationException("Solution Item is not a Temperature Wrapper with data definition at 0 sec and interval (0, 0).");
            }
        }

        public void SetInitialTemperatureValue(UnitsNet.Temperature temperature)
        {
            // Works on the held wrapper and throws InvalidOperationException for items that are
            // not initial temperatures.
            SetInitialTemperatureValue(this.solutionItemWrapper, temperature);
        }

        public void SetIniitalTemperatureSystemValue(double degC)
        {
            // Takes degrees Celsius. This is the path TrySetScalarSolutionItemValue uses for
            // initial temperatures.
            SetInitialTemperatureValue(this.solutionItemWrapper, UnitsNet.Temperature.FromDegreesCelsius(degC));
        }

        /// <summary>
        /// Builds an empty wrapper of the same ItemType and copies only the name. Subclasses can
        /// override it to return a copy of their own type.
        /// </summary>
        protected virtual IApolloSolutionItem CopySolutionItemInternal()
        {
            if (this.solutionItemWrapper == null)
            {
                return null;
            }

            // The factory gives default values, so the quantity has to be copied separately by
            // CopySolutionItem.
            var copyWrapper = SolutionItemWrapperFactory.CreateSolutionItemWrapper(this.solutionItemWrapper.ItemType);
            copyWrapper.Name = this.solutionItemWrapper.Name;

            // The insulated-face flag is not carried over, so a copy of an insulated face reports
            // HeatFlux from Type.
            return new ApolloSolutionItem(copyWrapper, false);
        }

        /// <summary>
        /// Copy a solution item.
        /// This method does not copy solution item locations.
        /// This method will add the new solution to the document but not the solution item to the solution.
        /// </summary>
        /// <returns></returns>
        public virtual IApolloSolutionItem CopySolutionItem()
        {
            // The copy is built first, and a null wrapper on this item gives a null copy.
            var copyItem = this.CopySolutionItemInternal();
            if (copyItem == null)
            {
                return null;
            }

            // The vector getter is tried before the scalar one, and only one of them is applied.
            // Support and wall items match neither and keep the factory defaults.
            if (this.TryGetVectorSolutionItemValue(out Vector vectorValue))
            {
                copyItem.TrySetVectorSolutionItemValue(vectorValue);
            }
            else if (this.TryGetScalarSolutionItemValue(out double scalarValue))
            {
                // The copy's wrapper is not given any time data here, so its scalar setter takes
                // the branch for its own type. The TryGet result from the original decides the
                // number, and the copy's type decides where it goes.
                copyItem.TrySetScalarSolutionItemValue(scalarValue);
            }

            // Locations and solution membership are not copied by this method.
            return copyItem;
        }

        public void Dispose()
        {
            // Disposes the shared wrapper, which also affects any holder that got it from
            // GetInternalType or from a repository.
            this.solutionItemWrapper.Dispose();
        }
    }
}
