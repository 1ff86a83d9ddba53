/*
 * Looks up localized text for named tool states (combine, fill, move, pull, split body) through
 * static read-only string properties backed by one shared ResourceManager. Every getter passes a
 * key spelled exactly like its own property name, together with the static resourceCulture field,
 * so the text returned depends on whatever Culture was last set. When Culture is null, the lookup
 * follows the calling thread's UI culture. The ResourceManager property creates the manager on
 * first use and caches it in resourceMan for all later reads. No call order is required: setting
 * Culture is optional and affects only property reads that come after it.
 */
namespace OblaLio.Properties
{
	/// <summary>
	/// The GeneratedCode attribute names the strongly typed resource builder as this class's
	/// generator. DebuggerNonUserCode makes the debugger step over these accessors by default.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class SubToolHintResources
	{
		/// <summary>
		/// Every member is static, so an instance would hold no state. The constructor is internal
		/// and empty, and nothing in the class creates an instance.
		/// </summary>
		internal SubToolHintResources()
		{
		}

		/// <summary>
		/// EditorBrowsable Advanced hides this member from default IntelliSense lists but does not
		/// limit access within the assembly.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// The manager is created on first access rather than in a static initializer, so
				// the embedded resources are not touched until a string is actually requested.
				// Every later call returns the instance cached in resourceMan.
				bool flag = SubToolHintResources.resourceMan == null;
				if (flag)
				{
					// The base name must equal the manifest name of the embedded .resources file.
					// If the two differ, construction still succeeds, but the first GetString
					// throws MissingManifestResourceException because no neutral resources can be
					// found.
					SubToolHintResources.resourceMan = new global::System.Resources.ResourceManager("OblaLio.Properties.SubToolHintResources", typeof(SubToolHintResources).Assembly);
				}
				return SubToolHintResources.resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				// Returns null until a value is assigned; a null culture makes GetString resolve
				// against the thread's CurrentUICulture.
				return SubToolHintResources.resourceCulture;
			}
			set
			{
				// Because the field is static, assigning here changes the lookup for every later
				// read in the process. Strings already handed out are not updated, and assigning
				// null restores thread-based culture selection.
				SubToolHintResources.resourceCulture = value;
			}
		}

		internal static string CombineToolStateDefault
		{
			get
			{
				// Lookup falls back from the requested culture to its parent cultures and finally
				// to the neutral resources. If the key is missing everywhere, GetString returns
				// null instead of throwing, so callers receive null rather than an error.
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateDefault", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// The key literal must match the .resx entry name exactly. Renaming only the property
		/// leaves the lookup unchanged, while renaming only the resource entry makes this getter
		/// return null.
		/// </summary>
		internal static string CombineToolStateMerge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateMerge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string CombineToolStateRemoveRegions
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateRemoveRegions", SubToolHintResources.resourceCulture);
			}
		}

		internal static string CombineToolStateSelectCutter
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateSelectCutter", SubToolHintResources.resourceCulture);
			}
		}

		internal static string CombineToolStateSelectCutterImprint
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateSelectCutterImprint", SubToolHintResources.resourceCulture);
			}
		}

		internal static string CombineToolStateSelectCutterMakeCurves
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateSelectCutterMakeCurves", SubToolHintResources.resourceCulture);
			}
		}

		internal static string CombineToolStateSelectTarget
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("CombineToolStateSelectTarget", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// The result is not stored in this class, so each read performs a new lookup. The
		/// ResourceManager keeps resource sets it has already loaded, which makes reads after the
		/// first cheaper.
		/// </summary>
		internal static string FillToolStateExtendFill
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("FillToolStateExtendFill", SubToolHintResources.resourceCulture);
			}
		}

		internal static string FillToolStatePatchBlend
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("FillToolStatePatchBlend", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// Move tool state keys begin here and run through MoveToolStateTranslatingZ. Each axis and
		/// mode is a separate entry, so a localized resource file needs its own text for each one.
		/// </summary>
		internal static string MoveToolStateAlongTrajectory
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateAlongTrajectory", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateDefault
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateDefault", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateNoHandleSelected
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateNoHandleSelected", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateNoHandleSelectedAnchored
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateNoHandleSelectedAnchored", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateNoSelection
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateNoSelection", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStatePattern
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStatePattern", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateRadial
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateRadial", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateReanchoring
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateReanchoring", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateReorientingFrame
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateReorientingFrame", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// The X, Y and Z rotation keys are independent entries. Adding another axis-specific state
		/// needs both a resource entry and a getter here with identical spelling.
		/// </summary>
		internal static string MoveToolStateRotatingX
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateRotatingX", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateRotatingY
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateRotatingY", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateRotatingZ
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateRotatingZ", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateSymmetric
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateSymmetric", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateTranslatingX
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateTranslatingX", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateTranslatingY
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateTranslatingY", SubToolHintResources.resourceCulture);
			}
		}

		internal static string MoveToolStateTranslatingZ
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("MoveToolStateTranslatingZ", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// Pull tool state keys begin here. Like the other getters, they only fetch stored text and
		/// build nothing from arguments.
		/// </summary>
		internal static string PullToolStateChamfer
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateChamfer", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateCone
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateCone", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateCopyEdge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateCopyEdge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateCopyOffset
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateCopyOffset", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateCylinder
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateCylinder", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateDefault
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateDefault", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateDraft
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateDraft", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateExtendCurve
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateExtendCurve", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateExtrude
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateExtrude", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateExtrudeEdge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateExtrudeEdge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateFillet
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateFillet", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateHelix
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateHelix", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateModifyThin
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateModifyThin", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateOffset
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateOffset", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateOffsetEdge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateOffsetEdge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateOffsetThin
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateOffsetThin", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStatePivotEdge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStatePivotEdge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateRevolve
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateRevolve", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateScale
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateScale", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateSlot
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateSlot", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateSmtEdge
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateSmtEdge", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateSmtFold
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateSmtFold", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateSphere
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateSphere", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateSweep
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateSweep", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateThicken
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateThicken", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// ThickenSymmetric is its own key, not a variant derived from PullToolStateThicken. If a
		/// stored string contains format placeholders, the caller must fill them, since this getter
		/// returns the raw resource text.
		/// </summary>
		internal static string PullToolStateThickenSymmetric
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateThickenSymmetric", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateTorus
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateTorus", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateVariableRound
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateVariableRound", SubToolHintResources.resourceCulture);
			}
		}

		internal static string PullToolStateVarSecSweep
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("PullToolStateVarSecSweep", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// Split body tool keys form the last group. They return whatever culture-specific text
		/// Culture selects at the moment of the read.
		/// </summary>
		internal static string SplitBodyToolStateDefault
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("SplitBodyToolStateDefault", SubToolHintResources.resourceCulture);
			}
		}

		internal static string SplitBodyToolStateLocalSlice
		{
			get
			{
				return SubToolHintResources.ResourceManager.GetString("SplitBodyToolStateLocalSlice", SubToolHintResources.resourceCulture);
			}
		}

		/// <summary>
		/// Holds the manager shared by every getter. It stays null until the ResourceManager
		/// property is first read and is only assigned while it is still null.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Passed to every GetString call and written only by the Culture setter. Its default of
		/// null makes lookups follow CurrentUICulture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
	}
}
