using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
	/// <summary>
	/// Reads and writes the name of an evaluation through its caption: the presentation's caption
	/// table maps each subject evaluation to the caption that names it. Evaluations without a
	/// caption may still have a default name from an IDefaultName extension registered on Manager.
	/// </summary>
	public static class CaptionHelper
	{
		/// <summary>
		/// Default names by subject type; types register their IDefaultName here.
		/// </summary>
		public static readonly ExtensionManager<IEvaluation, IDefaultName> Manager = new ExtensionManager<IEvaluation, IDefaultName>();

		/// <summary>
		/// The caption of the evaluation in its presentation, or null when it has none. A caption
		/// names itself.
		/// </summary>
		public static ICaption GetCaption(this IEvaluation eval)
		{
			if (eval == null)
				return null;

			ICaption caption = eval as ICaption;
			if (caption != null)
				return caption;

			IPresentation presentation = Presentation.GetPresentation(eval);
			if (presentation == null)
				return null;

			presentation.CaptionTable.TryGetValue(eval, out caption);
			return caption;
		}

		/// <summary>
		/// The caption's name; without a caption the default name when useDefaultName is set, else
		/// null.
		/// </summary>
		public static string GetName(this IEvaluation eval, bool useDefaultName = true)
		{
			string name, description;
			IEvaluation evalWithName;
			if (TryGetName(eval, out name, out description, out evalWithName, false, useDefaultName))
				return name;
			return null;
		}

		public static bool TryGetName(this IEvaluation eval, out string name)
		{
			string description;
			return TryGetName(eval, out name, out description);
		}

		public static bool TryGetName(IEvaluation eval, out string name, out string description)
		{
			IEvaluation evalWithName;
			return TryGetName(eval, out name, out description, out evalWithName);
		}

		/// <summary>
		/// Reads the caption's name and description; evalWithName is the caption that holds them.
		/// </summary>
		public static bool TryGetName(IEvaluation eval, out string name, out string description, out IEvaluation evalWithName)
		{
			return TryGetName(eval, out name, out description, out evalWithName, false, false);
		}

		/// <summary>
		/// Reads the caption's name and description. With ignoreBlank a caption whose name is only
		/// white space counts as missing; with useDefaultName a missing caption gives the default
		/// name registered for the evaluation's type.
		/// </summary>
		public static bool TryGetName(this IEvaluation eval, out string name, out string description, bool ignoreBlank, bool useDefaultName)
		{
			IEvaluation evalWithName;
			return TryGetName(eval, out name, out description, out evalWithName, ignoreBlank, useDefaultName);
		}

		private static bool TryGetName(IEvaluation eval, out string name, out string description, out IEvaluation evalWithName, bool ignoreBlank, bool useDefaultName)
		{
			ICaption caption = GetCaption(eval);
			if (caption != null)
			{
				caption.GetNameAndDescription(out name, out description);
				if (!ignoreBlank || !string.IsNullOrWhiteSpace(name))
				{
					evalWithName = caption;
					return true;
				}
			}

			evalWithName = null;
			if (useDefaultName && eval != null)
			{
				IDefaultName defaultName = Manager.GetExtension(Occurrence.GetMaster(eval));
				if (defaultName != null && defaultName.TryGetDefaultName(eval, out name, out description))
					return true;
			}

			name = null;
			description = null;
			return false;
		}

		/// <summary>
		/// Names the evaluation through its caption, making the caption when there is none. A
		/// mutable name is one the program may replace (a default name); a name of only white space
		/// is not set unless allowWhitespace.
		/// </summary>
		public static void SetName(IEvaluation eval, string name, bool isMutable = false, bool allowWhitespace = true)
		{
			if (!allowWhitespace && string.IsNullOrWhiteSpace(name))
				return;
			SetNameInLinkedCaption(eval, name, isMutable ? CaptionType.Mutable : CaptionType.Normal);
		}

		/// <summary>
		/// Writes the name and caption type into the evaluation's caption, making the caption when
		/// there is none. The name is written as given.
		/// </summary>
		public static void SetNameInLinkedCaption(IEvaluation eval, string name, CaptionType type = CaptionType.Normal)
		{
			ICaption caption = GetCaption(eval);
			if (caption == null)
			{
				Caption.Demand(Presentation.DemandPresentation(eval), eval, name, type);
				return;
			}

			caption.Type = type;
			caption.Name = name;
		}

		/// <summary>
		/// The name, numbered when needed so that no item of items has it.
		/// </summary>
		public static string GetUniqueName<THasName>(IEnumerable<THasName> items, string name, bool addTrailingOne = true) where THasName : IHasName
		{
			return Names.GetUniqueName(items.Select(item => item.Name), name, addTrailingOne);
		}

		/// <summary>
		/// The undo name of a rename command from the old and new names.
		/// </summary>
		public static string GetRenameCommandName(string oldName, string newName)
		{
			return string.Format(Properties.Resources.RenameCommandName, oldName, newName);
		}
	}
}
