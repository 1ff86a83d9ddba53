/*
 * Represents a point pattern as it appears through a transform instance. Members are occurrences
 * of the original pattern's members. Transforms and the origin are derived from those occurrences,
 * using the same static helper as PointPattern. The path is the master's path carried by
 * TransformFromMaster. Transform comes from the original and the pattern base from the master, so
 * setting PatternBase here changes the master's definition.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    public class PointPatternOcc : TransformOcc, IPointPatternOcc, IHasDrawMethods
    {
        public PointPatternOcc(ITransformInstance instance, IPointPattern original) : base(instance, original) { }

        public IList<IPointPatternMember> Members
        {
            get
            {
                // Each member of the original pattern is mapped to its occurrence in this
                // instance.
                return GetOccurrences<IPointPatternMember>(Original.Members);
            }
        }

        IPatternBase IOccurrence<IPatternBase>.Original
        {
            get
            {
                return Original;
            }
        }
        IPatternBase IOccurrence<IPatternBase>.Master
        {
            get
            {
                return Master;
            }
        }
        public new IPointPattern Original
        {
            get
            {
                return (IPointPattern)base.Original;
            }
        }
        public new IPointPattern Master
        {
            get
            {
                return (IPointPattern)base.Master;
            }
        }
        IPatternBase IPatternBaseOcc.Original
        {
            get
            {
                return Original;
            }
        }
        IPatternBase IPatternBaseOcc.Master
        {
            get
            {
                return Master;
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
        public new IPart Parent
        {
            get
            {
                return (IPart)base.Parent;
            }
            set
            {
                throw ErrorNotSupported;
            }
        }

        public Matrix Transform
        {
            get
            {
                return Original.Transform;
            }
        }

        public ITrimmedCurve Path
        {
            get
            {
                // Built anew on each read from the master's cached path.
                return TrimmedCurve.Create(Master.Path, TransformFromMaster);
            }
        }

        IList<IPatternMemberBase> IPatternBase.Members
        {
            get
            {
                // The base-typed member list is built the same way, through the original's
                // IPatternBase view.
                return GetOccurrences<IPatternMemberBase>(((IPatternBase)Original).Members);
            }
        }

        public IList<Matrix> Transforms
        {
            get
            {
                // Each member occurrence returns its original's Transform, so these matrices match
                // those of the original pattern.
                return ListHelper.ConvertAll<IPointPatternMember, Matrix>(Members, delegate (IPointPatternMember member) {
                    return member.Transform;
                }
                );
            }
        }

        public int TryGetPatternOrigin(bool ignoreCommonFaces, out Point3D origin)
        {
            // The origin is the first member occurrence's Position, or -1 with Point3D.Origin when
            // the pattern has no members.
            return PointPattern.TryGetPatternOrigin(this, ignoreCommonFaces, out origin);
        }

        public PatternBase PatternBase
        {
            get
            {
                return Master.PatternBase;
            }
            // Writes through to the master, so every occurrence that reads this master sees the
            // new value.
            set
            {
                Master.PatternBase = value;
            }
        }

        ICollection<IEvaluation> IHasDrawMethods.GetItemsToDraw()
        {
            // Drawing uses this occurrence's own point-member children, not the Members list
            // mapped from the original.
            return ListHelper.ConvertAll<IPointPatternMember, IEvaluation>(GetChildren<IPointPatternMember>());
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nested occurrences take this occurrence as their original.
            return new PointPatternOcc((ITransformInstance)instance, this);
        }
    }
}
