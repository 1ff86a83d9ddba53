/*
 * Builds the controls of a floating mini toolbar for boundary conditions in the special-results
 * module. The toolbar constructor stacks rows vertically and gives one horizontal row to
 * EditBcMiniToolBarControls.Add. That row gets a type button, whose drop-down lists the allowed
 * type changes, and an editable value combo box. CreateBcMiniToolBarControls.Add instead places a
 * single create button, chosen by the current solution kind. Each value box is run by a
 * BcValueComboBoxDriver, which shows the condition's current value and applies typed text to the
 * selected conditions of the same type. Every driver shares one static record of applied strings,
 * kept per window and per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Modules.SpecialResults;
using OblaLio.Numeric;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	internal partial class BoundaryConditionMiniToolbar : DynamicMiniToolbar
	{
		public partial class GenerateMiniToolBarControlBase
		{
			/// <summary>
			/// Null for the create controls and the edited condition for the edit controls;
			/// PopulateSubItems chooses create or edit commands by this.
			/// </summary>
			protected readonly INominalBoundaryCondition nomBc;

			protected GenerateMiniToolBarControlBase(INominalBoundaryCondition nomBc)
			{
				this.nomBc = nomBc;
			}

			/// <summary>
			/// The button's drop-down: one button for each command the current solution allows,
			/// the create commands for the create controls, the edit (change type) commands of the
			/// condition for the edit controls, in the mini toolbar's order.
			/// </summary>
			protected void PopulateSubItems(ButtonItem buttonItem)
			{
				SpecialResultsModule instance = MainForm.Instance.SpecialResults;
				ISpecialResultsSolution solution = instance.SolutionManager.CurrentSolution;
				// With no current solution nothing is added, so the drop-down stays empty while
				// the button itself is still built.
				if (solution == null)
				{
					return;
				}
				IEnumerable<UICommand> commands = nomBc == null
					? instance.MiniToolbar.GetAllowableCreateCommands(solution.SolutionType)
					: instance.MiniToolbar.GetAllowableEditCommands(solution.SolutionType, nomBc);
				foreach (UICommand command in commands)
				{
					buttonItem.SubItems.Add(DynamicControlHelper.CreateButton(command, eButtonStyle.ImageAndText, false));
				}
			}
		}

		public class CreateBcMiniToolBarControls : GenerateMiniToolBarControlBase
		{
			private readonly ButtonItem bcButtonItem;

			/// <summary>
			/// Adds only the button to the container; the create controls have no value box.
			/// </summary>
			public static void Add(DynamicItemContainer container)
			{
				CreateBcMiniToolBarControls createBcMiniToolBarControls = new CreateBcMiniToolBarControls();
				container.SubItems.Add(createBcMiniToolBarControls.bcButtonItem);
			}

			protected CreateBcMiniToolBarControls()
				: base(null)
			{
				SpecialResultsModule instance = MainForm.Instance.SpecialResults;
				UICommand uICommand = null;
				// The first matching solution kind wins, checked as electrical conduction,
				// thermal, structural, fluid, then modal. Each kind uses the tool last remembered
				// for it, or else a default; for example, a thermal solution with no remembered
				// tool gets CreateTemperatureCommand. Structural and modal share the fixed-support
				// default.
				if (instance.SolutionManager.IsElectricalConductionSolution())
				{
					uICommand = (instance.MiniToolbar.PrevMiniToolBarElectricalConductionBcTool ?? instance.MiniToolbar.CreateElectricPotentialCommand);
				}
				else if (instance.SolutionManager.IsThermalSolution())
				{
					uICommand = (instance.MiniToolbar.PrevMiniToolBarThermalBcTool ?? instance.MiniToolbar.CreateTemperatureCommand);
				}
				else if (instance.SolutionManager.IsStructuralSolution())
				{
					uICommand = (instance.MiniToolbar.PrevMiniToolBarStructuralBcTool ?? instance.MiniToolbar.CreateFixedSupportCommand);
				}
				else if (instance.SolutionManager.IsFluidSolution())
				{
					uICommand = (instance.MiniToolbar.PrevMiniToolBarFluidBcTool ?? instance.MiniToolbar.CreateVelocityCommand);
				}
				else if (instance.SolutionManager.IsModalSolution())
				{
					uICommand = (instance.MiniToolbar.PrevMiniToolBarModalBcTool ?? instance.MiniToolbar.CreateFixedSupportCommand);
				}
				// When no solution kind matched, the button is left unset and no drop-down is
				// filled.
				if (uICommand == null)
				{
					return;
				}
				// For a pressure command, the text and hint are set from the current solution type
				// before the button is created from the command.
				if (uICommand is BoundaryConditionUICommand boundaryConditionUICommand && boundaryConditionUICommand.BoundaryConditionType == BoundaryConditionType.Pressure)
				{
					uICommand.Text = (uICommand.Hint = SpecialResultsModule.GetPressureCommandText(instance.SolutionManager.CurrentSolution.SolutionType, false));
				}
				bcButtonItem = DynamicControlHelper.CreateButton(uICommand, eButtonStyle.Default, false);
				bcButtonItem.Orientation = eOrientation.Horizontal;
				// The drop-down is filled after the button exists; because nomBc is null here, it
				// lists the create commands.
				PopulateSubItems(bcButtonItem);
			}
		}

		public partial class EditBcMiniToolBarControls : GenerateMiniToolBarControlBase
		{
			private readonly ButtonItem rootButtonItem;

			private readonly ComboBoxItem valueInput;

			private string inputUiCommandName;

			private string nomBcId;

			private BcValueComboBoxDriver bcValueComboBoxDriver;

			/// <summary>
			/// The condition's type button (the edit command of its type, its drop-down the types it
			/// may change to) and the value box, which a driver of its own (named after the
			/// condition) fills with the recent values and applies.
			/// </summary>
			private EditBcMiniToolBarControls(INominalBoundaryCondition nomBc)
				: base(nomBc)
			{
				SpecialResultsModule instance = MainForm.Instance.SpecialResults;
				// The identity hash of the condition object, as text, goes into the command name,
				// so each condition's value box is bound under a name of its own.
				nomBcId = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(nomBc).ToString();
				inputUiCommandName = "MiniToolBarEditBcValue" + nomBcId;

				// Uses the first edit command for the condition's type; when there is none, the
				// button is a plain unbound item, but it still gets the drop-down.
				UICommand typeCommand = instance.MiniToolbar.GetEditCommand(nomBc.Type, false).FirstOrDefault();
				rootButtonItem = typeCommand != null
					? DynamicControlHelper.CreateButton(typeCommand, eButtonStyle.Default, false)
					: new ButtonItem { ButtonStyle = eButtonStyle.Default };
				rootButtonItem.Orientation = eOrientation.Horizontal;
				PopulateSubItems(rootButtonItem);

				IInteractionWindow window = InteractionWindow.ActiveWindow;
				// With no active window the window id is 0, and that id also keys the driver's
				// record of applied values. The driver takes the same command name the combo box
				// is bound to below.
				bcValueComboBoxDriver = new BcValueComboBoxDriver(nomBc, window == null ? 0 : window.Id, inputUiCommandName);
				valueInput = new ComboBoxItem
				{
					ComboWidth = 100,
					DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown
				};
				// The combo box is bound to the command registered under this condition's name;
				// its DropDown style lets text outside the list be typed.
				UICommandManager.Instance.SetUICommand(valueInput, UICommandManager.Instance.GetUICommand(inputUiCommandName));
			}

			public static void Add(INominalBoundaryCondition nomBc, DynamicItemContainer container)
			{
				// Conditions that are no longer alive, the default condition and gravity get no
				// controls, leaving the container empty and its Tag unset.
				if (nomBc.IsAlive() && !nomBc.IsDefaultBc && !nomBc.IsGravity)
				{
					EditBcMiniToolBarControls editBcMiniToolBarControls = new EditBcMiniToolBarControls(nomBc);
					container.SubItems.Add(editBcMiniToolBarControls.rootButtonItem);
					container.SubItems.Add(editBcMiniToolBarControls.valueInput);
					// The container's Tag records which condition its controls edit.
					container.Tag = nomBc;
				}
			}
		}

		internal class BcValueComboBoxDriver : MiniToolbarComboBoxDriver
		{
			private INominalBoundaryCondition nomBc;

			private int windowId;

			/// <summary>
			/// Maps window id, then condition type, to the strings applied successfully there, in
			/// first-applied order with no duplicates; entries are only ever added.
			/// </summary>
			private static IDictionary<int, IDictionary<BoundaryConditionType, ICollection<string>>> mruBcValueValues = new Dictionary<int, IDictionary<BoundaryConditionType, ICollection<string>>>();

			public BcValueComboBoxDriver(INominalBoundaryCondition nomBc, int windowId, string commandName)
				: base(windowId, commandName)
			{
				this.nomBc = nomBc;
				this.windowId = windowId;
			}

			/// <summary>
			/// Disabled once the condition is no longer alive, and for types that carry no value.
			/// </summary>
			protected override bool Enabled
			{
				get
				{
					if (nomBc.IsAlive())
					{
						return !NominalBoundaryCondition.IsNoValueBCType(nomBc.Type);
					}
					return false;
				}
			}

			/// <summary>
			/// Offers the strings applied earlier in this window for this type; it is empty until
			/// one has been applied.
			/// </summary>
			protected override string[] Items
			{
				get
				{
					if (mruBcValueValues.ContainsKey(windowId) && mruBcValueValues[windowId].ContainsKey(nomBc.Type))
					{
						return mruBcValueValues[windowId][nomBc.Type].ToArray();
					}
					return new string[0];
				}
			}

			/// <summary>
			/// Shows empty text for no-value types and "Automatic" for an automatic rotational
			/// velocity. Vector types and rotational velocity show the vector magnitude; other
			/// types show the scalar value. Values are formatted by the type's value info with the
			/// active window's units, which are null without a window.
			/// </summary>
			protected override string InitialValue
			{
				get
				{
					if (NominalBoundaryCondition.IsNoValueBCType(nomBc.Type))
					{
						return string.Empty;
					}
					if (nomBc is IRotationalVelocityCondition && ((IRotationalVelocityCondition)nomBc).IsRotationalVelocityAutomatic)
					{
						return "Automatic";
					}
					ValueInfo valueInfoForBCType = SpecialResultsModule.GetValueInfoForBCType(nomBc.Type);
					IUnits units = Units;
					if (NominalBoundaryCondition.IsVectorBCType(nomBc.Type) || nomBc.Type == BoundaryConditionType.RotationalVelocity)
					{
						return valueInfoForBCType.Format(nomBc.VectorValue.Magnitude, units);
					}
					return valueInfoForBCType.Format(nomBc.Value, units);
				}
			}

			/// <summary>
			/// Accepts any text; parsing and error reporting happen in ApplyValue.
			/// </summary>
			protected override bool Validate(string value)
			{
				return true;
			}

			protected override void ApplyValue(string value)
			{
				ValueInfo valueInfoForBCType = SpecialResultsModule.GetValueInfoForBCType(nomBc.Type);
				IUnits units = Units;
				object parsed;
				double? newValue = null;
				// "Automatic" is accepted only for rotational velocity; any other text must parse
				// with the type's value info and the current units.
				if (nomBc.Type == BoundaryConditionType.RotationalVelocity && value.Equals("Automatic"))
				{
					newValue = RotationalVelocityCondition.RotationalVelocityAutomatic;
				}
				else if (valueInfoForBCType.TryParse(value, units, out parsed))
				{
					newValue = (double)parsed;
				}
				if (newValue.HasValue)
				{
					// The edit reaches every selected condition of this type and also this
					// condition when it isn't selected. For example, three selected temperature
					// conditions plus this unselected one means four are modified.
					ICollection<INominalBoundaryCondition> selectedBCs = GetSelectedBCs();
					if (!selectedBCs.Contains(nomBc))
					{
						selectedBCs.Add(nomBc);
					}
					// Vector types and rotational velocity set the vector's magnitude; all other
					// types set the scalar Value property.
					if (NominalBoundaryCondition.IsVectorBCType(nomBc.Type) || nomBc.Type == BoundaryConditionType.RotationalVelocity)
					{
						ModifyBoundaryConditionVectorValueCommand.Execute(selectedBCs, newValue.Value, true);
					}
					else
					{
						ModifyBoundaryConditionValueCommand.Execute(selectedBCs, newValue.Value, BcProperty.Value, true);
					}
					// The raw typed string is recorded only after the modify command has run, so
					// "10" and "10.0" become two entries.
					if (!mruBcValueValues.ContainsKey(windowId))
					{
						mruBcValueValues.Add(windowId, (IDictionary<BoundaryConditionType, ICollection<string>>)new Dictionary<BoundaryConditionType, ICollection<string>>
						{
							{
								nomBc.Type,
								new List<string> { value }
							}
						});
					}
					else if (!mruBcValueValues[windowId].ContainsKey(nomBc.Type))
					{
						mruBcValueValues[windowId].Add(nomBc.Type, new List<string> { value });
					}
					else if (!mruBcValueValues[windowId][nomBc.Type].Contains(value))
					{
						mruBcValueValues[windowId][nomBc.Type].Add(value);
					}
				}
				else
				{
					// Text that can't be parsed changes nothing and isn't recorded; only a status
					// message reports it.
					Session.Current.StatusQueue.ReportStatus(Properties.Resources.UnableToParseDouble);
				}
			}

			/// <summary>
			/// With no active window, only this condition is returned. Otherwise the window's
			/// selection is filtered to this condition's type, which may leave this condition out,
			/// so ApplyValue adds it.
			/// </summary>
			private ICollection<INominalBoundaryCondition> GetSelectedBCs()
			{
				IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
				if (activeWindow == null)
				{
					return CollectionHelper.Create<INominalBoundaryCondition>(nomBc);
				}
				return (from b in ((IHasSelection)activeWindow.RootContext).Selection.OfType<INominalBoundaryCondition>()
					where b.Type == nomBc.Type
					select b).ToList();
			}

			/// <summary>
			/// Each read makes a fresh local copy of the active window's units, or returns null
			/// when there is no window.
			/// </summary>
			private IUnits Units
			{
				get
				{
					if (InteractionWindow.ActiveWindow == null)
					{
						return null;
					}
					return ((IHasUnits)InteractionWindow.ActiveWindow.RootContext).Units.CreateLocalCopy();
				}
			}
		}

		public const string Automatic = "Automatic";

		private readonly INominalBoundaryCondition nomBc;

		/// <summary>
		/// The single horizontal row holds the edit controls for nomBc; it stays empty when
		/// EditBcMiniToolBarControls.Add skips the condition.
		/// </summary>
		public BoundaryConditionMiniToolbar(INominalBoundaryCondition nomBc)
		{
			this.nomBc = nomBc;
			ItemContainer.LayoutOrientation = eOrientation.Vertical;
			DynamicItemContainer dynamicItemContainer = ItemContainer.AddContainer(eOrientation.Horizontal);
			EditBcMiniToolBarControls.Add(nomBc, dynamicItemContainer);
		}
	}
}
