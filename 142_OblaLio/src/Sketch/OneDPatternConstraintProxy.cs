/*
 * Builds one-dimensional pattern constraint proxies and groups their solver geometry into pattern
 * rows. Create follows the usual proxy route: it finds the datum that owns the first selection,
 * evaluates a new definition carrying the pattern, direction vector and column count, and maps the
 * result into the transform occurrence when there is one. Vector and CountX read through to the
 * definition, and GeomGroups splits the flat geometry list using CountX.
 */
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class OneDPatternConstraintProxy : SketchConstraintProxy, IOneDPatternConstraintProxy, ISCOneDPatternProxy
    {
        protected internal OneDPatternConstraintProxy(IEvalContext context, SketchConstraintProxyDef def) : base(context, def)
        {
        }

        public static IOneDPatternConstraintProxy Create(IList<SketchSelection> selections, ISSEvaluationPatternDef patternDef, Vector vector, int countX)
        {
            IDatum parent = selections.GetFirstMember().CurveContainer.GetParent<IDatum>();
            if (parent == null)
            {
                return null;
            }
            ITransformOcc transformOcc = parent as ITransformOcc;
            IOneDPatternConstraintProxy result = new OneDPatternConstraintProxyDef(Occurrence.GetMaster(parent).Definition, parent, selections, patternDef, 1.0, vector, countX).GetEvaluation(parent.Context) as IOneDPatternConstraintProxy;
            if (transformOcc != null)
            {
                result = ((IOccurrence)transformOcc).GetEquivalentOccurrence(result);
            }
            return result;
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new OblaLio.SuperSketcher.Constraints.OneDPatternConstraintProxyOcc((ITransformInstance)instance, this);
        }

        public IOneDPatternConstraintProxyDef Definition
        {
            get
            {
                return (IOneDPatternConstraintProxyDef)base.Definition;
            }
        }

        /// <summary>
        /// Setting Vector writes to the definition, so the change is stored there rather than on
        /// this proxy.
        /// </summary>
        public Vector Vector { get => Definition.Vector; set => Definition.Vector = value; }
        public int CountX { get => Definition.CountX; }
        public IList<IList<IDCMGeometry>> GeomGroups
        {
            get
            {
                IList<IDCMGeometry> geometries = DCMGeomSelections;
                // This is integer division. With 7 geometries and CountX 3, countY is 2, and the
                // seventh geometry falls outside every group.
                int countY = geometries.Count / CountX;
                List<IList<IDCMGeometry>> list = new List<IList<IDCMGeometry>>(countY);
                for (int i = 0; i < countY; i++)
                {
                    list.Add(new List<IDCMGeometry>());
                    for (int j = 0; j < CountX; j++)
                    {
                        // The flat list is read column by column: group i takes every countY-th
                        // element starting at i. For example, 6 geometries with CountX 3 give the
                        // groups {0,2,4} and {1,3,5}.
                        int index = i + countY * j;
                        list[i].Add(geometries[index]);
                    }
                }
                return list;
            }
        }
    }
}
