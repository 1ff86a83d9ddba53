/*
 * Models a full-convection boundary condition whose film coefficient and ambient temperature are
 * stored on a solution item held by the base class. It also supplies the evaluation object created
 * from that definition and a proxy that copies it. The main constructor builds the item from raw
 * numbers in W/(m²·°C) and °C, generates locations from the given evaluations and adds the item to
 * the solution. Property setters run Backup, then write to the item, then SetModified, so the undo
 * data taken by GetUndoData can later be replayed by RestoreApolloDataImpl. The evaluation class
 * forwards its temperature to the definition, and the copy proxy saves both values so it can build
 * a fresh item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using ApolloSolutionDefinitionManaged;
using LocationBase = ApolloSolutionDefinitionManaged.LocationBase;
using UnitsNet;
using UnitsNet.Units;

namespace OblaLio
{

    [Serializable]
    public class FullConvectionConditionDef : NominalBoundaryConditionDef, ISerializable, IFullConvectionConditionDef
    {
        #region Deserialization // -----------------------------------

        protected internal FullConvectionConditionDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            // After the base writes its fields, the recorded type is switched to the versioned
            // FullConvectionConditionDef_v1 data class so later reads are routed through it.
            DeserializationProxy.SetType(info, typeof(FullConvectionConditionDef_v1));
        }

        internal void SetObjectData(FullConvectionConditionDef_v1 data)
        {
        }

        #endregion // End of Deserialization 

        //---------------------------------------------------------------------

        #region Setup  // -------------------------------------------

        public FullConvectionConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval,
            ICollection<IEvaluation> evals, double coefficient, double temperature) : base(parent)
        {
            // The solution moniker is kept so the definition can be linked back to the solution it
            // was created in.
            parentSolution = solutionEval.Moniker;
            var item = FullConvectionSolutionItem.Create();
            // Inputs are plain doubles read as W/(m²·°C) and °C; for example, 25 and 20 give an
            // item with a 25 W/(m²·°C) film coefficient and a 20 °C ambient temperature.
            item.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(coefficient);
            item.Temperature = Temperature.FromDegreesCelsius(temperature);
            SolutionItem = item;
            // The solution is assigned before GenerateLocations because its SolutionType is passed
            // in; the item joins the solution only after its values and locations are ready.
            solution = solutionEval.SolutionWrapper;
            ICollection<LocationBase> locations = GenerateLocations(parent, BoundaryConditionType.FullConvection,
                solution.SolutionType, evals);
            item.AddToSolution(solution, locations);
        }

        public FullConvectionConditionDef(IPartDef parent) : base(parent)
        {
        }

        public FullConvectionConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef,
            ISpecialResultsSolution solution, IApolloSolutionItem solutionItem)
            : base(parent, origBcDef, solution, solutionItem)
        {
        }

        public FullConvectionConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper, IApolloSolutionItem solutionItem)
                    : base(oldDef,solutionWrapper, solutionItem)
        {
        }

        public FullConvectionConditionDef(FullConvectionConditionDef other) : base(other)
        {
        }

        #endregion // End of Setup

        #region Properties // -----------------------------------------

        /// <summary>
        /// Throws rather than returning null, so a caller that has already checked SolutionItem for
        /// null fails loudly when the item belongs to another boundary-condition type.
        /// </summary>
        private IFullConvectionSolutionItem GetFullConvectionWrapper()
        {
            IFullConvectionSolutionItem item = SolutionItem as IFullConvectionSolutionItem;
            if (item == null)
                throw new InvalidOperationException("The given solution item is not a Full Convection type.");
            return item;
        }

        /// <summary>
        /// Gets or sets the coefficient of full convection
        /// </summary>
        public  override double Value
        {
            get
            {
                // With no solution item the getter reports 0 and the setter does nothing, so a
                // definition built by the parent-only constructor can be read without throwing.
                if (this.SolutionItem == null)
                    return 0d;

                return GetFullConvectionWrapper().FilmCoefficient.WattsPerSquareMeterCelsius;
            }
            set
            {
                if (this.SolutionItem == null)
                    return;

                var item = GetFullConvectionWrapper();
                // The exact equality check skips Backup and SetModified when the value is
                // unchanged, so no empty undo step is recorded.
                if (item.FilmCoefficient.WattsPerSquareMeterCelsius == value)
                    return;

                // Backup runs before the write so the undo data holds the previous coefficient.
                Backup();
                SetFilmCoefficient(item, value);
                SetModified();
            }
        }
        /// <summary>
        /// Kept apart from the setter so restoring undo data can write the value without triggering
        /// another Backup or SetModified.
        /// </summary>
        void SetFilmCoefficient(IFullConvectionSolutionItem fullConvection, double value)
        {
            fullConvection.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(value);
        }

        /// <summary>
        /// Gets or sets the temperature of full convection
        /// </summary>
        public virtual double FullConvectionTemperature 
        {
            get
            {
                if (this.SolutionItem == null)
                    return 0d;

                return GetFullConvectionWrapper().Temperature.DegreesCelsius;
            }
            set
            {
                if (this.SolutionItem == null)
                    return;

                var item = GetFullConvectionWrapper();
                // Same pattern as Value: an unchanged temperature records no undo step and no
                // modification.
                if (item.Temperature.DegreesCelsius == value)
                    return;

                Backup();
                SetFullConvectionTemperature(item, value);
                this.SetModified();
            }
        }
        void SetFullConvectionTemperature(IFullConvectionSolutionItem fullConvection, double value)
        {
            fullConvection.Temperature = Temperature.FromDegreesCelsius(value);
        }

        #endregion // End of Properties -----------------------------
         
        //---------------------------------------------------------------
        
        #region Overrides of NominalBoundaryCondition

        public override IApolloSolutionItem CopySolutionItem()
        {
            // CopySolutionItemInternal supplies the new item, and the result is null if it is
            // missing or not full convection. Otherwise both values are copied from this
            // definition's item, which must itself be full convection or GetFullConvectionWrapper
            // throws.
            var newConvectionSi = CopySolutionItemInternal() as IFullConvectionSolutionItem;
            if (newConvectionSi == null)
                return null;
            var oldConvectionSi = GetFullConvectionWrapper();
            newConvectionSi.FilmCoefficient = oldConvectionSi.FilmCoefficient;
            newConvectionSi.Temperature = oldConvectionSi.Temperature;
            return newConvectionSi;
        }

        
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FullConvectionCondition(context, this);
        }

        public override IDefinition Clone()
        {
            return new FullConvectionConditionDef(this);
        }

        /// <summary>
        /// Extends the base undo data with the ambient temperature; the coefficient is restored
        /// from the base data's Value.
        /// </summary>
        protected class ApolloFullConvectionBcUndoData : ApolloBcUndoData
        {
            internal double FullConvectionTemperature;
        }

        protected override IApolloUndoData CreateUndoData()
        {
            return new ApolloFullConvectionBcUndoData();
        }
        public override IApolloUndoData GetUndoData()
        {
            // The as-cast gives the subtype only when the base data was built through the
            // CreateUndoData override above; the temperature is added on top of the base fields.
            ApolloFullConvectionBcUndoData data = base.GetUndoData() as ApolloFullConvectionBcUndoData;
            data.FullConvectionTemperature = FullConvectionTemperature;
            return data;
        }
        protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
        {
            // The direct cast throws for undo data from another kind of condition. Both values go
            // through the raw setters, so restoring does not start a new backup.
            ApolloFullConvectionBcUndoData data = (ApolloFullConvectionBcUndoData)backedUpData;
            var item = GetFullConvectionWrapper();
            SetFilmCoefficient(item, data.Value.Value);
            SetFullConvectionTemperature(item, data.FullConvectionTemperature);
        }
        #endregion // End of Overrides of NominalBoundaryCondition

    }
    public class FullConvectionCondition : NominalBoundaryCondition, IFullConvectionCondition
    {
        #region Constructor  // -------------------------------------

        protected internal FullConvectionCondition(IEvalContext context, IFullConvectionConditionDef def) : base(context, def) { }

        /// <summary>
        /// Hides the base Definition with the typed interface; the cast holds because the
        /// constructor only accepts an IFullConvectionConditionDef.
        /// </summary>
        public new IFullConvectionConditionDef Definition => (IFullConvectionConditionDef)base.Definition;

        #endregion // End of Constructor

        /// <summary>
        /// Reads and writes go straight to the definition, so the definition's Backup and
        /// SetModified steps still apply.
        /// </summary>
        public double FullConvectionTemperature
        {
            get => this.Definition.FullConvectionTemperature;
            set => this.Definition.FullConvectionTemperature = value;
        }

        public override INominalBoundaryCondition ModifyType(BoundaryConditionType bcType)
        {
            // Locations are refreshed before Create so the new condition is built from current
            // evaluations. Vector types get Value plus two zeros, and only the first created
            // condition is returned, or null if none.
            this.Definition.UpdateSolutionItemLocations();
            if (IsVectorBCType(bcType))
                return Create(this.Parent, this.ParentSolution, this.Evals, bcType, this.Value, 0, 0).FirstOrDefault();
            return Create(this.Parent, this.ParentSolution, this.Evals, bcType, this.Value).FirstOrDefault();
        }

        public override ICopyBcProxy GetCopyBcProxy()
        {
            return new CopyFullConvBcProxy(this);
        }
    }


    /// <summary>
    /// Data when copying a FullConvectionCondition.
    /// </summary>
    [Serializable]
    public class CopyFullConvBcProxy : CopyBcProxy
    {
        protected double ambTemp;

        /// <summary>Constructor for serialization.</summary>
        protected CopyFullConvBcProxy() { }

        public CopyFullConvBcProxy(INominalBoundaryCondition origBc)
            : base(origBc)
        {
            // If the source is not a full-convection condition, bcValue keeps whatever the base
            // set and ambTemp stays 0.
            var fullConvCondition = origBc as IFullConvectionCondition;
            if (fullConvCondition != null)
            {
                bcValue = ((INominalBoundaryCondition)fullConvCondition).Value;
                ambTemp = fullConvCondition.FullConvectionTemperature;
            }
        }

        public override IApolloSolutionItem CreateNewSolutionItem()
        {
            var newSI = FullConvectionSolutionItem.Create();
            newSI.Name = this.name;
            // bcValue is read through .Value, so it must have been set by this constructor or the
            // base before an item is created.
            newSI.FilmCoefficient = HeatTransferCoefficient.FromWattsPerSquareMeterCelsius(bcValue.Value);
            newSI.Temperature = Temperature.FromDegreesCelsius(ambTemp);
            return newSI;
        }
    }
}
