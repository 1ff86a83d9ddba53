/*
 * Wraps a definition's subject as evaluations. Subject and SurvivingSubjects are each resolved
 * through the shared evaluation context. The wrapper passes itself as the value provider for the
 * collection conversion. It never creates occurrences, and its string form adds the subject when
 * one can be resolved.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio {
    public class MapId {
        public string Id { get; set; }
        public MapId(string id) {
            Id = id;
        }
    }
    public abstract class Wrapper : Evaluation, IWrapper, IValueProvider<IDefinition, IEvaluation> {
        protected IWrapper IWrapper {
            get { return this; }
        }
        protected internal Wrapper(IEvalContext context, IWrapperDef def)
            : base(context, def) {
        }
        /// <summary>
        /// Sealed and returning null, so no subclass can produce an occurrence for an instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return null;
        }
        public IMoniker<IWrapper> GetTargetMoniker(IEvalContext sourceContext) {
            return GetMoniker<IWrapper>(sourceContext);
        }
        public IMoniker<IWrapper> Moniker {
            get {
                return GetMoniker<IWrapper>(Context);
            }
        }
        public new IWrapperDef Definition {
            get {
                return (IWrapperDef)base.Definition;
            }
        }
        public IEvaluation Subject {
            get {
                // A definition without a subject yields null here rather than a context lookup.
                IDefinition subject = Definition.Subject;
                if (subject == null)
                    return null;
                return Context.GetEvaluation(subject);
            }
        }
        public ICollection<IEvaluation> SurvivingSubjects {
            get {
                // Passes this wrapper as the converter, whose GetValue maps each surviving subject
                // definition to its evaluation in Context.
                return CollectionHelper.ConvertAll<IDefinition, IEvaluation, Wrapper>(Definition.SurvivingSubjects, this);
            }
        }
        public IEvaluation GetValue(IDefinition def) {
            return Context.GetEvaluation(def);
        }
        protected override StringFormat StringFormat {
            get {
                StringFormat stringFormat = base.StringFormat;
                // Any exception while resolving the subject is swallowed, so the string form is
                // still returned, just without the subject property.
                try {
                    if (Subject != null)
                        stringFormat.AddProperty("subject", Subject);
                } catch (Exception) {
                }
                return stringFormat;
            }
        }
    }
}
