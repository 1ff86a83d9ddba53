/*
 * Identifies an evaluation seen through an instance: the instance moniker picks an instance in the
 * current context and the original moniker picks an evaluation inside that instance's source
 * context. Resolve and ResolveSurvivors follow that two-step path and wrap the result through the
 * instance's GetOccurrence, while ResolvesTo checks an existing occurrence against both parts. The
 * original may itself be an occurrence moniker, and GetPathAndMaster unwinds such a chain.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    [System.Xml.Serialization.XmlType("OccurrenceMoniker")]
    public class OccurrenceMoniker<TEvaluation> : Moniker<TEvaluation>, IOccurrenceMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Selects the instance in the caller's context; the only part consulted for inter-document
        /// relationships.
        /// </summary>
        private readonly IMoniker<IInstance> instanceMoniker;
        /// <summary>
        /// Selects the evaluation inside the instance's source; may itself be an OccurrenceMoniker,
        /// forming a nested chain.
        /// </summary>
        private readonly IMoniker<TEvaluation> originalMoniker;

        public OccurrenceMoniker(IMoniker<IInstance> instanceMoniker, IMoniker<TEvaluation> originalMoniker)
        {
            this.instanceMoniker = instanceMoniker;
            this.originalMoniker = originalMoniker;
        }

        protected OccurrenceMoniker()
        { }

        /// <summary>
        /// True only for an IOccurrence&lt;TEvaluation&gt; whose root instance and original both
        /// match; any other evaluation, including null, gives false.
        /// </summary>
        public override bool ResolvesTo(IEvaluation eval)
        {
            while (true)
            {
                IOccurrence<TEvaluation> occurrence = eval as IOccurrence<TEvaluation>;
                if (occurrence == null)
                    return false;
                return
                    this.instanceMoniker.ResolvesTo(occurrence.RootInstance) &&
                    this.originalMoniker.ResolvesTo(occurrence.Original);
            }
        }
        public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return OccurrenceMonikerHelper.IsDirectlyResolvable(doc, def, this.instanceMoniker, this.originalMoniker);
        }

        /// <summary>
        /// A null instance moniker counts as no relationship; the original moniker is not
        /// consulted.
        /// </summary>
        protected override bool HasInterDocRelationshipCore
        {
            get
            {
                return this.instanceMoniker != null && this.instanceMoniker.HasInterDocRelationship;
            }
        }

        public override InterDocRelationship InterDocRelationship
        {
            get
            {
                return this.instanceMoniker.InterDocRelationship;
            }
        }

        /// <summary>
        /// Any of three steps can end in null: no instance, an instance without a Source, or no
        /// original in the source's context. Only then is the original wrapped as the instance's
        /// occurrence.
        /// </summary>
        public override IEvaluation Resolve(IEvalContext context)
        {
            while (true)
            {
                IInstance instance = this.instanceMoniker.Resolve(context);
                if (instance == null)
                    return null;
                if (instance.Source == null)
                    return null;
                IEvalContext subContext = instance.Source.Context;
                TEvaluation orig = this.originalMoniker.Resolve(subContext);
                if (orig == null)
                    return null;
                return instance.GetOccurrence(orig);
            }
        }

        /// <summary>
        /// Unlike Resolve, a missing instance or source yields the shared empty collection rather
        /// than null; each survivor of the original is converted to an occurrence of that same
        /// instance.
        /// </summary>
        public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
        {
            while (true)
            {
                IInstance instance = this.instanceMoniker.Resolve(context);
                if (instance == null || instance.Source == null)
                    return Collections.EmptyCollection<IEvaluation>.Default;
                IEvalContext subContext = instance.Source.Context;
                return Collections.CollectionHelper.ConvertAll(this.originalMoniker.ResolveSurvivors(subContext),
                    new Converter<TEvaluation, IEvaluation>(instance.GetOccurrence));
            }
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            return new OccurrenceMoniker<TOtherEvaluation>(this.instanceMoniker,
                this.originalMoniker.ConvertToTypedMoniker<TOtherEvaluation>());
        }

        public override string ToString()
        {
            // BriefStringOutput is set for the using block, which covers the nested monikers'
            // ToString calls; doubled braces print literally, as in 'OccurrenceMoniker: instance
            // {X}, original {Y}'.
            using (new SetFlag(Moniker.BriefStringOutput, true))
            {
                return string.Format("OccurrenceMoniker: instance {{{0}}}, original {{{1}}}", this.instanceMoniker, this.originalMoniker);
            }
        }

        /// <summary>
        /// Needs the same closed generic type and equal parts in the same roles; an
        /// OccurrenceMoniker over another evaluation type is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            while (true)
            {
                OccurrenceMoniker<TEvaluation> that = obj as OccurrenceMoniker<TEvaluation>;
                if (that == null)
                    return false;
                return this.instanceMoniker.Equals(that.instanceMoniker) && this.originalMoniker.Equals(that.originalMoniker);
            }
        }

        public override int GetHashCode()
        {
            return this.instanceMoniker.GetHashCode() ^ this.originalMoniker.GetHashCode();
        }

        public IMoniker<IInstance> InstanceMoniker
        {
            get { return this.instanceMoniker; }
        }

        public IMoniker<TEvaluation> OriginalMoniker
        {
            get { return this.originalMoniker; }
        }

        #region IMoniker<IOccurrence<TEvaluation>> Members

        IOccurrence<TEvaluation> IMoniker<IOccurrence<TEvaluation>>.Resolve(IEvalContext context)
        {
            // The cast throws InvalidCastException if the resolved evaluation is not an
            // IOccurrence<TEvaluation>; a null result passes through.
            return (IOccurrence<TEvaluation>)Resolve(context);
        }

        ICollection<IOccurrence<TEvaluation>> IMoniker<IOccurrence<TEvaluation>>.ResolveSurvivors(IEvalContext context)
        {
            Collections.LazyList<IOccurrence<TEvaluation>> list =
                new Collections.LazyList<IOccurrence<TEvaluation>>(
                    Collections.Walk.Filter<IOccurrence<TEvaluation>>(ResolveSurvivors(context)));
            return list.List;
        }

        #endregion

        /// <summary>
        /// Unwinds nested occurrence monikers from outside in, appending each level's instance
        /// moniker to path; masterMoniker ends as the innermost original that is not an
        /// OccurrenceMoniker&lt;T&gt;. While each instance moniker is the same object as the
        /// supplied entry at that depth no list is built; at the first mismatch the matched prefix
        /// is copied into a new list. For example, chain iA, iB with master m and supplied [iA, iX]
        /// gives [iA, iB] and m.
        /// </summary>
        public static void GetPathAndMaster<T>(IMoniker<T> possibleOccMoniker, ref IList<IMoniker<IInstance>> path, out IMoniker<T> masterMoniker) where T : class, IEvaluation
        {
            while (true)
            {
                OccurrenceMoniker<T> occMon = possibleOccMoniker as OccurrenceMoniker<T>;
                IList<IMoniker<IInstance>> suppliedPath = path;
                if (occMon != null)
                {
                    path = null;
                    masterMoniker = null;
                    int buildPath = 0;
                    while (occMon != null)
                    {
                        if (path != null)
                        {
                            path.Add(occMon.instanceMoniker);
                        }
                        else if (suppliedPath == null || suppliedPath.Count <= buildPath || !ReferenceEquals(suppliedPath[buildPath], occMon.instanceMoniker))
                        {
                            path = new List<IMoniker<IInstance>>();
                            if (suppliedPath != null)
                            {
                                for (int i = 0; i < buildPath; ++i)
                                    path.Add(suppliedPath[i]);
                            }
                            path.Add(occMon.instanceMoniker);
                        }
                        ++buildPath;
                        masterMoniker = occMon.originalMoniker;
                        occMon = occMon.originalMoniker as OccurrenceMoniker<T>;
                    }
                    // Every level matched, so the caller's own list is returned, including any
                    // entries past the chain's depth.
                    if (path == null)
                        path = suppliedPath;
                }
                else
                {
                    // A plain moniker is its own master with an empty instance path.
                    path = Collections.EmptyArray<IMoniker<IInstance>>.Default;
                    masterMoniker = possibleOccMoniker;
                }
                return;
            }
        }
    }
}
