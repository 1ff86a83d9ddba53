/*
 * Builds and exposes circular pattern constraints on sketch geometry. Both Create overloads follow
 * one path. They take the first selection's datum and build a CircularPatternConstraintProxyDef on
 * its master's definition, then evaluate it in the master's context. They write the new
 * evaluation's moniker onto the center curve definition found through the BasicMoniker's Id. When
 * the datum is a transform occurrence, they return the equivalent occurrence. Instance members
 * read count, angle and center from the definition and regroup the constrained DCM geometries.
 */
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.SuperSketcher.Constraints;


namespace OblaLio.Sketch
{
    ///<summary>
    /// Define a circular constraint for circular pattern
    ///</summary>
    public class CircularPatternConstraintProxy : SketchConstraintProxy, ICircularPatternConstraintProxy
    {

        protected internal CircularPatternConstraintProxy(IEvalContext context, SketchConstraintProxyDef def): base(context, def) {}

        ///<summary>
        /// Apply the circular constraint creator
        /// <param name="selections"> Geometries to be constrained </param>
        /// <param name="patternDef"> CircularPatternDef </param>
        /// <param name="value"> Total angle of the circular pattern </param>
        /// <param name="countR"> The number of the circular coppies </param>
        ///</summary>

        public static ICircularPatternConstraintProxy Create(
            IList<SketchSelection> selections,
            ISSEvaluationPatternDef patternDef, double value, int countR)
        {
            IDatum datum = selections?.GetFirstMember()?.Datum;
            IMoniker<IEvaluation> centerMoniker = patternDef?.CenterMoniker;

            // The center is later looked up by the BasicMoniker's Id, so any other moniker kind
            // returns null, as does a missing first datum.
            if (datum == null || !(centerMoniker is BasicMoniker))
            {
                return null;
            }
            ITransformOcc occurrence = datum as ITransformOcc;
            // Definition and evaluation are always built against the master's definition and
            // context, even when the selection came from an occurrence.
            IDatum original = datum.GetMaster();
            IDefinition definition = new CircularPatternConstraintProxyDef(original.Definition, datum , selections , patternDef , value , countR);
            IEvaluation newEvaluation = definition.GetEvaluation(original.Context);
            ObjectId id = definition.Document.GetObjectId((centerMoniker as BasicMoniker).Id);
            // If the Id does not resolve to a center sketch curve definition, the back-link is
            // skipped but the constraint is still created and returned.
            ICenterSketchCurveDef centerDef = definition.Document.GetDefinition(id) as ICenterSketchCurveDef;
            if (centerDef != null)
            {
                centerDef.ConstraintMoniker = newEvaluation.Moniker;
            }
            if (occurrence != null)
            {
                // The selection was an occurrence, so the master-side evaluation is mapped into
                // that occurrence's context before returning.
                newEvaluation = occurrence.GetEquivalentOccurrence(newEvaluation);
            }
            // The as-cast yields null if the evaluation does not implement
            // ICircularPatternConstraintProxy.
            return newEvaluation as ICircularPatternConstraintProxy;

        }


        ///<summary>
        /// Apply the circular constraint creator
        /// <param name="selections"> Geometries to be constrained </param>
        /// <param name="centerMoniker"> Moniker to point to the center sketched circle </param>
        /// <param name="value"> Total angle of the circular pattern </param>
        /// <param name="countR"> The number of the circular coppies </param>
        ///</summary>
        public static ICircularPatternConstraintProxy Create(IList<SketchSelection> selections, IMoniker<IEvaluation> centerMoniker, double value, int countR)
        {
            // Same steps as the pattern-def overload, except the center moniker is given directly
            // and passed to the definition instead of a pattern def.
            IDatum datum = selections?.GetFirstMember()?.Datum;

            if ( datum == null || !(centerMoniker is BasicMoniker))
            {
                return null;
            }
            ITransformOcc occurrence = datum as ITransformOcc;
            IDatum original = datum.GetMaster();
            IDefinition definition = new CircularPatternConstraintProxyDef(original.Definition, datum, selections, centerMoniker, value, countR);
            IEvaluation newEvaluation = definition.GetEvaluation(original.Context);
            ObjectId id = definition.Document.GetObjectId((centerMoniker as BasicMoniker).Id);
            ICenterSketchCurveDef centerDef = definition.Document.GetDefinition(id) as ICenterSketchCurveDef;
            if (centerDef != null)
            {
                centerDef.ConstraintMoniker = newEvaluation.Moniker;
            }
            if (occurrence != null)
            {
                newEvaluation = occurrence.GetEquivalentOccurrence(newEvaluation);
            }
            return newEvaluation as ICircularPatternConstraintProxy;


        }


        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CircularPatternConstraintProxyOcc((ITransformInstance)instance, this);
        }

        public new ICircularPatternConstraintProxyDef Definition => (ICircularPatternConstraintProxyDef) base.Definition;
        /// <summary>
        /// Resolved from the definition's center reference in this proxy's context on every read.
        /// </summary>
        public IHasCurveProxy Center => (IHasCurveProxy) Definition.Center.Resolve(Context);

        public int CountR => Definition.CountR;

        public double Value { get => Definition.Value;
            set {
                // Assignments are dropped while UndoManagerBase reports IsRolling, so the
                // definition is left as the undo or redo put it.
                if(!UndoManagerBase.Instance.IsRolling) {
                    Definition.Value = value;
                }
                
            } }

        public bool IsFullCircle => Definition.IsFullCircle;

        public IList<IList<IDCMGeometry>> GeomGroups
        {
            get
            {
                IList<IDCMGeometry> tmp = DCMGeomSelections;
                // Geometries are stored copy by copy, so element j of group i sits at i +
                // groupCount * j. For example, 6 geometries with CountR 3 give groupCount 2, group
                // 0 = indices 0, 2, 4 and group 1 = indices 1, 3, 5. Integer division drops any
                // remainder.
                int groupCount = tmp.Count / this.CountR;
                List<IList<IDCMGeometry>> ret = new List<IList<IDCMGeometry>>(groupCount);
                for (int i = 0; i < groupCount; i++)
                {
                    ret.Add(new List<IDCMGeometry>());
                    for (int j = 0; j < this.CountR; j++)
                    {
                        int index = i + groupCount * j;
                        ret[i].Add(tmp[index]);
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Explicit implementation that looks up the DCM-side proxy from the DCMDataManagerBase
        /// singleton on each access, keyed by this proxy.
        /// </summary>
        IDCMCircularPatternProxy ICircularPatternConstraintProxy.DCMHelper => (IDCMCircularPatternProxy)DCMDataManagerBase.Instance.GetDCMProxy((IGenericSCProxy)this);
    }
}
