/*
 * Shows a named selection that carries a tool proxy as a model-tree node. The first cell holds the
 * selection name and a lock or group icon, and the second holds a label from GetLabelForProxy,
 * which often wraps the proxy's numeric value in a "value" hyperlink. That value comes from
 * CachedValue, which reads script proxies fresh, keeps a value taken from the active tool as is,
 * and otherwise caches the derived value until its determinants' update states change. Editing the
 * hyperlink parses the text through the cached ValueInfo, writes the value to the named selection
 * and refreshes the node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Drawing;
using System.Linq;
using System.Collections;
using DevComponents.AdvTree;
using OblaLio.Numeric;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
	internal class NamedProxySelectionNode : GroupNode, IHyperlinkNode, IEditableNode
	{
		/// <summary>
		/// Last value with its formatting info; rebuilt by CachedValue or UpdateValueFromTool and
		/// dropped when a write or a change in update states makes it stale.
		/// </summary>
		private ValueCache cachedValue;
		/// <summary>
		/// Update states of the determinants when cachedValue was computed. Null marks a value
		/// taken from the active tool, which CachedValue returns without checking. An empty array
		/// forces recomputation on every read.
		/// </summary>
		private IUpdateState[] cachedValueUpdateStates;
		private IInteractionContext context;
		/// <summary>
		/// Set only around the refresh in UpdateValueFromTool, so that GetLabelForProxy keeps the
		/// hyperlink for proxies with no derived value.
		/// </summary>
		private Flag updatingFromTool = false;

		/// <summary>
		/// The named selection is kept in Tag, which NamedSelection reads back. Update(false)
		/// builds the label through Context.Units, so context must be assigned before it runs.
		/// </summary>
		public NamedProxySelectionNode(IInteractionContext context, INamedSelection namedSelection)
		{
			Tag = namedSelection;
			this.context = context;
			Update(false);
		}
		/// <summary>
		/// Clearing Tag makes NamedSelection null, so a later Update returns without touching the
		/// cells.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				context = null;
				Tag = null;
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Immutable pair of a value and the ValueInfo that formats and parses it.
		/// </summary>
		private class ValueCache
		{
			private readonly double value;
			private readonly ValueInfo<double> valueInfo;

			public ValueCache(double value, ValueInfo<double> valueInfo)
			{
				this.value = value;
				this.valueInfo = valueInfo;
			}

			public double Value
			{
				get { return value; }
			}

			public ValueInfo<double> ValueInfo
			{
				get { return valueInfo; }
			}
		}

		/// <summary>
		/// Returns the node's value or null. Script proxies are read fresh on each access, and a
		/// value from the active tool (null update states) is returned as is. Otherwise the derived
		/// value is cached and reused while the determinants' update states match, pair by pair,
		/// those saved with it. Null results when there is no proxy, the derived value is not a
		/// double, a dimension has no first determinant, or the value or its info is null; nothing
		/// new is cached then.
		/// </summary>
		private ValueCache CachedValue
		{
			get
			{
				ValueCache result;

				// A new ValueCache is built here on every access, so callers that read CachedValue
				// several times evaluate the script proxy each time.
				IScriptToolProxy toolProxy = NamedSelection.ToolProxy as IScriptToolProxy;
				if (toolProxy != null)
				{
					var derivedValue = toolProxy.DerivedValue as ScriptToolProxyDerivedValue;
					double value = derivedValue.GetValue(toolProxy.Context).Value;
					ValueInfo<double> valueInfo = derivedValue.GetValueInfo(toolProxy.Context);
					result = new ValueCache(value, valueInfo);
				}
				else if (cachedValue != null && cachedValueUpdateStates == null)
				{
					result = cachedValue;
				}
				else
				{
					IToolProxy toolProxy2 = NamedSelection.ToolProxy;
					if (toolProxy2 == null)
					{
						result = null;
					}
					else
					{
						IDerivedValue<double> derivedValue2 = toolProxy2.DerivedValue as IDerivedValue<double>;
						if (derivedValue2 == null)
						{
							result = null;
						}
						else
						{
							ICollection<IEvaluation> determinants;
							// For a dimension, staleness is tracked through the determinants of
							// every item of its first determinant rather than through the
							// dimension itself.
							if (derivedValue2 is DimensionDerivedValue)
							{
								var dimension = (IDimension)derivedValue2.Determinants(NamedSelection.Context).FirstOrDefault();
								if (dimension == null)
								{
									result = null;
									return result;
								}
								determinants = dimension.Items
									.SelectMany(d => d.Determinants(NamedSelection.Context))
									.ToArray();
							}
							else
							{
								determinants = derivedValue2.Determinants(NamedSelection.Context);
							}
							// Snapshot compared with cachedValueUpdateStates on the next read;
							// saved states [A, B] against current [A, C] differ at the second
							// entry, so the value is recomputed.
							IUpdateState[] updateStates = determinants.Select(d => d.UpdateState).ToArray();
							// The cache is dropped when it was stored with no states, when the
							// count of determinants changed, or when any pair of states differs.
							if (cachedValue != null &&
								cachedValueUpdateStates != null && (cachedValueUpdateStates.Length == 0 ||
								updateStates.Length != cachedValueUpdateStates.Length ||
								Walk.InParallel(cachedValueUpdateStates, updateStates).Any(p => !p.First.Equals(p.Second))))
							{
								cachedValue = null;
							}
							if (cachedValue == null)
							{
								double? valueNullable = derivedValue2.GetValue(NamedSelection.Context);
								if (valueNullable == null)
								{
									result = null;
									return result;
								}
								double value = valueNullable.Value;
								ValueInfo<double> valueInfo = derivedValue2.GetValueInfo(NamedSelection.Context);
								if (valueInfo == null)
								{
									result = null;
									return result;
								}
								// Only a complete value and info pair is cached, together with the
								// states it was computed from.
								cachedValue = new ValueCache(value, valueInfo);
								cachedValueUpdateStates = updateStates;
							}
							result = cachedValue;
						}
					}
				}
				return result;
			}
		}

		public INamedSelection NamedSelection
		{
			get { return (INamedSelection)Tag; }
		}

		/// <summary>
		/// Selects the stored entities, replacing the selection when the advanced group option is
		/// on and otherwise honouring add, then tries to take the current value from the active
		/// tool.
		/// </summary>
		public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
		{
			if (IncubatorOptions.AdvancedGroupEntitiesSelection)
				NamedGroupHelper.SelectStoredEntities(window, context, this.NamedSelection, GroupEntitySelectMode.Replace);
			else
				NamedGroupHelper.SelectStoredEntities(window, context, NamedSelection, add);
			UpdateValueFromTool();
		}

		public override void Highlight()
		{
			NamedGroupHelper.Highlight(context, NamedSelection);
		}

		/// <summary>
		/// Refreshes name, icon and label; returns early for a missing or deleted selection, for
		/// instance after Dispose.
		/// </summary>
		public override void Update(bool updateChildren)
		{
			INamedSelection namedSelection = NamedSelection;
			if (namedSelection == null)
				return;
			if (namedSelection.IsDeleted)
				return;
			Text = namedSelection.Name;
			Image = namedSelection.NamedSelectionFlag != null ? ImageResources.LockOn : ImageResources.NamedGroupNode;
			// The label goes into a second cell, which is added once when only the name cell
			// exists.
			if (Cells.Count == 1)
				Cells.Add(new Cell());
			string label;
			// Any exception while building the label is caught and the error text is shown in its
			// place.
			try
			{
				label = GetLabelForProxy();
			}
			catch
			{
				label = Resources.Error;
			}
			Cells[1].Text = label;
		}

		/// <summary>
		/// Renames through a command executed in the current session, then refreshes the name
		/// shown.
		/// </summary>
		public void SetName(string newText)
		{
			Session.Current.ExecuteCommand(new RenameNamedSelectionCommand(NamedSelection, newText));
			Update(false);
		}
		/// <summary>
		/// Editing is allowed for every tree action.
		/// </summary>
		public bool AllowEdit(eTreeAction action)
		{
			return true;
		}

		/// <summary>
		/// Parses the edited text with the cached ValueInfo in the context's units. Returns false
		/// without writing when there is no value or the text does not parse; otherwise returns
		/// true, even if the write deleted the selection.
		/// </summary>
		bool IHyperlinkNode.TrySetValue(string valueName, string value)
		{
			if (CachedValue == null)
				return false;
			double newValue;
			if (!CachedValue.ValueInfo.TryParse(value, Context.Units, out newValue))
				return false;
			// SetSelectionCommand.SuspendValidation is raised for the write and the refresh inside
			// this block.
			using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
			{
				NamedGroupHelper.SetNamedSelectionValue(Window, Context, NamedSelection, newValue, false, false);
				if (!NamedSelection.IsDeleted)
				{
					// Without a derived value there is nothing to recompute, so the value is read
					// back from the active tool; otherwise the stale cache is dropped before the
					// refresh.
					if (NamedSelection.ToolProxy.DerivedValue == null)
						UpdateValueFromTool();
					else
					{
						cachedValue = null;
						Update(true);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Fails when there is no formatted value; otherwise passes the cached value and info to
		/// the shared hyperlink helper.
		/// </summary>
		bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
		{
			string valueText;
			if (!TryGetValueText(out valueText))
				return TryGetHelper.Failed(out value);
			return HyperlinkNodeHelper.TryGetDoubleValue(InteractionWindow.ActiveWindow, TreeControl, this, CachedValue.ValueInfo,
				CachedValue.Value, Context.Units, out value);
		}

		private IInteractionWindow Window
		{
			get { return InteractionWindow.ActiveWindow; }
		}

		private IInteractionContext Context
		{
			get { return context; }
		}

		/// <summary>
		/// Formats the cached value in the context's units; fails when CachedValue is null.
		/// </summary>
		private bool TryGetValueText(out string valueText)
		{
			if (CachedValue == null)
				return TryGetHelper.Failed(out valueText);
			valueText = CachedValue.ValueInfo.Format(CachedValue.Value, Context.Units);
			return true;
		}

		/// <summary>
		/// Wraps the formatted value in an anchor targeting "value"; with "10 mm" and no
		/// special-results license this gives &lt;a href="value" &gt;10 mm&lt;/a&gt;.
		/// </summary>
		private bool TryGetValueHyperlink(out string hyperlink)
		{
			string valueText;
			if (!TryGetValueText(out valueText))
				return TryGetHelper.Failed(out hyperlink);
			string color = License.Instance.SpecialResults ? MinimalColors.BcTreeNodeColor : String.Empty;
			hyperlink = string.Format("<a href=\"{0}\" {2}>{1}</a>", "value", valueText, color);
			return true;
		}

		/// <summary>
		/// True when the proxy's derived value is a double, which the pull and transform labels
		/// treat as a measurement.
		/// </summary>
		private bool HaveMeasurement()
		{
			IToolProxy toolProxy = NamedSelection.ToolProxy;
			if (toolProxy == null)
				return false;
			if (toolProxy.DerivedValue is IDerivedValue<double>)
				return true;
			return false;
		}

		/// <summary>
		/// Reports whether the proxy has a double derived value; valueInfo is then that value's
		/// info, otherwise a unitless default.
		/// </summary>
		private bool HaveMeshSizing(out IValueInfo valueInfo)
		{
			valueInfo = new UnitlessDoubleValueInfo();
			IToolProxy toolProxy = NamedSelection.ToolProxy;
			if (toolProxy == null)
				return false;
			var derivedValue = toolProxy.DerivedValue as IDerivedValue<double>;
			if (derivedValue != null)
			{
				valueInfo = derivedValue.GetValueInfo(NamedSelection.Context);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the second-cell text. Script proxies get their own label. For the rest, pull,
		/// transform, selection and size-control proxies are tested in turn, and a later match
		/// replaces the earlier label. A label chosen while the hyperlink succeeded is a format
		/// string whose {0} receives the hyperlink; otherwise it is returned as is.
		/// </summary>
		private string GetLabelForProxy()
		{
			string hyperlink;
			IScriptToolProxy scriptToolProxy = NamedSelection.ToolProxy as IScriptToolProxy;
			if (scriptToolProxy != null)
			{
				ValueCache valueCache = CachedValue;
				string valueText;
				string color = String.Empty;
				// With a desired value set, that target is shown instead of the current value and
				// is marked with "(!)" in red when the current value does not satisfy it.
				if (scriptToolProxy.DesiredValue.HasValue)
				{
					valueText = valueCache.ValueInfo.Format(scriptToolProxy.DesiredValue.Value, Context.Units);
					if (!ScriptToolProxy.IsSatisfied(scriptToolProxy.DesiredValue.Value, valueCache.Value, valueCache.ValueInfo))
					{
						valueText += "(!)";
						color = "color=\"#FF0000\"";
					}
				}
				else
				{
					valueText = valueCache.ValueInfo.Format(valueCache.Value, Context.Units);
				}
				string hyperLink = String.Format("<a href=\"{0}\" {2}>{1}</a>", "value", valueText, color);
				return String.Format(Resources.ToolProxyScript, hyperLink);
			}
			// A hyperlink needs a cached value. When the proxy has no derived value, it is kept
			// only during the refresh from the active tool, since the cache then holds the tool's
			// reading.
			bool valueHyperlinkSucceeded = TryGetValueHyperlink(out hyperlink);
			if (valueHyperlinkSucceeded && NamedSelection.ToolProxy.DerivedValue == null && !updatingFromTool)
				valueHyperlinkSucceeded = false;
			string label = String.Empty;
			IPullToolProxy pullToolProxy = NamedSelection.ToolProxy as IPullToolProxy;
			if (pullToolProxy != null)
			{
				label = valueHyperlinkSucceeded ? Resources.ToolProxyPullWithHyperlink : Resources.ToolProxyPull;
				if (valueHyperlinkSucceeded && HaveMeasurement())
					label = Resources.MeasurementGroupName;
			}
			ITransformToolProxy transformToolProxy = NamedSelection.ToolProxy as ITransformToolProxy;
			if (transformToolProxy != null)
			{
				label = valueHyperlinkSucceeded ? Resources.ToolProxyTransformWithHyperlink : Resources.ToolProxyTransform;
				if (valueHyperlinkSucceeded && HaveMeasurement())
					label = Resources.MeasurementGroupName;
			}
			ISelectionToolProxy selectionToolProxy = NamedSelection.ToolProxy as ISelectionToolProxy;
			if (selectionToolProxy != null)
			{
				// None and unknown actions give an empty label, which is returned unformatted; the
				// Plus and Minus count actions share the label of the plain count.
				switch (selectionToolProxy.Action)
				{
					case SelectionToolProxyAction.None:
						label = string.Empty;
						break;
					case SelectionToolProxyAction.SetFaceOffset:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyOffsetWithHyperlink
									: Resources.ToolProxyOffset;
						break;
					case SelectionToolProxyAction.SetFilletRadius:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyFilletRadiusWithHyperlink
									: Resources.ToolProxyFilletRadius;
						break;
					case SelectionToolProxyAction.SetPatternCount:
					case SelectionToolProxyAction.SetPatternCountPlus:
					case SelectionToolProxyAction.SetPatternCountMinus:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternCountWithHyperlink
									: Resources.ToolProxyPatternCount;
						break;
					case SelectionToolProxyAction.SetPatternOverallDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternOverallDimensionWithHyperlink
									: Resources.ToolProxyPatternOverallDimension;
						break;
					case SelectionToolProxyAction.SetPatternSpacingDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternSpacingDimensionWithHyperlink
									: Resources.ToolProxyPatternSpacingDimension;
						break;
					case SelectionToolProxyAction.SetPatternXCount:
					case SelectionToolProxyAction.SetPatternXCountPlus:
					case SelectionToolProxyAction.SetPatternXCountMinus:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternXCountWithHyperlink
									: Resources.ToolProxyPatternXCount;
						break;
					case SelectionToolProxyAction.SetPatternYCount:
					case SelectionToolProxyAction.SetPatternYCountPlus:
					case SelectionToolProxyAction.SetPatternYCountMinus:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternYCountWithHyperlink
									: Resources.ToolProxyPatternYCount;
						break;
					case SelectionToolProxyAction.SetPatternXOverallDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternXOverallDimensionWithHyperlink
									: Resources.ToolProxyPatternXOverallDimension;
						break;
					case SelectionToolProxyAction.SetPatternYOverallDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternYOverallDimensionWithHyperlink
									: Resources.ToolProxyPatternYOverallDimension;
						break;
					case SelectionToolProxyAction.SetPatternXSpacingDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternXSpacingDimensionWithHyperlink
									: Resources.ToolProxyPatternXSpacingDimension;
						break;
					case SelectionToolProxyAction.SetPatternYSpacingDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternYSpacingDimensionWithHyperlink
									: Resources.ToolProxyPatternYSpacingDimension;
						break;
					case SelectionToolProxyAction.SetPatternCircularRadius:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternRadiusWithHyperlink
									: Resources.ToolProxyPatternRadius;
						break;
					case SelectionToolProxyAction.SetPatternCircularCount:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternCircularCountWithHyperlink
									: Resources.ToolProxyPatternCircularCount;
						break;
					case SelectionToolProxyAction.SetPatternCircularOverallDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternCircularOverallDimensionWithHyperlink
									: Resources.ToolProxyPatternCircularOverallDimension;
						break;
					case SelectionToolProxyAction.SetPatternCircularSpacingDimension:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternCircularSpacingDimensionWithHyperlink
									: Resources.ToolProxyPatternCircularSpacingDimension;
						break;
					case SelectionToolProxyAction.SetPatternLinearCount:
						label = valueHyperlinkSucceeded ? Resources.ToolProxyPatternLinearCountWithHyperlink : Resources.ToolProxyPatternLinearCount;
						break;
					case SelectionToolProxyAction.SetPatternLinearSpacingDimension:
						label = valueHyperlinkSucceeded ? Resources.ToolProxyPatternLinearSpacingDimensionWithHyperlink : Resources.ToolProxyPatternLinearSpacingDimension;
						break;
					case SelectionToolProxyAction.SetPatternLengthDimension:
						label = valueHyperlinkSucceeded ? Resources.ToolProxyPatternLengthDimensionWithHyperlink : Resources.ToolProxyPatternLengthDimension;
						break;
					case SelectionToolProxyAction.SetPatternPercent:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyPatternPercentWithHyperlink
									: Resources.ToolProxyPatternPercent;
						break;
					case SelectionToolProxyAction.SetMidSurfaceThickness:
						label = valueHyperlinkSucceeded
									? Resources.ToolProxyMidSurfaceThicknessWithHyperlink
									: Resources.ToolProxyMidSurfaceThickness;
						break;
					default:
						label = string.Empty;
						break;
				}
			}
			IAmiSizeControlToolProxy amiTool = NamedSelection.ToolProxy as IAmiSizeControlToolProxy;
			if (amiTool != null)
			{
				label = valueHyperlinkSucceeded ? Resources.AmiToolProxySizeControlWithHyperlink : Resources.AmiToolProxySizeControl;
				IValueInfo valueInfo;
				// With a double derived value, the label names its kind, either number of
				// divisions or element size; other kinds keep the size-control label.
				if (valueHyperlinkSucceeded && HaveMeshSizing(out valueInfo))
				{
					if (valueInfo is NumDivisionsValueInfo)
						label = Resources.AmiNumberOfDivisionsGroupName;
					if (valueInfo is ElementSizeValueInfo)
						label = Resources.AmiElementSizeGroupName;
				}
			}
			if (valueHyperlinkSucceeded && !String.IsNullOrEmpty(label))
				return string.Format(label, hyperlink);
			return label;
		}

		/// <summary>
		/// Reads the dimension shown by the active tool into the cache for proxies that have no
		/// derived value of their own. Does nothing for view-only licenses, when a derived value
		/// exists, or without an active window.
		/// </summary>
		private void UpdateValueFromTool()
		{
			if (License.Instance.IsViewOnly)
				return;

			if (NamedSelection.ToolProxy == null || NamedSelection.ToolProxy.DerivedValue != null)
				return;

			var window = Window;
			if (window == null)
				return;

			var tool = window.ActiveTool;
			// Cleared first, so a tool that yields no double value leaves the node without a
			// value.
			cachedValue = null;
			var hasToolProxy = tool as IHasToolProxy;
			double value;
			ValueInfo valueInfo;
			if (hasToolProxy != null &&
				hasToolProxy.TryGetDimensionValue(out value, out valueInfo) &&
				valueInfo is ValueInfo<double>)
			{
				cachedValue = new ValueCache(value, (ValueInfo<double>)valueInfo);
				// Null states mark the value as tool-sourced, so CachedValue returns it without
				// checking determinants.
				cachedValueUpdateStates = null;
				using (new SetFlag(updatingFromTool, true, true))
				{
					Update(true);
				}
			}
		}
	}
}
