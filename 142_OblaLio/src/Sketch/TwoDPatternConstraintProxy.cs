/*
 * Creates and describes a two-dimensional grid pattern constraint proxy for sketch geometry.
 * Create finds the datum that owns the first selection, builds a definition from the selections,
 * pattern definition, two direction vectors and two counts, and evaluates it in the datum's
 * context. When the datum is an occurrence, Create returns the matching occurrence of the proxy.
 * GeomGroups regroups the flat selected DCM geometry so that each group holds one source and all
 * of its copies across the grid. The vectors read and write through the definition, while the
 * counts can only be read.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.SuperSketcher.Constraints;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Evaluation of a 2D pattern constraint proxy, whose settings are held in its definition.
    /// </summary>
    public class TwoDPatternConstraintProxy : SketchConstraintProxy, ITwoDPatternConstraintProxy, ISCTwoDPatternProxy
    {
        #region Constructors

        /// <summary>
        /// Constructor for TwoDPatternConstraintProxy taking proxy def
        /// </summary>
        /// <param name="context">evaluation context</param>
        /// <param name="def">TwoDPatternConstraintProxy definition</param>
        protected internal TwoDPatternConstraintProxy(IEvalContext context, SketchConstraintProxyDef def) : base(context, def) { }

        #endregion Constructors

        #region Operations

        /// <summary>
        /// create a ITwoDPatternConstraintProxy evaluation with an input SSEvaluationPattern definition
        /// </summary>
        /// <param name="selections">sketch selection input</param>
        /// <param name="patternDef">supersketch evaluation pattern definition</param>
        public static ITwoDPatternConstraintProxy Create(IList<SketchSelection> selections, ISSEvaluationPatternDef patternDef, Vector vector1, Vector vector2, int countx, int county)
        {
            // The owning datum is taken from the container of the first selection only.
            IDatum datum = selections.GetFirstMember().CurveContainer.GetParent<IDatum>();
            if (datum == null) return null;
            ITransformOcc datumOcc = datum as ITransformOcc;
            var def = new TwoDPatternConstraintProxyDef(datum.GetMaster().Definition, datum, selections, patternDef, 1.0, vector1, vector2, countx, county);
            ITwoDPatternConstraintProxy twoDPatternConstraintProxy = def.GetEvaluation(datum.Context) as ITwoDPatternConstraintProxy;
            // When the datum is an occurrence, the proxy evaluated on the master is swapped for
            // its equivalent occurrence, so the caller gets an object in the same instance context
            // as the selection.
            if (datumOcc != null)
                twoDPatternConstraintProxy = datumOcc.GetEquivalentOccurrence(twoDPatternConstraintProxy);
            return twoDPatternConstraintProxy;
        }

        #endregion Operations

        #region Methods

        /// <inheritdoc />
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, otherwise the cast throws
            // InvalidCastException.
            return new TwoDPatternConstraintProxyOcc((ITransformInstance)instance, this);
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// def of the object
        /// </summary>
        public new ITwoDPatternConstraintProxyDef Definition { get { return (ITwoDPatternConstraintProxyDef)base.Definition; } }

        /// <summary>
        /// GeomGroups to be cloned by 2D pattern, each group's size is 1
        /// </summary>
        public IList<IList<IDCMGeometry>> GeomGroups
        {
            get
            {
                var groups = DCMGeomSelections;
                // Each group has CountX * CountY entries, and integer division drops any
                // remainder; for example, 12 geometries with CountX 2 and CountY 3 give 2 groups.
                var groupCount = groups.Count / (CountX * CountY);
                var result = new List<IList<IDCMGeometry>>(groupCount);
                for (int i = 0; i < groupCount; i++)
                {
                    result.Add(new List<IDCMGeometry>());
                    for (int j = 0; j < CountX; j++)
                    {
                        for (int k = 0; k < CountY; k++)
                        {
                            // In the flat list the group index varies fastest, then Y, then X.
                            // With 2 groups, CountX 2 and CountY 3, group 0 collects indices 0, 2,
                            // 4 when j is 0 and 6, 8, 10 when j is 1.
                            var index = i + groupCount * k + groupCount * CountY * j;
                            result[i].Add(groups[index]);
                        }
                    }
                }
                return result;
            }
        }

        /// <inheritdoc />
        public Vector Vector1 { get { return this.Definition.Vector1; } set { this.Definition.Vector1 = value; } }
        /// <inheritdoc />
        public Vector Vector2 { get { return this.Definition.Vector2; } set { this.Definition.Vector2 = value; } }
        /// <inheritdoc />
        public int CountX { get { return this.Definition.CountX; } }
        /// <inheritdoc />
        public int CountY { get { return this.Definition.CountY; } }
        #endregion Properties
    }
}
