/*
 * Presents a Pattern seen through a transform instance: definition, parent and generator data come
 * from the underlying pattern, while members are wrapped as occurrences of the original's members.
 * Pattern queries such as the origin lookup run the shared static Pattern code on this object, so
 * they see the occurrence members and their transforms. PatternBase is read and written on the
 * master, and the parent cannot be reassigned.
 */
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    [DefaultOccurrence(Original = typeof(Pattern))]
    public class PatternOcc : Occurrence, IPatternOcc
    {
        public PatternOcc(ITransformInstance instance, IPattern original): base(instance, original)
        {
        }

        #region Boilerplate
        /// <summary>
        /// These explicit implementations cast the base Original and Master to IPatternBase, so one
        /// object satisfies both occurrence interfaces without a second lookup.
        /// </summary>
        IPatternBase IPatternBaseOcc.Original
        {
            get
            {
                return (IPatternBase)base.Original;
            }
        }
        IPatternBase IPatternBaseOcc.Master
        {
            get
            {
                return (IPatternBase)base.Master;
            }
        }
        IPatternBase IOccurrence<IPatternBase>.Original
        {
            get
            {
                return (IPatternBase)base.Original;
            }
        }
        IPatternBase IOccurrence<IPatternBase>.Master
        {
            get
            {
                return (IPatternBase)base.Master;
            }
        }

        public new IPattern Original
        {
            get { return (IPattern)base.Original; }
        }

        public new IPattern Master
        {
            get { return (IPattern)base.Master; }
        }

        public IMoniker<IPattern> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPattern>(sourceContext);
        }

        public IMoniker<IPattern> Moniker
        {
            get { return GetMoniker<IPattern>(Context); }
        }

        public new IPatternDef Definition
        {
            get { return (IPatternDef)base.Definition; }
        }

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            // An occurrence takes its place from the instance that owns it, so assigning a parent
            // here always throws.
            set { throw ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Making an occurrence of this occurrence wraps this object, so nested instances build
            // a chain of occurrences.
            return new PatternOcc((ITransformInstance)instance, this);
        }
        #endregion
        
        #region IPattern Members
        public new IList<IPatternMember> Members
        {
            get
            {
                // Members are mapped from the original's member list, so their count and order
                // follow the original and face indexes stay aligned with it.
                return GetOccurrences(Original.Members);
            }
        }

        IHasVisibility IOccurrence<IHasVisibility>.Original
        {
            get { return Original; }
        }

        IHasVisibility IOccurrence<IHasVisibility>.Master
        {
            get { return Master; }
        }

        IList<IPatternMemberBase> IPatternBase.Members
        {
            get
            {
                return GetOccurrences<IPatternMemberBase>(((IPatternBase)Original).Members);
            }
        }

        public IList<Matrix> Transforms
        {
            get
            {
                // Each transform is read from an occurrence member, in the same order as Members.
                return ListHelper.ConvertAll<IPatternMember, Matrix>(Members,
                    delegate(IPatternMember member) { return member.Transform; });
            }
        }

        /// <summary>
        /// Returns a point for something to originate from.  This is not designed to be exact.
        /// </summary>
        /// <param name="ignoreCommonFaces">When flipped, the pattern two-steps, common faces should be ignored.</param>
        /// <param name="origin">The origin point for things to fan out from, if it is found.</param>
        /// <returns>
        /// Returns the index of the pattern member that the origins are found from.
        /// Returns -1 if no origin was found.
        /// </returns>
        public int TryGetPatternOrigin(bool ignoreCommonFaces, out Point3D origin)
        {
            // The static routine works through IPattern, so this call uses the occurrence members.
            return Pattern.TryGetPatternOrigin(this, ignoreCommonFaces, out origin);
        }
        #endregion

        public PatternBase PatternBase
        {
            // Both accessors go to the master, so a value set here changes the master pattern
            // itself, not just this occurrence.
            get { return ((IPatternBase)Master).PatternBase; }
            set { ((IPatternBase)Master).PatternBase = value; }
        }
    }
}
