using OblaLio.Geometry;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	/// <summary>Helper functions for general document and units operations.</summary>
	public static class DocumentUnitHelper
	{
		/// <summary>
		/// The static constructor subscribes both extended-property handlers, so they are attached
		/// the first time any member of this class is touched and stay attached for the process
		/// lifetime.
		/// </summary>
		static DocumentUnitHelper()
		{
			// Hook up the handler for getting units from extended properties.
			ExtendedProperties.GetDocumentLengthScale += ExtendedProperties_GetDocumentLengthScale;
			ExtendedProperties.GetDocumentLengthType += ExtendedProperties_GetDocumentLengthType;
		}

		private static string ExtendedProperties_GetDocumentLengthScale(Document doc)
		{
			// Goes through the document's context, so the value follows the same settings lookup
			// as everything else here. It is the stored LengthScale, which may be Auto, not the
			// resolved one from GetDocumentLengthScale.
			return GetDocumentUnits(DocManager.Instance.GetContext(doc))?.Units.LengthProperties.LengthScale.ToString();
		}

		private static string ExtendedProperties_GetDocumentLengthType(Document doc)
		{
			return GetDocumentUnits(DocManager.Instance.GetContext(doc))?.Units.LengthProperties.Type.ToString();
		}

#region units choice

		private enum UnitsChoice
		{
			Main,
			Alternate,
			MainSecondary,
			AlternateSecondary
		}

		/// <summary>
		/// The fallback used when no object or document settings supply units. Any value outside
		/// the enum gets the main default units.
		/// </summary>
		private static IUnits GetGlobalUnitsByClass(UnitsChoice whichUnits)
		{
			switch (whichUnits)
			{
				case UnitsChoice.Alternate:
					return Units.Alternate;
				case UnitsChoice.MainSecondary:
					return Units.DefaultSecondary;
				case UnitsChoice.AlternateSecondary:
					return Units.AlternateSecondary;
				case UnitsChoice.Main:
				default:
					return Units.Default;
			}
		}

		/// <summary>
		/// A null evaluation gives null, which callers treat as "not found here" and move on.
		/// </summary>
		private static IUnits GetUnitsByClass(IEvaluationWithUnits unitsEval, UnitsChoice whichUnits)
		{
			if (unitsEval == null)
			{
				return null;
			}

			switch (whichUnits)
			{
				case UnitsChoice.Alternate:
					return unitsEval.AlternateUnits;
				case UnitsChoice.MainSecondary:
					return unitsEval.UnitsSecondary;
				case UnitsChoice.AlternateSecondary:
					return unitsEval.AlternateUnitsSecondary;
				case UnitsChoice.Main:

				default:
					return unitsEval.Units;
			}
		}
#endregion // units choice

#region hierarchical parent functions
		/// <summary>Get the parent that has the units for an object.</summary>
		/// <remarks><para>This function does not climb up the tree to return the first parent with the units.
		/// It actually gets the parent that contains the units.</para>
		/// <para>If no ancestor implements IHasEvaluationWithUnits, this function instead returns
		/// the document settings.</para></remarks>
		public static IHasEvaluationWithUnits<TObjectUnits> GetUnitsEvalParent<TObjectUnits>(IEvaluation obj)
			where TObjectUnits : class, IObjectUnits
		{
			if (obj == null || obj.IsDeleted)
			{
				return null;
			}

			// The walk starts at the object itself, so an object that carries units answers for
			// itself before any ancestor.
			for (IEvaluation parent = obj; parent != null; parent = parent.Parent)
			{
				IHasEvaluationWithUnits<TObjectUnits> hasUnits = parent as IHasEvaluationWithUnits<TObjectUnits>;
				if (hasUnits != null)
				{
					return hasUnits;
				}
			}

			// if we didn't find anything in the obj ancestry, then fall back to the doc
			return DocumentSettings.GetDocumentSettings(obj.Context) as IHasEvaluationWithUnits<TObjectUnits>;
		}

		/// <summary>
		/// Returns true only when real units came from the object's ancestry or from the document
		/// settings. On false, units still holds a usable global default, except when the settings
		/// lookup yields an evaluation whose chosen units are null.
		/// </summary>
		private static bool GetEffectiveUnitsData<TObjectUnits>(IEvaluation obj, UnitsChoice whichUnits, out IHasEvaluationWithUnits<TObjectUnits> hasUnits, out TObjectUnits unitsEval, out IUnits units)
			where TObjectUnits : class, IObjectUnits
		{
			// A null or deleted object never reaches the document; it gets the global units for
			// the chosen kind.
			if (obj == null || obj.IsDeleted)
			{
				hasUnits = null;
				unitsEval = default(TObjectUnits);
				units = GetGlobalUnitsByClass(whichUnits);
				return false;
			}

			// find the first ancestor that has units
			for (IEvaluation parent = obj; parent != null; parent = parent.Parent)
			{
				hasUnits = parent as IHasEvaluationWithUnits<TObjectUnits>;
				if (hasUnits != null)
				{
					unitsEval = hasUnits.GetUnitsEval;
					// An ancestor whose evaluation or chosen units are null does not stop the
					// search; the walk carries on to its parent.
					if (unitsEval != null)
					{
						// el cheapo, but will always get the right units from the enum -- the IHasUnits base class includes the units property
						units = GetUnitsByClass(unitsEval, whichUnits);
						if (units != null)
						{
							// no need to look at siblings, because if you have a document setting we assume you have units
							return true;
						}
					}
				}
			}

			// walk up document settings for this sibling class
			IDocumentSettings settings = DocumentSettings.GetDocumentSettings(obj.Context);
			// If the settings do not carry this units type, both outputs fall back, and hasUnits
			// stays null for callers such as GetEffectiveUnitsParent.
			hasUnits = settings as IHasEvaluationWithUnits<TObjectUnits>;
			if (hasUnits == null)
			{
				// Very bad things have happened if we land here
				unitsEval = default(TObjectUnits);
				units = GetGlobalUnitsByClass(whichUnits);
				return false;
			}

			unitsEval = hasUnits.GetUnitsEval;
			if (unitsEval == null)
			{
				units = GetGlobalUnitsByClass(whichUnits);
				return false;
			}

			// Here hasUnits and unitsEval are both set even if the chosen units turn out null and
			// false is returned.
			units = GetUnitsByClass(unitsEval, whichUnits);
			return (units != null);
		}
#endregion // hierarchical parent functions

#region eval parent access
		/// <summary>Get the parent that has the units for an object.</summary>
		/// <remarks>This function does not climb up the tree to return the first parent with the units.
		/// It actually gets the parent that contains the units.
		/// IObjectUnitsDef.Units property set function only exists on IDocumentUnitsDef, and ensures that we process
		/// all kinds of change dependency events on the parent object (IModel etc)</remarks>
		public static IHasEvaluationWithUnits<IObjectUnits> GetEffectiveUnitsParent(this IEvaluation obj)
		{
			return GetEffectiveUnitsParent(obj, UnitsChoice.Main);
		}

		/// <summary>Get the parent that has the units for an object.</summary>
		/// <remarks>This function does not climb up the tree to return the first parent with the units.
		/// It actually gets the parent that contains the units.
		/// IObjectUnitsDef.AlternateUnits property set function only exists on IDocumentUnitsDef, and ensures that we process
		/// all kinds of change dependency events on the parent object (IModel etc)</remarks>
		public static IHasEvaluationWithUnits<IObjectUnits> GetEffectiveAlternateUnitsParent(IEvaluation obj)
		{
			return GetEffectiveUnitsParent(obj, UnitsChoice.Alternate);
		}

		private static IHasEvaluationWithUnits<IObjectUnits> GetEffectiveUnitsParent(IEvaluation obj, UnitsChoice whichUnits)
		{
			IHasEvaluationWithUnits<IObjectUnits> hasUnits;
			IObjectUnits units;
			IUnits unitsObj;
			// The success flag is ignored, so a null object, a deleted one, or a document without
			// suitable settings gives null.
			GetEffectiveUnitsData<IObjectUnits>(obj, whichUnits, out hasUnits, out units, out unitsObj);
			return hasUnits;
		}
#endregion // eval parent access

#region units access
		/// <summary>get the effective IObjectUnits evaluation for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits
		/// and returns non-null units</summary>
		public static IObjectUnits GetEffectiveUnitsEval(this IEvaluation obj)
		{
			return GetEffectiveUnitsEval(obj, UnitsChoice.Main);
		}

		/// <summary>get the effective IObjectUnits evaluation for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits
		/// and returns non-null units</summary>
		public static IObjectUnits GetEffectiveAlternateUnitsEval(IEvaluation obj)
		{
			return GetEffectiveUnitsEval(obj, UnitsChoice.Alternate);
		}

		private static IObjectUnits GetEffectiveUnitsEval(IEvaluation obj, UnitsChoice whichUnits)
		{
			IHasEvaluationWithUnits<IObjectUnits> hasUnits;
			IObjectUnits units;
			IUnits unitsObj;
			GetEffectiveUnitsData<IObjectUnits>(obj, whichUnits, out hasUnits, out units, out unitsObj);
			return units;
		}

		/// <summary>Get the effective units for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits.</summary>
		public static IUnits GetUnits(this IEvaluation obj)
		{
			return GetUnits(obj, UnitsChoice.Main);
		}

		/// <summary>Get the effective units for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits.</summary>
		public static IUnits GetUnitsSecondary(IEvaluation obj)
		{
			return GetUnits(obj, UnitsChoice.MainSecondary);
		}

		/// <summary>Get the effective units for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits.</summary>
		public static IUnits GetAlternateUnits(IEvaluation obj)
		{
			return GetUnits(obj, UnitsChoice.Alternate);
		}

		/// <summary>Get the effective units for an object, by walking
		/// up parents and their siblings until something implements IHasEvaluationWithUnits.</summary>
		public static IUnits GetAlternateUnitsSecondary(IEvaluation obj)
		{
			return GetUnits(obj, UnitsChoice.AlternateSecondary);
		}

		private static IUnits GetUnits(IEvaluation obj, UnitsChoice whichUnits)
		{
			IHasEvaluationWithUnits<IObjectUnits> hasUnits;
			IObjectUnits unitsEval;
			IUnits units;
			GetEffectiveUnitsData<IObjectUnits>(obj, whichUnits, out hasUnits, out unitsEval, out units);
			return units;
		}

		/// <summary>Get the effective override units for an object.</summary>
		/// <remarks>There are no alternate override units - these are so that we store values in user-specified units (using
		/// the main display units right now). May be generalized in the future.</remarks>
		public static bool TryGetOverrideUnits(IEvaluation obj, out IUnits units)
		{
			IHasEvaluationWithUnits<IOverrideUnits> hasUnits;
			IOverrideUnits unitsEval;
			// This searches for IOverrideUnits holders rather than IObjectUnits. When the result
			// is false, units is the global main default, not null, so callers must check the
			// return value.
			return GetEffectiveUnitsData(obj, UnitsChoice.Main, out hasUnits, out unitsEval, out units);
		}
#endregion  // units access

		/// <summary>Get units from the document manager's document settings object.</summary>
		public static IUnits GetUnits(IEvalContext context)
		{
			IDocumentUnits documentUnits = GetDocumentUnits(context);
			if (documentUnits == null)
			{
				// Null settings fall back to the global default, unlike GetDocumentUnits, which
				// returns null.
				return Units.Default;
			}

			return documentUnits.Units;
		}

		/// <summary>Get an evaluation of document units from the evaluation context.</summary>
		public static IDocumentUnits GetDocumentUnits(IEvalContext context)
		{
			IDocumentSettings documentSettings = DocumentSettings.GetDocumentSettings(context);
			if (documentSettings == null)
			{
				return null;
			}
			
			return documentSettings.DocumentUnits;
		}

		/// <summary>Returns true if the document length scale is small.</summary>
		public static bool IsLengthScaleSmall(IEvalContext context)
		{
			return GetDocumentLengthScale(context) == LengthScale.Small;
		}

		/// <summary>Returns true if the document length scale is large.</summary>
		public static bool IsLengthScaleLarge(IEvalContext context)
		{
			return GetDocumentLengthScale(context) == LengthScale.Large;
		}

		/// <summary>Returns true if the document length scale is either small or large (not regular).</summary>
		public static bool IsLengthScaleExtreme(IEvalContext context)
		{
			return IsLengthScaleSmall(context) || IsLengthScaleLarge(context);
		}

		/// <summary>Get the length scale of the current document.</summary>
		public static LengthScale GetDocumentLengthScale(IEvalContext context)
		{
			// Resolution order is explicit scale first, then a scale inferred from the length
			// type; a context without settings counts as Regular.
			IDocumentUnits unitsEval = GetDocumentUnits(context);
			if (unitsEval == null)
			{
				return LengthScale.Regular;
			}

			LengthScale lengthScale = unitsEval.Units.LengthProperties.LengthScale;
			if(lengthScale != LengthScale.Auto)
			{
				return lengthScale;
			}

			// Auto is resolved from the length type, with Regular as the fallback argument.
			return UnitsHelper.GetLengthScale(unitsEval.Units.LengthProperties.Type, LengthScale.Regular);
		}

		/// <summary>Returns true if the specified scale is supported in the current document.</summary>
		public static bool IsLengthScaleSupported(LengthScale lengthScale)
		{
			LengthScale existingDocumentslengthScale;
			return IsLengthScaleSupported(lengthScale, out existingDocumentslengthScale);
		}

		/// <summary>Returns true if the specified length scale is supported in all docs. If false,
		/// returns the scale enum for what does not match the requested scale.</summary>
		public static bool IsLengthScaleSupported(LengthScale lengthScale, out LengthScale existingDocumentslengthScale)
		{
			// When changing length scales of the document model, all files and derived files need to be checked for validity in advance.
			List<IDocument> docsToCheck = new List<IDocument>(DocManager.Instance.Documents);
			// Drawing-format targets are gathered once, without duplicates, and then removed, so
			// only the documents that own them are compared.
			List<IDocument> drawingDocs = new List<IDocument>();
			foreach (IDocument doc in docsToCheck)
			{
				foreach (DocumentRelationship rel in doc.Relationships)
				{
					if (rel.Type == DocumentRelationshipType.DrawingFormat)
					{
						IDocument target = rel.Target;
						if (!drawingDocs.Contains(target))
						{
							drawingDocs.Add(target);
						}
					}
				}
			}
			docsToCheck.RemoveAll(drawingDocs.Contains);

			LengthScale documentLengthScale = lengthScale;
			// All stops at the first mismatch, so the captured scale is that document's. If every
			// document matches, or none are left to check, it equals the requested scale.
			bool isLengthScaleSupported = docsToCheck.All(document => (documentLengthScale = GetDocumentLengthScale(DocManager.Instance.GetContext(document))) == lengthScale);
			existingDocumentslengthScale = documentLengthScale;
			return isLengthScaleSupported;
		}

		/// <summary>Returns true if the current document length unit is nm</summary>
		public static bool IsDesignUnitNanometer(IEvalContext context)
		{
			IDocumentUnits unitsEval = GetDocumentUnits(context);
			return unitsEval != null && unitsEval.Units.LengthProperties.Type == LengthType.Nanometer;
		}

		public static bool IsDocumentUnitNanometer(IDocument document)
		{
			IDocumentUnits unitsEval = GetDocumentUnits(DocManager.Instance.GetContext(document));
			return unitsEval != null && unitsEval.Units.LengthProperties.Type == LengthType.Nanometer;
		}

		/// <summary>
		/// Three outcomes: null means no holder was found, false means the holder has no
		/// evaluation, otherwise the holder's flag.
		/// </summary>
		public static bool? HasIndependentOverrideUnits(IEvaluation obj)
		{
			var evalParent = GetUnitsEvalParent<IOverrideUnits>(obj);
			if (evalParent == null)
			{
				return null;
			}
			var units = evalParent.GetUnitsEval;
			if (units == null)
			{
				return false;
			}
			return units.HasOverrideUnits;
		}

		/// <summary>Utility for plugins to update new documents after creation.</summary>
		/// <remarks>The standard document settings can result in default settings that don't match the
		/// actual document units, so this resets the DM to conform to the new document so BindingValues are created properly</remarks>
		public static void UpdateGlobalVariablesFromDocument(IEvaluation obj)
		{
			if (obj is null)
			{
				return;
			}

			// All four lookups run before any global is assigned, so later lookups do not see the
			// new defaults. A null result keeps the old global value.
			IUnits units = GetUnits(obj);
			IUnits alternateUnits = GetAlternateUnits(obj);
			IUnits unitsSecondary = GetUnitsSecondary(obj);
			IUnits alternateUnitsSecondary = GetAlternateUnitsSecondary(obj);

			if (units != null)
			{
				Units.Default = units;
			}
			if (unitsSecondary != null)
			{
				Units.DefaultSecondary = unitsSecondary;
			}
			if (alternateUnits != null)
			{
				Units.Alternate = alternateUnits;
			}
			if (alternateUnitsSecondary != null)
			{
				Units.AlternateSecondary = alternateUnitsSecondary;
			}
		}

		private static bool ShouldUpgradeGridSettings(IDocument document, IUnits units)
		{
			int version;
			bool result = false;

			if (Document.TryGetSavedVersion(document, out version))
			{
				// Versions before 20 always upgrade. Version 20 upgrades only when the minor tick
				// is zero. Later versions never upgrade, and an unreadable version always
				// upgrades.
				if (version < 20)
				{
					// The minor grid tick interval never changed based on document settings in versions prior to 20.
					result = true;
				}
				else if (version == 20 && Accuracy.LengthIsZero(units.LengthProperties.MinorTickInterval))
				{
					// Version 20 of the software stored the minor tick interval wrong, resulting in it being zero.
					result = true;
				}
			}
			else
			{
				// Don't know the version of the saved file, so assume it's wrong.
				result = true;
			}

			return result;
		}

		public static void TryUpgradeUnitsWithSecondaryUnitsChanges(IDocument document, ref Units units,
			ref Units unitsSecondary, ref Units alternateUnits, ref Units alternateUnitsSecondary)
		{
			// Without both main kinds nothing is upgraded, not even missing secondary units.
			if (units is null || alternateUnits is null)
			{
				return;
			}

			if (unitsSecondary is null || alternateUnitsSecondary is null)
			{
				// Missing secondaries are rebuilt as a pair matching the main system: imperial
				// main gets imperial secondary and metric alternate secondary, and the reverse for
				// metric.
				if (units.UnitsType == UnitsType.Imperial)
				{
					unitsSecondary = Units.CreateDefaultSecondaryToImperialUnits();
					alternateUnitsSecondary = Units.CreateDefaultSecondaryToMetricUnits();
				}
				else
				{
					unitsSecondary = Units.CreateDefaultSecondaryToMetricUnits();
					alternateUnitsSecondary = Units.CreateDefaultSecondaryToImperialUnits();
				}
			}

			// We stored version backward from 100-102, meaning that toUnits versions were loaded into fromUnits and then copied into toUnits.
			// Since our default fill for toUnits is metric and fromUnits is imperial, this meant that all defaults got a "proper" DD setup.
			if (Document.TryGetSavedVersion(document, out int version) && version >= 102)
			{
				return;
			}

			// The copy is changed and then swapped into the reference, so the incoming instance is
			// never altered.
			Units localUnits = units.CreateLocalCopy();
			localUnits.AnnotationSymbolDisplay = localUnits.SymbolDisplay;
			units = localUnits;

			Units localAlternateUnits = alternateUnits.CreateLocalCopy();
			localAlternateUnits.AnnotationSymbolDisplay = localAlternateUnits.SymbolDisplay;
			alternateUnits = localAlternateUnits;
		}

		public static void TryUpgradeUnitsWithExtendedDisplayChanges(IDocument document, ref Units units,
			ref Units unitsSecondary, ref Units alternateUnits, ref Units alternateUnitsSecondary)
		{
			if (units is null || alternateUnits is null)
			{
				return;
			}

			// Files saved above 280 are skipped. Files at 280 or below, or with no readable
			// version, get all four kinds upgraded; null secondaries are skipped one by one.
			if(Document.TryGetSavedVersion(document, out int version) && version > 280)
			{
				return;
			}

			UpgradeUnitsWithExtendedDisplayChanges(ref units);
			UpgradeUnitsWithExtendedDisplayChanges(ref unitsSecondary);
			UpgradeUnitsWithExtendedDisplayChanges(ref alternateUnits);
			UpgradeUnitsWithExtendedDisplayChanges(ref alternateUnitsSecondary);
		}

		private static void UpgradeUnitsWithExtendedDisplayChanges(ref Units units)
		{
			if (units is null)
			{
				return;
			}

			Units localUnits = units.CreateLocalCopy();
			localUnits.UpgradeDualDimensionDisplayToExtendedDisplay();
			units = localUnits;
		}

		public static void UpgradeGridSettings(IDocument document, IUnits units)
		{
			if (ShouldUpgradeGridSettings(document, units))
			{
				// These values used to be hard coded in version 20 and only saved to disk from a plugin.
				// In later versions, they were no longer correct due to minor changes, so we need to reset the grid settings.
				LengthProperties fromProperties = units.LengthProperties.CreateLocalCopy();

				// The metric and imperial defaults each come from their own user settings. Only
				// these two fields change, and they are written back into the passed units in
				// place.
				fromProperties.MinorTickInterval = (units.IsMetric ? UserSettings.Default.UnitsMetricMinorTickInterval : UserSettings.Default.UnitsMinorTickInterval);
				fromProperties.MinorsInMajor = (units.IsMetric ? UserSettings.Default.UnitsMetricMinorsInMajor : UserSettings.Default.UnitsMinorsInMajor);

				units.LengthProperties.CopyFrom(fromProperties);
			}
		}
	}
}
