/*
 * Derived value defined by a measure script: each query re-runs the script through
 * ParameterScriptHelper against the document in the given context. IsValid, GetValue and
 * GetValueInfo all depend on TryGetValueFromMeasureScript succeeding. Remapping rewrites the
 * script against the old document and keeps the copy only if the new script still yields a value
 * in the new document. Equality, dependency checks, freezing, aggregation and moniker remapping
 * throw NotImplementedException.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    using OblaLio.Numeric;
    using OblaLio.Serialization;

    [Serializable]
    public class ScriptToolProxyDerivedValue : DerivedValueBase<double>
    {
        /// <summary>
        /// The only state; every result is recomputed from this script and a document.
        /// </summary>
        private string measureScript;

        public ScriptToolProxyDerivedValue(string measureScript)
        {
            this.measureScript = measureScript;
        }

        #region Overridden Methods

        private ScriptToolProxyDerivedValue() { }

        public string MeasureScript
        {
            get { return this.measureScript; }
        }
        /// <summary>
        /// Valid exactly when the script yields a value now; the value and variable name are
        /// discarded.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            double value;
            string variableName;
            return ParameterScriptHelper.TryGetValueFromMeasureScript(doc, measureScript, out value, out variableName);
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The evaluations the script refers to in the context's document, as found by
        /// ParameterScriptHelper.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return ParameterScriptHelper.GetMeasureScriptEvaluations(context.Document, measureScript);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A failed script gives 0.0, not null, so callers cannot tell a failure from a real zero
        /// here; IsValid can.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            double result;
            string variableName;
            if (ParameterScriptHelper.TryGetValueFromMeasureScript(context.Document, measureScript, out result, out variableName))
            {
                return result;
            }
            return 0.0;
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The value kind is inferred from the variable name the script reports; a failed script
        /// gives null.
        /// </summary>
        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            double result;
            string variableName;
            if (ParameterScriptHelper.TryGetValueFromMeasureScript(context.Document, measureScript, out result, out variableName))
            {
                return ParameterScriptHelper.InferValueInfoFromVariableName(variableName);
            }
            return null;
        }

        public override Func<double, double, double> Aggregator
        {
            get
            {
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// Both steps must succeed: the script is remapped in the old document, then run in the new
        /// one. On either failure copy stays null and false is returned.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            copy = null;
            string newMeasureScript;
            if (!ParameterScriptHelper.TryRemapScript(myOldContext.Document, measureScript, remapDelegate, out newMeasureScript))
                return false;

            double realizedValue;
            string variableName;
            if (ParameterScriptHelper.TryGetValueFromMeasureScript(myNewContext.Document, newMeasureScript, out realizedValue, out variableName))
            {
                copy = new ScriptToolProxyDerivedValue(newMeasureScript);
                return true;
            }
            return false;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            throw new NotImplementedException();
        }

        #endregion Overridden Methods
    }
}
