/*
 * Reads, sets and removes a nullable smoothed flag kept as a SmoothedAttribute on an evaluation,
 * in the attribute table of the presentation for the evaluation's context. Each public method goes
 * through TryGetSmoothedAttribute, which skips null evaluations and those whose master occurrence
 * is implicit, and returns both the attribute found and the table it sits in.
 */
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio
{
    public static class SmoothedAttributeHelper {
        public static bool IsSmoothed(IEvaluation eval) {
            if ((object)eval != null && !Occurrence.GetMaster<IEvaluation>(eval).IsImplicit) {
                IAttributeTable attributeTable;
                SmoothedAttribute smoothedAttribute;
                if (SmoothedAttributeHelper.TryGetSmoothedAttribute(eval, out smoothedAttribute, out attributeTable)) {
                    // A missing attribute, or one whose IsSmoothed holds no value, yields false,
                    // so only a stored true gives true.
                    if (smoothedAttribute.IsSmoothed.HasValue) {
                        return smoothedAttribute.IsSmoothed.Value;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        public static void SetSmoothedAttribute(IEvaluation eval, bool? smoothed) {
            IAttributeTable attributeTable;
            SmoothedAttribute smoothedAttribute;
            // Removing any existing attribute before setting the new one keeps one
            // SmoothedAttribute per evaluation.
            if (SmoothedAttributeHelper.TryGetSmoothedAttribute(eval, out smoothedAttribute, out attributeTable)) {
                attributeTable.Remove(eval, smoothedAttribute);
            }
            // The table comes back even when no attribute exists yet, so a first call still
            // creates one; passing null for smoothed stores an attribute with no value rather than
            // removing it.
            if (attributeTable != null) {
                smoothedAttribute = SmoothedAttribute.Create(smoothed);
                attributeTable.SetAttribute(eval, smoothedAttribute);
            }
        }

        public static void RemoveSmoothedAttribute(IEvaluation eval) {
            IAttributeTable attributeTable;
            SmoothedAttribute smoothedAttribute;
            if (!SmoothedAttributeHelper.TryGetSmoothedAttribute(eval, out smoothedAttribute, out attributeTable))
                return;
            attributeTable.Remove(eval, smoothedAttribute);
        }

        private static bool TryGetSmoothedAttribute(IEvaluation eval, out SmoothedAttribute att, out IAttributeTable attrTable) {
            att = null;
            attrTable = null;
            if ((object)eval != null) {
                if (!Occurrence.GetMaster<IEvaluation>(eval).IsImplicit) {
                    attrTable = SmoothedAttributeHelper.GetAttributeTable(eval);
                    if (attrTable != null)
                        att = attrTable.GetAttribute<SmoothedAttribute>(eval);
                }
            }
            // A false result can still leave attrTable set, which SetSmoothedAttribute relies on.
            return att != (SmoothedAttribute)null;
        }

        private static IAttributeTable GetAttributeTable(IEvaluation eval) {
            // The cast throws InvalidCastException if the presentation does not implement
            // IHasAttributeTable.
            return ((IHasAttributeTable)OblaLio.UserInterface.AppearanceHelper.GetPresentation(eval.Context)).AttributeTable;
        }
    }
}
