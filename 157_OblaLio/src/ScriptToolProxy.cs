/*
 * Evaluation for a script-driven tool proxy that forwards its modify script, measure script and
 * desired value to its IScriptToolProxyDef definition. DerivedValue runs the measure script
 * against the document and wraps it in a ScriptToolProxyDerivedValue. ExecuteScript sends a new
 * value through ModifyScriptParameterCommand via the session. IsSatisfied compares a measured
 * value with the target using a tolerance chosen by value kind, and many IToolProxy members throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Serialization;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptToolProxy : Evaluation, IScriptToolProxy
    {
        /// <summary>
        /// Static, so every instance reports the same ToolType, and it is null until something
        /// assigns it.
        /// </summary>
        public static Type PresetToolType;
        protected internal ScriptToolProxy(IEvalContext context, IScriptToolProxyDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Hides the base property with the typed interface; the cast fails if the evaluation was
        /// built with another definition type.
        /// </summary>
        public new IScriptToolProxyDef Definition
        {
            get { return (IScriptToolProxyDef)base.Definition; }
        }
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// Reads and writes go straight to the definition; ScriptToolProxyDef's setter skips equal
        /// values and calls Backup before a change.
        /// </summary>
        public string ModifyScript
        {
            get { return Definition.ModifyScript; }
            set { Definition.ModifyScript = value; }
        }

        public string MeasureScript
        {
            get { return Definition.MeasureScript; }
            set { Definition.MeasureScript = value; }
        }

        public double? DesiredValue
        {
            get { return Definition.DesiredValue; }
            set { Definition.DesiredValue = value; }
        }

        /// <summary>
        /// Picks a zero test by value kind and applies it to desiredValue - realizedValue: angle
        /// uses the angle test, area and unknown kinds the length test, and volume the
        /// squared-length test. For desired 5 and realized 4.9999999 the test receives 1E-7.
        /// </summary>
        public static bool IsSatisfied(double realizedValue, double desiredValue, ValueInfo<double> valueInfo)
        {
            Func<double, bool> shouldBeZero;
            if (valueInfo == AngleValueInfo.Instance)
                shouldBeZero = Accuracy.AngleIsZero;
            else if (valueInfo == AreaValueInfo.Instance)
                shouldBeZero = Accuracy.LengthIsZero;
            else if (valueInfo == VolumeValueInfo.Instance)
                shouldBeZero = Accuracy.LengthSquaredIsZero;
            else
                shouldBeZero = Accuracy.LengthIsZero;

            return shouldBeZero(desiredValue - realizedValue);
        }
        public ToolProxyType ToolProxyType
        {
            get { return ToolProxyType.Blend; }
        }

        /// <summary>
        /// A plain, case-sensitive substring test, so any command text containing either Execute
        /// call counts, wherever it appears.
        /// </summary>
        public static bool IsAbsoluteModification(string command)
        {
            if (command.Contains("ConstantRound.Execute"))
                return true;

            if (command.Contains("DraftFaces.Execute"))
                return true;

            return false;
        }


        /// <summary>
        /// Runs the measure script on every get and returns null when it cannot produce a value;
        /// each successful get builds a new derived value.
        /// </summary>
        public IDerivedValue DerivedValue
        {
            get
            {
                double value;
                string variableName;
                if (ParameterScriptHelper.TryGetValueFromMeasureScript(Context.Document, MeasureScript, out value, out variableName))
                {
                    ParameterScriptHelper.InferValueInfoFromVariableName(variableName);
                    return new ScriptToolProxyDerivedValue(MeasureScript);
                }
                return null;
            }
        }

        /// <summary>
        /// Explicit interface member; it throws InvalidCastException if Parent is not an
        /// IStoredSelection.
        /// </summary>
        IStoredSelection IToolProxy.Parent
        {
            get { return (IStoredSelection)Parent; }
        }

        public Type ToolType
        {
            get { return PresetToolType; }
        }

        public IEvaluation Anchor
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Point3D? AnchorPoint
        {
            get { throw new NotImplementedException(); }
        }

        public IEvaluation EndEvaluation
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        public Point3D? EndPoint
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// execute script and return true is we'll need to recompute the history.
        /// </summary>
        /// <param name="newValue"></param>
        /// <returns></returns>
        public bool ExecuteScript(double newValue)
        {
            // The command gets the active window, this proxy and the new value; the result is
            // whatever Session.Current.ExecuteCommand returns.
            var Command = new ModifyScriptParameterCommand(InteractionWindow.ActiveWindow, this, newValue);
            return Session.Current.ExecuteCommand(Command);
        }

        public void Execute(object windowObj)
        {
        }
        public bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext,
                                         RemapEvaluation remapDelegatEvaluation)
        {
            throw new NotImplementedException();
        }

        public void ReplaceDerivedValue(IDerivedValue newValue)
        {
            throw new NotImplementedException();
        }

        public IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns a new empty list on each call, so callers may modify it.
        /// </summary>
        public System.Collections.Generic.ICollection<IEvaluation> AdditionalAffectedObjects(IStoredSelection storedSelection)
        {
            return new List<IEvaluation>();
        }

        public bool UpdateEndPoint(System.Collections.Generic.ICollection<IEvaluation> formerSelections, Point3D formerEndpoint, System.Collections.Generic.ICollection<IEvaluation> newSelections)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Both the modify script and the measure script are remapped.
        /// </summary>
        public void ApplyReplacements(TryGetReplacement tryGetReplacements)
        {
            // Both scripts are remapped against the same document, and each assignment goes
            // through the definition's setter.
            ModifyScript = ParameterScriptHelper.RemapScript(Context.Document, ModifyScript, tryGetReplacements);
            MeasureScript = ParameterScriptHelper.RemapScript(Context.Document, MeasureScript, tryGetReplacements);
        }
    }
}
