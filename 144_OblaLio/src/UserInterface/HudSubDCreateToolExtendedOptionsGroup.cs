/*
 * Builds the panel inputs for placing a subdivision primitive: one position block with X, Y and Z,
 * and one size block each for cube, pyramid and torus. AddInputControls creates every input and
 * stores it on the SubDCreateHandler, which then reads its values through its own properties. The
 * handler cannot use those values until that call has run. Each block is a vertical container
 * holding a label above an indented container of inputs. UpdateVisibility reads the handler's
 * selected primitive and shows only that primitive's size block; it never touches the position
 * block.
 */
using System.Drawing;
using OblaLio.Properties;
using OblaLio.Controls;

namespace OblaLio.UserInterface
{
    internal sealed class HudSubDCreateToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly SubDCreateHandler _handler;
        /// <summary>
        /// The group created by AddInputControls, which owns every container below. It stays null
        /// until that call.
        /// </summary>
        private IDynamicToolOptionsPanelGroup _extendedOptions;
        private IOptionGroup _positionContainer;
        /// <summary>
        /// The three shape containers are kept only so UpdateVisibility can toggle them. They are
        /// null until AddInputControls runs.
        /// </summary>
        private IOptionGroup _cubeShapeContainer;
        private IOptionGroup _pyramidShapeContainer;
        private IOptionGroup _torusShapeContainer;

        /// <summary>
        /// The base call gets no number, no strings and no image, and HeaderText below returns an
        /// empty string. The handler is kept so that AddInputControls can store inputs on it and
        /// UpdateVisibility can read its primitive.
        /// </summary>
        public HudSubDCreateToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, SubDCreateHandler handler) : base(extendedOptionsPanel, default(int?), (string)null, (string)null, (Image)null)
        {
            _handler = handler;
        }

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // The counter is not reset between blocks, so each of the eleven inputs gets its own
            // consecutive index: position 0 to 2, cube 3 to 5, pyramid 6 to 8 and torus 9 to 10.
            var groupIndex = 0;

            _extendedOptions = extendedOptionsPanel.CreateGroup(true);

            _positionContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            var subPositionLabel = _extendedOptions.CreateLabel(() => Resources.SubDCreateToolOptionsPositionLabel);
            var subPositionContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The inputs reach the layout only through the SubItems list passed as the first
            // argument; nothing here adds them afterwards. Position inputs use the Length value
            // type, while every size input below uses Dimension1D.
            _handler.SubDCreatePositionX = _extendedOptions.CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionXLabel, _handler, groupIndex++, 0, true, true);
            _handler.SubDCreatePositionY = _extendedOptions.CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionYLabel, _handler, groupIndex++, 0, true, true);
            _handler.SubDCreatePositionZ = _extendedOptions.CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionZLabel, _handler, groupIndex++, 0, true, true);
            // The label goes first and the indented inputs second, so the label sits above its
            // fields in this vertical container.
            _positionContainer.SubItems.AddRange(new IOption[]
            {
                subPositionLabel,
                _extendedOptions.CreateIndentedContainer(subPositionContainer)
            });
            // Blocks are appended in the order position, cube, pyramid, torus, and that is the
            // order they take in the group.
            _extendedOptions.SubItems.Add(_positionContainer);

            {
                // The braces only scope the local label and container names, so each shape block
                // can repeat the same pattern with its own locals.
                _cubeShapeContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                var subDimensionsLabel = _extendedOptions.CreateLabel(() => Resources.SubDCreateToolOptionsCubeLabel);
                var subDimensionsContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                _handler.SubDCreateCubeXLength = _extendedOptions.CreateTextInputWithDefault(subDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsXLengthLabel, _handler, groupIndex++, 0, true, true);
                // The 0.002 floor on each cube length is one tenth of the handler's 0.02 starting
                // length.
                _handler.SubDCreateCubeXLength.MinimumValue = 0.002;
                _handler.SubDCreateCubeYLength = _extendedOptions.CreateTextInputWithDefault(subDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsYLengthLabel, _handler, groupIndex++, 0, true, true);
                _handler.SubDCreateCubeYLength.MinimumValue = 0.002;
                _handler.SubDCreateCubeZLength = _extendedOptions.CreateTextInputWithDefault(subDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsZLengthLabel, _handler, groupIndex++, 0, true, true);
                _handler.SubDCreateCubeZLength.MinimumValue = 0.002;
                _cubeShapeContainer.SubItems.AddRange(new IOption[]
                {
                    subDimensionsLabel,
                    _extendedOptions.CreateIndentedContainer(subDimensionsContainer)
                });
                _extendedOptions.SubItems.Add(_cubeShapeContainer);
            }

            {
                _pyramidShapeContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                var pyramidDimensionsLabel = _extendedOptions.CreateLabel(() => Resources.SubDCreateToolOptionsPyramidLabel);
                var pyramidDimensionsContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                _handler.SubDCreatePyramidXLength = _extendedOptions.CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsXLengthLabel, _handler, groupIndex++, 0, true, true);
                // The pyramid lengths get the same 0.002 floor as the cube, one tenth of their
                // 0.02 starting value.
                _handler.SubDCreatePyramidXLength.MinimumValue = 0.002;
                _handler.SubDCreatePyramidYLength = _extendedOptions.CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsYLengthLabel, _handler, groupIndex++, 0, true, true);
                _handler.SubDCreatePyramidYLength.MinimumValue = 0.002;
                _handler.SubDCreatePyramidZLength = _extendedOptions.CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsZLengthLabel, _handler, groupIndex++, 0, true, true);
                _handler.SubDCreatePyramidZLength.MinimumValue = 0.002;
                _pyramidShapeContainer.SubItems.AddRange(new IOption[]
                {
                    pyramidDimensionsLabel,
                    _extendedOptions.CreateIndentedContainer(pyramidDimensionsContainer)
                });
                _extendedOptions.SubItems.Add(_pyramidShapeContainer);
            }

            {
                _torusShapeContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                var torusDimensionsLabel = _extendedOptions.CreateLabel(() => Resources.SubDCreateToolOptionsTorusLabel);
                var torusDimensionsContainer = _extendedOptions.CreateItemContainer(OptionGroupOrientation.Vertical, false);
                // A torus takes two radii instead of three lengths, so this block has two inputs
                // and moves the counter only to 10.
                _handler.SubDCreateTorusMajorRadius = _extendedOptions.CreateTextInputWithDefault(torusDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsMajorRadiusLabel, _handler, groupIndex++, 0, true, true);
                // The floors 0.001 and 0.0005 are one tenth of the starting radii 0.01 and 0.005.
                // The minor floor is therefore half the major floor, just as the starting minor
                // radius is half the major one.
                _handler.SubDCreateTorusMajorRadius.MinimumValue = 0.001;
                _handler.SubDCreateTorusMinorRadius = _extendedOptions.CreateTextInputWithDefault(torusDimensionsContainer.SubItems, OptionValueType.Dimension1D, () => Resources.SubDCreateToolOptionsMinorRadiusLabel, _handler, groupIndex++, 0, true, true);
                _handler.SubDCreateTorusMinorRadius.MinimumValue = 0.0005;
                _torusShapeContainer.SubItems.AddRange(new IOption[]
                {
                    torusDimensionsLabel,
                    _extendedOptions.CreateIndentedContainer(torusDimensionsContainer)
                });
                _extendedOptions.SubItems.Add(_torusShapeContainer);
            }
        }

        /// <summary>
        /// For Cube, Pyramid or Torus exactly one shape block ends up visible. Any other primitive
        /// value leaves the blocks as they were. The containers must exist, so AddInputControls has
        /// to have run first.
        /// </summary>
        public void UpdateVisibility()
        {
            if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Cube)
            {
                _cubeShapeContainer.Visible = true;
                _pyramidShapeContainer.Visible = false;
                _torusShapeContainer.Visible = false;
            }
            else if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Pyramid)
            {
                _cubeShapeContainer.Visible = false;
                _pyramidShapeContainer.Visible = true;
                _torusShapeContainer.Visible = false;
            }
            else if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Torus)
            {
                _cubeShapeContainer.Visible = false;
                _pyramidShapeContainer.Visible = false;
                _torusShapeContainer.Visible = true;
            }
        }
    }
}
