/*
 * Builds the option panel that picks how a sketch block's plane is defined, and keeps its three
 * expanders in step with the block's integer Type parameter, where 0, 1 and 2 map to Recorded,
 * Selection and Absolute. The constructor assembles a horizontal row of a label and a drop-down
 * whose expanders start with only the one matching Type open. Opening a different expander
 * executes an UpdateSketchCommand with that number, records the number under the sketch's journal
 * id, and collapses the other two. Collapsing the current expander is undone, and opening or
 * closing the drop-down resyncs all three from Type.
 */
using System;
using BriveVik;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using RalvoLio.ViewModels.Script;
using Melmedex.HistoryTracking;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.ViewModels;
using OblaLio.Commands;
using OblaLio.ViewModels.Toolkit.Options;

namespace OblaLio.ViewModels.Script
{
    internal class SketchPlaneSelector : ISketchPlaneSelector
    {
        /// <summary>
        /// The sketch block whose named parameters (Type, Selection, origin and direction
        /// components) are read here and handed to the commands.
        /// </summary>
        private readonly IBlockBase _block;
        /// <summary>
        /// Passed to every parameter editor, and supplies the JournalId under which each plane-type
        /// change is recorded.
        /// </summary>
        private readonly IFeatureTrackSketchBlockViewModel _updateable;
        /// <summary>
        /// Used both to read the Type value in GetTypeValue and when building each parameter
        /// editor.
        /// </summary>
        private readonly IFeatureTrackBlockContext _context;

        /// <summary>
        /// Exposes the outer container, holding the label and the drop-down, to the view as a plain
        /// object.
        /// </summary>
        public object Container
        {
            get { return ContainerViewModel; }
        }

        /// <summary>
        /// The options of the sketch block's plane: the "Sketch Plane" heading, then the drop-down
        /// of the three definitions, the Selection and Absolute ones filled from the block's
        /// parameters.
        /// </summary>
        public SketchPlaneSelector(IBlockBase block, IFeatureTrackSketchBlockViewModel updateable,
            RalvoLio.ViewModels.Script.IFeatureTrackManager manager, IFeatureTrackBlockContext context)
        {
            _block = block;
            _updateable = updateable;
            _context = context;

            // The outer row is horizontal, so the label and drop-down sit side by side in the
            // order they are added below.
            ContainerViewModel = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal
            };
            AddLabel();
            // GetButton must run before BuildSelection and BuildAbsolute, because it creates the
            // Selection and Absolute expanders they fill; swapping the calls would leave those
            // properties null.
            ContainerViewModel.Options.Add(GetButton());
            BuildSelection();
            BuildAbsolute();
        }

        private OptionContainerViewModel ContainerViewModel { get; }
        /// <summary>
        /// Set once by GetButton; each expander's Expanded state mirrors whether the Type parameter
        /// names its definition.
        /// </summary>
        public OptionExpanderViewModel Recorded { get; private set; }
        public OptionExpanderViewModel Selection { get; private set; }
        public OptionExpanderViewModel Absolute { get; private set; }

        private void AddLabel()
        {
            var toolTip = new MelmedexOptionToolTipViewModel {Text = "Set the plane definition for sketch."};

            var label = new OptionLabelViewModel
            {
                Text = "Sketch Plane",
                ToolTip = toolTip
            };

            ContainerViewModel.Options.Add(label);
        }

        /// <summary>
        /// Fills the Absolute expander with three rows (origin, X direction, Y direction), each a
        /// label followed by editors for whichever of its X, Y and Z parameters the block has; a
        /// missing parameter is skipped, so a row can end up with only its label.
        /// </summary>
        private void BuildAbsolute()
        {         
            var origin = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal
            };

            origin.Options.Add(new OptionLabelViewModel()
            {
                Text = "Origin:"
            });

            if (ScriptParameterHelper.TryGetParameter(_block, "OriginX", out var parameterOriginX))
            {
                // Renames the parameter to its bare axis letter, since the row label already says
                // which vector it belongs to.
                parameterOriginX.Parameter.DisplayName = "X";

                origin.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterOriginX, _updateable,
                    true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "OriginY", out var parameterOriginY))
            {
                parameterOriginY.Parameter.DisplayName = "Y";

                origin.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterOriginY, _updateable,
                    true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "OriginZ", out var parameterOriginZ))
            {
                parameterOriginZ.Parameter.DisplayName = "Z";

                origin.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterOriginZ, _updateable,
                    true, _context));
            }

            // X Direction row, same pattern, reading DirXX, DirXY and DirXZ.
            var xDirection = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal
            };

            xDirection.Options.Add(new OptionLabelViewModel()
            {
                Text = "X Direction:"
            });

            if (ScriptParameterHelper.TryGetParameter(_block, "DirXX", out var parameterDirXX))
            {
                parameterDirXX.Parameter.DisplayName = "X";

                xDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirXX,
                    _updateable, true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "DirXY", out var parameterDirXY))
            {
                parameterDirXY.Parameter.DisplayName = "Y";

                xDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirXY,
                    _updateable, true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "DirXZ", out var parameterDirXZ))
            {
                parameterDirXZ.Parameter.DisplayName = "Z";

                xDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirXZ,
                    _updateable, true, _context));
            }

            // Y Direction row, reading DirYX, DirYY and DirYZ.
            var yDirection = new OptionContainerViewModel
            {
                Orientation = OptionLayoutOrientation.Horizontal
            };

            yDirection.Options.Add(new OptionLabelViewModel()
            {
                Text = "Y Direction:"
            });

            if (ScriptParameterHelper.TryGetParameter(_block, "DirYX", out var parameterDirYX))
            {
                parameterDirYX.Parameter.DisplayName = "X";

                yDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirYX,
                    _updateable, true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "DirYY", out var parameterDirYY))
            {
                parameterDirYY.Parameter.DisplayName = "Y";

                yDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirYY,
                    _updateable, true, _context));
            }

            if (ScriptParameterHelper.TryGetParameter(_block, "DirYZ", out var parameterDirYZ))
            {
                parameterDirYZ.Parameter.DisplayName = "Z";

                yDirection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameterDirYZ,
                    _updateable, true, _context));
            }

            Absolute.Orientation = OptionLayoutOrientation.Horizontal;

            // Rows go in origin, X direction, Y direction order.
            Absolute.Options.Add(origin);
            Absolute.Options.Add(xDirection);
            Absolute.Options.Add(yDirection);
        }

        /// <summary>
        /// Adds a single editor for the block's Selection parameter to the Selection expander;
        /// without that parameter the expander stays empty.
        /// </summary>
        private void BuildSelection()
        {
            if (ScriptParameterHelper.TryGetParameter(_block, "Selection", out var parameter))
            {
                Selection.Options.Add(ParameterViewModelHelper.CreateParameterViewModel(parameter, _updateable,
                    true, _context));
            }
        }

        /// <summary>
        /// Creates the drop-down and its three expanders, opening only the one matching the current
        /// Type, then subscribes the handlers that keep them in step.
        /// </summary>
        private OptionDropdownViewModel GetButton()
        {
            var button = new OptionDropdownViewModel
            {
                ImageKey = "SelectDatumPlaneIcon",
                Orientation = OptionLayoutOrientation.Horizontal
            };

            // Example: Type 1 gives Recorded closed, Selection open, Absolute closed; a block
            // without a readable Type opens Recorded.
            var typeValue = GetTypeValue();

            Recorded = new OptionExpanderViewModel
            {
                Text = "Recorded",
                Expanded = typeValue == 0,
                Orientation = OptionLayoutOrientation.Horizontal
            };

            Selection = new OptionExpanderViewModel
            {
                Text = "Selection",
                Expanded = typeValue == 1,
                Orientation = OptionLayoutOrientation.Horizontal
            };

            Absolute = new OptionExpanderViewModel
            {
                Text = "Absolute",
                Expanded = typeValue == 2,
                Orientation = OptionLayoutOrientation.Horizontal
            };

            button.Options.Add(Recorded);
            button.Options.Add(Selection);
            button.Options.Add(Absolute);

            // Handlers are attached after the initial Expanded values are set, so building the
            // drop-down runs no command.
            Recorded.PropertyChanged += RecordedOnPropertyChanged;
            Selection.PropertyChanged += SelectionOnPropertyChanged;
            Absolute.PropertyChanged += AbsoluteOnPropertyChanged;

            button.PropertyChanged += ButtonOnPropertyChanged;

            return button;
        }

        /// <summary>
        /// Whenever the drop-down opens or closes, sets each expander's Expanded to whether Type
        /// names it. The expander handlers this fires run no command: the matching one finds itself
        /// open and current, the others find themselves closed.
        /// </summary>
        private void ButtonOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(OptionDropdownViewModel.Expanded))
                return;

            var typeValue = GetTypeValue();
            Recorded.Expanded = typeValue == 0;
            Selection.Expanded = typeValue == 1;
            Absolute.Expanded = typeValue == 2;
        }

        /// <summary>
        /// Keeps Absolute (number 2) exclusive: the first branch undoes a collapse of the current
        /// definition, the next two ignore changes that need no switch, and only opening Absolute
        /// while Type is not 2 reaches the command.
        /// </summary>
        private void AbsoluteOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(OptionExpanderViewModel.Expanded))
                return;

            var typeValue = GetTypeValue();

            // If the setter notifies on change, re-expanding here re-enters this handler, which
            // then meets the open-and-current check below and returns.
            if (!Absolute.Expanded && typeValue == 2)
            {
                Absolute.Expanded = true;
                return;
            }

            if (Absolute.Expanded && typeValue == 2)
                return;

            if (!Absolute.Expanded)
                return;

            // Runs the switch to plane type 2 for this block through the session, then records the
            // same number under the sketch's journal id.
            Session.Current.ExecuteCommand(new UpdateSketchCommand(2, _block));

            ReplayChangeSketchPlaneAction.Instance.Record(_updateable.JournalId, 2);

            // Collapsing the other two fires their handlers; each returns without action as long
            // as Type no longer reads as its own number.
            Recorded.Expanded = false;
            Selection.Expanded = false;
        }

        /// <summary>
        /// Same rules as AbsoluteOnPropertyChanged, for the Selection definition, number 1.
        /// </summary>
        private void SelectionOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(OptionExpanderViewModel.Expanded))
                return;

            var typeValue = GetTypeValue();

            if (!Selection.Expanded && typeValue == 1)
            {
                Selection.Expanded = true;
                return;
            }

            if (Selection.Expanded && typeValue == 1)
                return;

            if (!Selection.Expanded)
                return;

            // Worked case: Type is 0 and the user opens Selection, so Selection is expanded and
            // Type is not 1; the command runs with 1, 1 is recorded, and Recorded and Absolute are
            // collapsed.
            Session.Current.ExecuteCommand(new UpdateSketchCommand(1, _block));

            ReplayChangeSketchPlaneAction.Instance.Record(_updateable.JournalId, 1);

            Recorded.Expanded = false;
            Absolute.Expanded = false;
        }

        /// <summary>
        /// Same rules again, for the Recorded definition, number 0.
        /// </summary>
        private void RecordedOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(OptionExpanderViewModel.Expanded))
                return;

            var typeValue = GetTypeValue();

            // Since GetTypeValue falls back to 0, a block with no readable Type always has
            // Recorded forced open here.
            if (!Recorded.Expanded && typeValue == 0)
            {
                Recorded.Expanded = true;
                return;
            }

            if (Recorded.Expanded && typeValue == 0)
                return;

            if (!Recorded.Expanded)
                return;

            Session.Current.ExecuteCommand(new UpdateSketchCommand(0, _block));

            ReplayChangeSketchPlaneAction.Instance.Record(_updateable.JournalId, 0);

            Selection.Expanded = false;
            Absolute.Expanded = false;
        }

        /// <summary>
        /// Reads the block's Type parameter through the context as an int.
        /// </summary>
        private int GetTypeValue()
        {
            if (ScriptParameterHelper.TryGetParameter(_block, "Type", out var parameter) &&
                ScriptParameterHelper.TryGetParameterValue(_context, parameter, out int value))
            {
                return value;
            }

            // Falls back to 0 when the parameter is missing or its value cannot be read as an int,
            // so Recorded is the default definition.
            return 0;
        }
    }
}
