/*
 * Holds a convection-radiation boundary condition's data inside a solution item carrying film
 * coefficient, ambient temperature, emissivity and far-field temperature, and exposes each as a
 * double in W/m²·°C or °C. Every public setter does nothing without a solution item, skips
 * unchanged values, calls Backup, writes the item and then calls SetModified.
 * RestoreApolloDataImpl writes undo values back through the private setters, which skip both
 * Backup and SetModified. CreateUndoData supplies the subclass undo type, and GetUndoData adds the
 * two radiation values to the record the base returns.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ApolloSolutionDefinitionManaged;
using OblaLio.Geometry;
using OblaLio.Serialization;
using UnitsNet.Units;
using UnitsNet;

namespace OblaLio
{
    [Serializable]
    public class FullConvectionRadiationConditionDef : FullConvectionConditionDef, ISerializable, IFullConvectionRadiationConditionDef
    {
        protected internal FullConvectionRadiationConditionDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        /// <summary>
        /// Only the recorded type is changed, to FullConvectionRadiationConditionDef_v1; no fields
        /// of this class are added beyond what the base writes.
        /// </summary>
        public new void GetObjectData(
          SerializationInfo info,
          StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(FullConvectionRadiationConditionDef_v1));
        }

        internal void SetObjectData(FullConvectionRadiationConditionDef_v1 data)
        {
        }

        /// <summary>
        /// Builds a new condition from raw numbers, converting each to a unit quantity, for example
        /// coefficient 10 becomes 10 W/m²·°C and temperature 25 becomes 25 °C. The solution must be
        /// stored before GenerateLocations, because its SolutionType selects the locations, and the
        /// item is then added to that solution at those locations.
        /// </summary>
        public FullConvectionRadiationConditionDef(
          IPartDef parent,
          ISpecialResultsSolution solutionEval,
          ICollection<IEvaluation> evals,
          double coefficient,
          double temperature,
          double emissivity,
          double farFieldTemperature)
          : base(parent)
        {
            parentSolution = solutionEval.Moniker;
            IFullConvectionRadiationSolutionItem obj = FullConvectionRadiationSolutionItem.Create();
            obj.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(coefficient);
            obj.Temperature = Temperature.FromDegreesCelsius(temperature);
            obj.Emissivity = emissivity;
            obj.FarfieldTemperature = Temperature.FromDegreesCelsius(farFieldTemperature);
            SolutionItem = obj;
            solution = solutionEval.SolutionWrapper;
            ICollection<LocationBase> locations = GenerateLocations(parent, BoundaryConditionType.FullConvectionRadiation, solution.SolutionType, evals);
            obj.AddToSolution(solution, locations);
        }

        public FullConvectionRadiationConditionDef(
          IPartDef parent,
          INominalBoundaryConditionDef origBcDef,
          ISpecialResultsSolution solution,
          IApolloSolutionItem solutionItem)
          : base(parent, origBcDef, solution, solutionItem)
        {
        }

        /// <summary>
        /// Copy constructor behind Clone; all copying is left to the base constructor.
        /// </summary>
        public FullConvectionRadiationConditionDef(
          FullConvectionRadiationConditionDef other)
          : base(other)
        {
        }

        /// <summary>
        /// A null SolutionItem also fails the type test and throws, which is why the property
        /// accessors check for null before calling this.
        /// </summary>
        private IFullConvectionRadiationSolutionItem GetFullConvectionRadiationWrapper()
        {
            if (!(SolutionItem is IFullConvectionRadiationSolutionItem fullConvectionRadiationWrapper))
            {
                throw new InvalidOperationException("The given solution item is not FullConvectionRadiationWrapper.");
            }
            return fullConvectionRadiationWrapper;
        }

        /// <summary>
        /// Film coefficient in W/m²·°C, read as 0.0 when no solution item exists. The setter
        /// compares doubles exactly, so writing 10.0 over a stored 10.0 returns early with no
        /// backup and no modified flag.
        /// </summary>
        public override double Value
        {
            get
            {
                return SolutionItem == null ? 0.0 : GetFullConvectionRadiationWrapper().FilmCoefficient.WattsPerSquareMeterCelsius;
            }
            set
            {
                if (SolutionItem == null)
                {
                    return;
                }

                var fullConvectionRadiationWrapper = GetFullConvectionRadiationWrapper();
                if (fullConvectionRadiationWrapper.FilmCoefficient.WattsPerSquareMeterCelsius == value)
                {
                    return;
                }

                // Backup is called before the item changes, so whatever it records reflects the
                // state before this edit, and SetModified comes only after the write.
                Backup();
                SetFilmCoefficient(fullConvectionRadiationWrapper, value);
                SetModified();
            }
        }

        /// <summary>
        /// Writes without Backup or SetModified, so the property setter and undo restore can share
        /// it without a restore creating a fresh backup.
        /// </summary>
        private void SetFilmCoefficient(IFullConvectionRadiationSolutionItem fullConvRadiation, double value)
        {
            fullConvRadiation.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(value);
        }

        /// <summary>
        /// Convection ambient temperature in °C, following the same null guard, equality skip and
        /// backup order as Value.
        /// </summary>
        public override double FullConvectionTemperature
        {
            get
            {
                return SolutionItem == null ? 0.0 : GetFullConvectionRadiationWrapper().Temperature.DegreesCelsius;
            }
            set
            {
                if (SolutionItem == null)
                {
                    return;
                }

                var fullConvectionRadiationWrapper = GetFullConvectionRadiationWrapper();
                if (fullConvectionRadiationWrapper.Temperature.DegreesCelsius == value)
                {
                    return;
                }

                Backup();
                SetFullConvectionTemperature(fullConvectionRadiationWrapper, value);
                SetModified();
            }
        }

        private void SetFullConvectionTemperature(IFullConvectionRadiationSolutionItem fullConvRadiation, double value)
        {
            fullConvRadiation.Temperature = Temperature.FromDegreesCelsius(value);
        }

        /// <summary>
        /// Emissivity is stored as a plain double with no unit conversion and no range check here.
        /// </summary>
        public double Emissivity
        {
            get
            {
                return SolutionItem == null ? 0.0 : GetFullConvectionRadiationWrapper().Emissivity;
            }
            set
            {
                if (SolutionItem == null)
                {
                    return;
                }

                var fullConvectionRadiationWrapper = GetFullConvectionRadiationWrapper();
                if (fullConvectionRadiationWrapper.Emissivity == value)
                {
                    return;
                }

                Backup();
                SetEmissivity(fullConvectionRadiationWrapper, value);
                SetModified();
            }
        }

        private void SetEmissivity(IFullConvectionRadiationSolutionItem fullConvRadiation, double value)
        {
            fullConvRadiation.Emissivity = value;
        }

        /// <summary>
        /// Far-field temperature in °C: for example, setting 300 stores
        /// Temperature.FromDegreesCelsius(300) and reading it back returns 300 through
        /// DegreesCelsius.
        /// </summary>
        public double FarfieldTemperature
        {
            get
            {
                return SolutionItem == null ? 0.0 : GetFullConvectionRadiationWrapper().FarfieldTemperature.DegreesCelsius;
            }
            set
            {
                if (SolutionItem == null)
                {
                    return;
                }

                var fullConvectionRadiationWrapper = GetFullConvectionRadiationWrapper();
                if (fullConvectionRadiationWrapper.FarfieldTemperature.DegreesCelsius == value)
                {
                    return;
                }

                Backup();
                SetFarfieldTemperature(fullConvectionRadiationWrapper, value);
                SetModified();
            }
        }

        private void SetFarfieldTemperature(IFullConvectionRadiationSolutionItem fullConvRadiation, double value)
        {
            fullConvRadiation.FarfieldTemperature = Temperature.FromDegreesCelsius(value);
        }

        /// <summary>
        /// The base helper supplies a new item, and null is returned when that item is not a
        /// convection-radiation type. The four values are then copied from the current item, which
        /// must exist and have the right type, or GetFullConvectionRadiationWrapper throws.
        /// </summary>
        public override IApolloSolutionItem CopySolutionItem()
        {
            if (!(CopySolutionItemInternal() is IFullConvectionRadiationSolutionItem fullConvectionRadiationWrapper))
            {
                return null;
            }
            IFullConvectionRadiationSolutionItem objectForCopy = GetFullConvectionRadiationWrapper();
            fullConvectionRadiationWrapper.Emissivity = objectForCopy.Emissivity;
            fullConvectionRadiationWrapper.FarfieldTemperature = objectForCopy.FarfieldTemperature;
            fullConvectionRadiationWrapper.FilmCoefficient = objectForCopy.FilmCoefficient;
            fullConvectionRadiationWrapper.Temperature = objectForCopy.Temperature;
            return fullConvectionRadiationWrapper;
        }

        /// <summary>
        /// Sealed, so every evaluation built from this definition is a
        /// FullConvectionRadiationCondition over the same definition object.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FullConvectionRadiationCondition(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new FullConvectionRadiationConditionDef(this);
        }

        /// <summary>
        /// Supplies the subclass undo type so there is room for emissivity and far-field
        /// temperature next to the base fields.
        /// </summary>
        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloFullConvectionRadiationBcUndoData();
        }

        public override IApolloUndoData GetUndoData()
        {
            // Both extra values come from the public getters, so they read as 0.0 when there is no
            // solution item.
            ApolloFullConvectionRadiationBcUndoData undoData = base.GetUndoData() as ApolloFullConvectionRadiationBcUndoData;
            undoData.Emissivity = Emissivity;
            undoData.FarfieldTemperature = FarfieldTemperature;
            return undoData;
        }

        protected override void RestoreApolloDataImpl(
          IApolloUndoData backedUpData)
        {
            // Any other undo data type fails this cast with an InvalidCastException, and all four
            // values are then written back through the private setters.
            ApolloFullConvectionRadiationBcUndoData convectionRadiationBcUndoData = (ApolloFullConvectionRadiationBcUndoData)backedUpData;
            IFullConvectionRadiationSolutionItem convectionRadiationWrapper = GetFullConvectionRadiationWrapper();
            SetFilmCoefficient(convectionRadiationWrapper, (double)convectionRadiationBcUndoData.Value);
            SetFullConvectionTemperature(convectionRadiationWrapper, convectionRadiationBcUndoData.FullConvectionTemperature);
            SetEmissivity(convectionRadiationWrapper, convectionRadiationBcUndoData.Emissivity);
            SetFarfieldTemperature(convectionRadiationWrapper, convectionRadiationBcUndoData.FarfieldTemperature);
        }

        /// <summary>
        /// Undo record extending the convection record with the two radiation values.
        /// </summary>
        protected class ApolloFullConvectionRadiationBcUndoData : ApolloFullConvectionBcUndoData
        {
            internal double Emissivity;
            internal double FarfieldTemperature;
        }
    }
}
