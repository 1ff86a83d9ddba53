/*
 * Represents a pattern of points placed along a path, held as an evaluation in a context. Create
 * builds a definition from the parent's definition and a transform, evaluates it in the parent's
 * context and only then attaches the generator. Members are the evaluation's point-member
 * children, and Transforms and the origin are derived from them. Path is fetched lazily from the
 * pattern base's generator and cached until Update clears it. Occurrences of the pattern are built
 * as PointPatternOcc.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;

using System.Collections;

namespace OblaLio
{
    public class PointPattern: Evaluation, IPointPattern, IHasDrawMethods, IDeleteParent
    {
        public static IPointPattern Create(IEvaluation parent, Matrix transform, IPatternGenerator generator)
        {
            IPointPatternDef def = new PointPatternDef(parent.Definition, transform);
            // The result of evaluating in the parent's context is cast, so a definition that
            // yields another evaluation type throws InvalidCastException here.
            IPointPattern result = (IPointPattern)def.GetEvaluation(parent.Context);

            // The generator is attached through the evaluated result because PatternBase is kept
            // on the definition that the evaluation exposes.
            PatternBase.SetPatternBase(result, generator);

            return result;
        }

        protected internal PointPattern(IEvalContext context, IPointPatternDef def) : base(context, def) { }

        ICollection<IEvaluation> IHasDrawMethods.GetItemsToDraw()
        {
            return ListHelper.ConvertAll<IPointPatternMember, IEvaluation>(GetChildren<IPointPatternMember>());
        }

        IList<IPatternMemberBase> IPatternBase.Members
        {
            get
            {
                return GetChildren<IPatternMemberBase>();
            }
        }

        public IList<Matrix> Transforms
        {
            get
            {
                // One matrix per member, in the order of Members; each member's Transform already
                // has this pattern's Transform multiplied in.
                return ListHelper.ConvertAll<IPointPatternMember, Matrix>(Members, delegate (IPointPatternMember member) {
                    return member.Transform;
                }
                );
            }
        }

        public int TryGetPatternOrigin(bool ignoreCommonFaces, out Point3D origin)
        {
            return PointPattern.TryGetPatternOrigin(this, ignoreCommonFaces, out origin);
        }

        /// <summary>
        /// Shared by PointPattern and PointPatternOcc. Returns -1 and leaves origin at
        /// Point3D.Origin when there are no members. Otherwise it returns 0 with the first member's
        /// Position, e.g. members at (1,0,0) and (2,0,0) give (1,0,0).
        /// </summary>
        public static int TryGetPatternOrigin(IPointPattern pattern, bool ignoreCommonFaces, out Point3D origin)
        {
            origin = Point3D.Origin;
            if (pattern.Members.Count == 0)
            {
                return -1;
            }
            origin = pattern.Members[0].Position;
            return 0;
        }

        public IPatternGenerator Generator
        {
            get
            {
                return PatternBaseHelper.GetGenerator(this);
            }
        }

        /// <summary>
        /// Kept on the definition rather than on this evaluation, which is how PointPatternOcc
        /// reaches the same value through its master.
        /// </summary>
        public PatternBase PatternBase
        {
            get
            {
                return Definition.PatternBase;
            }
            set
            {
                Definition.PatternBase = value;
            }
        }

        public IList<IPointPatternMember> Members
        {
            get
            {
                return GetChildren<IPointPatternMember>();
            }
        }

        public IMoniker<IPointPattern> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IPointPattern>(sourceContext); ;
        }
        public IMoniker<IPointPattern> Moniker
        {
            get
            {
                return base.GetMoniker<IPointPattern>(Context);
            }
        }
        public IPointPatternDef Definition
        {
            get
            {
                return (IPointPatternDef)base.Definition;
            }
        }
        public IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        public Matrix Transform
        {
            get
            {
                return Definition.Transform;
            }
        }

        private ITrimmedCurve path;
        public ITrimmedCurve Path
        {
            get
            {
                CheckUpdate();
                if (path == null)
                {
                    // The generator is requested with a null argument, the identity matrix and the
                    // current member count. Only a CurvedPatternGenerator carries a curve, so any
                    // other generator yields null and nothing is cached, and the next read asks
                    // again.
                    CurvedPatternGenerator gen = PatternBase.GetGenerator(Context, null, Matrix.Identity, Members.Count) as CurvedPatternGenerator;
                    if (gen == null)
                        return null;
                    path = gen.TrimmedCurve;
                }
                return path;
            }
        }

        private CachedDataState cachedDataState;

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        public new void RecordUpdateState(IUpdateState state)
        {
            // The pattern base's state goes into the same update state before the evaluation's
            // own.
            PatternBase.RecordUpdateState(Context, state);
            base.RecordUpdateState(state);
        }
        public new void Update()
        {
            base.Update();
            // Clearing the cached path makes the next Path read rebuild it from the generator.
            path = null;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PointPatternOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returning false lets PointPatternMember.Delete go on to its normal deletion.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            return false;
        }
    }
}
