using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
	/// <summary>
	/// This static class defines helper methods for cut analysis.
	/// </summary>
	public static class SrBodyAttributeHelper
	{
		/// <summary>
		/// Returns true if the body was specified as being a cut target
		/// </summary>
		/// <param name="eval">The body to check - should be a BodyDesign or BodyMaster</param>
		public static bool IsCutTarget(IEvaluation eval)
		{
			// Implicit masters never count as cut targets.
			if (eval == null || eval.GetMaster().IsImplicit)
				return false;
			// A missing attribute or a null flag both count as false.
			return (TryGetSrBodyAttribute(eval, out SrBodyAttribute att, out _) &&
				att.IsCutTarget.HasValue && att.IsCutTarget.Value);
		}

		internal static bool TryGetSrBodyAttribute(IEvaluation eval, out SrBodyAttribute att, out IAttributeTable attrTable)
		{
			att = null;
			attrTable = null;
			// The table stays null for null or implicit bodies; callers use that to skip adding an
			// attribute.
			if (eval != null && !eval.GetMaster().IsImplicit)
			{
				attrTable = GetAttributeTable(eval);
				if (attrTable != null)
					att = attrTable.GetAttribute<SrBodyAttribute>(eval);
			}
			return att != null;
		}

		/// <summary>
		/// Add the attribute to the body that indicates the body is a cut target
		/// </summary>
		/// <param name="eval">The body to check - should be a BodyDesign or BodyMaster</param>
		public static void SetCutTargetAttribute(IEvaluation eval)
		{
			// Any existing attribute is removed first so the body carries exactly one with the
			// value true.
			if (TryGetSrBodyAttribute(eval, out SrBodyAttribute att, out IAttributeTable attrTable))
				attrTable.Remove(eval, att);
			// Checked separately because the table can exist even when no attribute was found.
			if (attrTable != null)
			{
				att = SrBodyAttribute.Create(true);
				attrTable.SetAttribute(eval, att);
			}
		}

		/// <summary>
		/// Remove the attribute from the body that indicates the body is a cut target
		/// </summary>
		/// <param name="eval">The body to remove from - should be a BodyDesign or BodyMaster</param>
		public static void RemoveCutTargetAttribute(IEvaluation eval)
		{
			if (TryGetSrBodyAttribute(eval, out SrBodyAttribute att, out IAttributeTable attrTable))
				attrTable.Remove(eval, att);
		}

		/// <summary>
		/// Returns true if the body was specified as being a cutter
		/// </summary>
		/// <param name="eval">The body to check - should be a BodyDesign or BodyMaster</param>
		public static bool IsCutter(IEvaluation eval)
		{
			// Implicit masters never count as cutters.
			if (eval == null || eval.GetMaster().IsImplicit)
				return false;
			// A missing attribute or a null flag both count as false.
			return (TryGetSrBodyCutterAttribute(eval, out SrBodyCutterAttribute att, out _) &&
				att.IsCutter.HasValue && att.IsCutter.Value);
		}

		internal static bool TryGetSrBodyCutterAttribute(IEvaluation eval, out SrBodyCutterAttribute att, out IAttributeTable attrTable)
		{
			att = null;
			attrTable = null;
			if (eval != null && !eval.GetMaster().IsImplicit)
			{
				attrTable = GetAttributeTable(eval);
				if (attrTable != null)
					att = attrTable.GetAttribute<SrBodyCutterAttribute>(eval);
			}
			return att != null;
		}

		/// <summary>
		/// Add the attribute to the body that indicates the body is a cutter
		/// </summary>
		/// <param name="eval">The body to check - should be a BodyDesign or BodyMaster</param>
		public static void SetCutterAttribute(IEvaluation eval)
		{
			// Any existing attribute is removed first so the body carries exactly one with the
			// value true.
			if (TryGetSrBodyCutterAttribute(eval, out SrBodyCutterAttribute att, out IAttributeTable attrTable))
				attrTable.Remove(eval, att);
			if (attrTable != null)
			{
				att = SrBodyCutterAttribute.Create(true);
				attrTable.SetAttribute(eval, att);
			}
		}

		/// <summary>
		/// Remove the attribute from the body that indicates the body is a cutter
		/// </summary>
		/// <param name="eval">The body to remove from - should be a BodyDesign or BodyMaster</param>
		public static void RemoveCutterAttribute(IEvaluation eval)
		{
			if (TryGetSrBodyCutterAttribute(eval, out SrBodyCutterAttribute att, out IAttributeTable attrTable))
				attrTable.Remove(eval, att);
		}

		public static IAttributeTable GetAttributeTable(IEvaluation eval)
		{
			// The table belongs to the presentation of the body's context; eval must not be null
			// here.
			return AppearanceHelper.GetPresentation(eval.Context).AttributeTable;
		}
	}
}
