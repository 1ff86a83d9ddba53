/*
 * Specializes the sketch constraint into a two-direction pattern whose type is always
 * constraintPatterned. It adds two step vectors, row and column counts, and the persistent id of
 * the evaluation pattern definition it drives. Changing either vector lays out every member of
 * that pattern again. Each member's transform becomes a translation of x times Vector1 plus y
 * times Vector2, with x wrapping after countX members. Evaluation creates a
 * TwoDPatternConstraintProxy paired with a DCMTwoDPatternProxy, and persistence adds these fields
 * through a TwoDPatternConstraintProxyDef_v1 record.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.DCMSketch;
using OblaLio.Serialization;
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    [Serializable]
    public class TwoDPatternConstraintProxyDef : SketchConstraintProxyDef, ITwoDPatternConstraintProxyDef
    {
        #region Fields

        private Vector vector1;
        private Vector vector2;
        private int countX;
        private int countY;
        /// <summary>
        /// Only the persistent id is kept, so the pattern definition is looked up through the
        /// document each time it is needed.
        /// </summary>
        private PersistentId ssEvaluationPattern;

        #endregion

        public TwoDPatternConstraintProxyDef(IDatumDef parent, IDatum? possibleDatumOcc,
            IList<SketchSelection> inputSelections, ISSEvaluationPatternDef patternDef, double inputDimensionValue, 
            Vector vector1, Vector vector2, int countX, int countY)
            : base(parent, possibleDatumOcc, inputSelections, ConstraintType.constraintPatterned)
        {
            this.vector1 = vector1;
            this.vector2 = vector2;
            this.countX = countX;
            this.countY = countY;
            this.ssEvaluationPattern = patternDef.PersistentId;
        }

        /// <summary>
        /// Copies the vectors, counts and pattern id from the source, while the base constructor
        /// shares the selection list.
        /// </summary>
        protected TwoDPatternConstraintProxyDef(TwoDPatternConstraintProxyDef other)
          : base((SketchConstraintProxyDef)other)
        {
          this.vector1 = other.vector1;
          this.vector2 = other.vector2;
          this.countX = other.countX;
          this.countY = other.countY;
          this.ssEvaluationPattern = other.ssEvaluationPattern;
        }

        #region Cloning

        public override IDefinition Clone()
        {
          return (IDefinition) new TwoDPatternConstraintProxyDef(this);
        }

        #endregion

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
          TwoDPatternConstraintProxy twoDpti = new TwoDPatternConstraintProxy(context, this);
          // As in the base class, the DCM pattern proxy is created and linked only when no DCM
          // helper exists yet.
          if (this.DCMHelper is null)
          {
            DCMTwoDPatternProxy dcmProxy = new DCMTwoDPatternProxy(DCMProviderManager.Instance.GetDcmProvider((IEvaluation)twoDpti).GetDCMProvider, this.ConstraintType);
            DCMDataManagerBase.Instance.AddProxyRelationship((IGenericDCMProxy)dcmProxy, (IGenericSCProxy)twoDpti);
          }
          return (IEvaluation)twoDpti;
        }

        #region Properties

        public Vector Vector1
        {
          get => this.vector1;
          set
          {
            // Compares with Equals, so an unchanged vector skips both Backup and the relayout.
            if (this.vector1.Equals((object)value))
              return;
            this.Backup();
            // The field is assigned before the loop so that Vector1 already returns the new value
            // in the translations below.
            this.vector1 = value;
            // Pattern members are taken in the order GetChildren returns them, and that order
            // decides each member's grid cell.
            var members = this.Document.GetDefinition(this.Document.GetObjectId(this.ssEvaluationPattern)).GetChildren<IEvaluationPatternMemberDef>();
            var x = 0;
            var y = 0;

            foreach (var m in members)
            {
              m.Transform = Matrix.CreateTranslation((x * this.Vector1) + (y * this.Vector2));

              // With countX 3, six members get cells (0,0),(1,0),(2,0),(0,1),(1,1),(2,1), for
              // example 2·Vector1+Vector2 for the last. When countX is zero or negative, x never
              // equals it, so y stays 0 and every member lands on the first row.
              if (++x == this.countX)
              {
                x = 0;
                y++;
              }
            }
          }
        }

        public Vector Vector2
        {
          get => this.vector2;
          set
          {
            if (this.vector2.Equals((object)value))
              return;
            this.Backup();
            this.vector2 = value;
            // Uses the same layout as the Vector1 setter, with the new Vector2 already stored.
            var members = this.Document.GetDefinition(this.Document.GetObjectId(this.ssEvaluationPattern)).GetChildren<IEvaluationPatternMemberDef>();
            var x = 0;
            var y = 0;
            foreach (var m in members)
            {
                m.Transform = Matrix.CreateTranslation((x * this.Vector1) + (y * this.Vector2));

                if (++x == this.countX)
                {
                    x = 0;
                    y++;
                }
            }
          }
        }

        public int CountX
        {
          get => this.countX;
          set
          {
            // Changing a count only stores it and calls Backup; member transforms are recomputed
            // the next time a vector changes.
            if (this.countX.Equals(value))
              return;
            this.Backup();
            this.countX = value;
          }
        }

        public int CountY
        {
            get => this.countY;
            set
            {
                if (this.countY.Equals(value))
                    return;
                this.Backup();
                this.countY = value;
            }
        }

        public PersistentId PatternId => this.ssEvaluationPattern;

        #endregion

        ITwoDPatternConstraintProxy ITwoDPatternConstraintProxyDef.GetEvaluation(
        IEvalContext context)
        {
            // Goes through the IDefinition view of this object, so the result is whatever
            // CreateEvaluation produced, here a TwoDPatternConstraintProxy.
            return (ITwoDPatternConstraintProxy) this.IDefinition.GetEvaluation(context);
        }

        #region Serialization

        public TwoDPatternConstraintProxyDef(IDeserializationProxy proxy) : base(proxy)
          {
          }

          public new void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
          {
            // The base writes the constraint type and selections first, then this method adds the
            // pattern fields and replaces the recorded type with TwoDPatternConstraintProxyDef_v1.
            base.GetObjectData(info, context);
            info.AddValue(nameof (vector1), (object) this.Vector1);
            info.AddValue(nameof (vector2), (object) this.Vector2);
            info.AddValue(nameof (countX), this.countX);
            info.AddValue(nameof (countY), this.countY);
            info.AddValue(nameof (ssEvaluationPattern), (object) this.ssEvaluationPattern);
            DeserializationProxy.SetType(info, typeof (TwoDPatternConstraintProxyDef_v1));
          }

          /// <summary>
          /// Restores only the fields this class adds.
          /// </summary>
          internal void SetObjectData(TwoDPatternConstraintProxyDef_v1 data)
          {
            this.vector1 = data.vector1;
            this.vector2 = data.vector2;
            this.countX = data.countX;
            this.countY = data.countY;
            this.ssEvaluationPattern = data.ssEvaluationPattern;

          }

        public new void OnDeserialization(object sender)
        {
          base.OnDeserialization(sender);
        }

        #endregion
    }

}
