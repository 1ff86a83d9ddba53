/*
 * Builds a panel group of read-only count rows for mesh statistics and shows or hides each row
 * from the counts it is given. The constructor builds every row up front through CreateCountRow,
 * nesting the node and element distribution containers under one outer vertical container. It then
 * hands the initial counts to UpdateMeshStatisticsOptionsGroup. That method first calls
 * ResetMeshStatisticsOptionsGroup to hide and disable every row, then turns back on only the rows
 * whose count is above zero, so it can be called again with new counts on the same instance.
 */
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// An options group that displays mesh node and element statistics
    /// </summary>
    internal class MeshStatisticsOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IInputBaseParent
    {
        #region Fields

        /// <summary>
        /// Kept only to be returned through the protected Window property.
        /// </summary>
        private readonly IInteractionWindow _window;
        /// <summary>
        /// Passed to every count input made in CreateCountRow and exposed through HasIsActive.
        /// </summary>
        private readonly IHasIsActive _hasIsActive;

        /// <summary>
        /// Outer vertical container holding the total rows and both distribution containers;
        /// neither Reset nor Update changes its own Enabled or Visible flags.
        /// </summary>
        private readonly IOptionGroup _basicStatisticsContainer;
        /// <summary>
        /// Holds the mid, corner and shared rows; it is shown whenever any of those three counts is
        /// above zero.
        /// </summary>
        public readonly IOptionGroup _nodeDistributionContainer;
        /// <summary>
        /// Holds the nine element-type rows; it is shown whenever any element-type count is above
        /// zero.
        /// </summary>
        private readonly IOptionGroup _elementDistributionContainer;

        /// <summary>
        /// Row containers, one per count: Update and Reset switch their Enabled and Visible flags,
        /// while the matching input fields hold the numbers.
        /// </summary>
        public readonly IOptionGroup _totalNodesContainer;
        private readonly IOptionGroup _totalElementsContainer;

        /// <summary>
        /// Read-only inputs created by CreateCountRow; Update writes each count into DefaultValue.
        /// </summary>
        private readonly INumericInputOptionWithDefault _totalNodes;
        private readonly INumericInputOptionWithDefault _totalElements;

        private readonly IOptionGroup _midNodesContainer;
        private readonly IOptionGroup _cornerNodesContainer;
        private readonly IOptionGroup _sharedNodesContainer;

        private readonly INumericInputOptionWithDefault _midNodes;
        private readonly INumericInputOptionWithDefault _cornerNodes;
        private readonly INumericInputOptionWithDefault _sharedNodes;

        private readonly IOptionGroup _lineElementsContainer;
        private readonly IOptionGroup _beamElementsContainer;
        private readonly IOptionGroup _triElementsContainer;
        private readonly IOptionGroup _quadElementsContainer;
        private readonly IOptionGroup _wedgeElementsContainer;
        private readonly IOptionGroup _pyramidElementsContainer;
        private readonly IOptionGroup _tetElementsContainer;
        private readonly IOptionGroup _hexElementsContainer;
        private readonly IOptionGroup _polyElementsContainer;

        private readonly INumericInputOptionWithDefault _lineElements;
        private readonly INumericInputOptionWithDefault _beamElements;
        private readonly INumericInputOptionWithDefault _triElements;
        private readonly INumericInputOptionWithDefault _quadElements;
        private readonly INumericInputOptionWithDefault _wedgeElements;
        private readonly INumericInputOptionWithDefault _pyramidElements;
        private readonly INumericInputOptionWithDefault _tetElements;
        private readonly INumericInputOptionWithDefault _hexElements;
        private readonly INumericInputOptionWithDefault _polyElements;

        private readonly IButtonOption _beamElementsFilter;
        private readonly IButtonOption _triElementsFilter;
        private readonly IButtonOption _quadElementsFilter;
        private readonly IButtonOption _tetElementsFilter;
        private readonly IButtonOption _hexElementsFilter;
        private readonly IButtonOption _wedgeElementsFilter;
        private readonly IButtonOption _pyramidElementsFilter;
        #endregion

        #region Construction

        /// <summary>
        /// The statistics rows, each a read-only count with its label: the total nodes, the node
        /// distribution (mid, corner, shared), the total elements and the element distribution
        /// (line, beam, triangle, quadrilateral, wedge, pyramid, tetrahedron, hexahedron,
        /// polyhedron); the counts given are shown at once (only those above 0).
        /// </summary>
        public MeshStatisticsOptionsGroup(IDynamicToolOptionsPanel panel, IInteractionWindow window, IHasIsActive hasIsActive,
            int totalNodes, int totalElements, int numMidNodes, int numCornerNodes, int numSharedNodes, int numLineElems, int numBeamElems,
            int numTriElems, int numQuadElems, int numWedgeElems, int numPyramidElems, int numTetElems, int numHexElems, int numPolyElems)
            : base(panel)
        {
            _window = window;
            _hasIsActive = hasIsActive;

            int index = 0;
            _basicStatisticsContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);

            // Rows appear in the order they are added: total nodes, the node distribution block,
            // total elements, then the element distribution block.
            _totalNodesContainer = CreateCountRow(_basicStatisticsContainer, () => Resources.AmiMeshStatisticsNumNodesLabelText, index++, out _totalNodes);
            _nodeDistributionContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Added after the total-nodes row, so its three rows sit beneath it.
            _basicStatisticsContainer.SubItems.Add(_nodeDistributionContainer);
            _midNodesContainer = CreateCountRow(_nodeDistributionContainer, () => "Mid nodes", index++, out _midNodes);
            _cornerNodesContainer = CreateCountRow(_nodeDistributionContainer, () => "Corner nodes", index++, out _cornerNodes);
            _sharedNodesContainer = CreateCountRow(_nodeDistributionContainer, () => "Shared nodes", index++, out _sharedNodes);

            _totalElementsContainer = CreateCountRow(_basicStatisticsContainer, () => Resources.AmiMeshStatisticsNumElementsLabelText, index++, out _totalElements);
            _elementDistributionContainer = CreateItemContainer(OptionGroupOrientation.Vertical, false);
            _basicStatisticsContainer.SubItems.Add(_elementDistributionContainer);
            _lineElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Line", index++, out _lineElements);
            _beamElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Beam", index++, out _beamElements);
            _triElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Triangle", index++, out _triElements);
            _quadElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Quadrilateral", index++, out _quadElements);
            _wedgeElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Wedge", index++, out _wedgeElements);
            _pyramidElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Pyramid", index++, out _pyramidElements);
            _tetElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Tetrahedron", index++, out _tetElements);
            _hexElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Hexahedron", index++, out _hexElements);
            _polyElementsContainer = CreateCountRow(_elementDistributionContainer, () => "Polyhedron", index++, out _polyElements);

            // The outer container is attached to this group only after all rows exist.
            SubItems.Add(_basicStatisticsContainer);

            // Goes through the same update as later refreshes, so the initial visibility follows
            // the same above-zero rule.
            UpdateMeshStatisticsOptionsGroup(totalNodes, totalElements, numMidNodes, numCornerNodes, numSharedNodes, numLineElems, numBeamElems,
                numTriElems, numQuadElems, numWedgeElems, numPyramidElems, numTetElems, numHexElems, numPolyElems);
        }

        /// <summary>
        /// One row of the group: a count (a whole number the user does not edit) with its label,
        /// added to the parent container.
        /// </summary>
        private IOptionGroup CreateCountRow(IOptionGroup parent, OptionTextDelegate label, int index, out INumericInputOptionWithDefault count)
        {
            // Horizontal row, so the label and the value share one line.
            IOptionGroup row = CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // Non-negative integer input with the shared activity source and this row's index,
            // placed in the row's own SubItems.
            count = CreateTextInputWithDefault(row.SubItems, OptionValueType.NonNegativeInteger, label, _hasIsActive, index);
            // Read-only because the row only reports a count.
            count.ReadOnly = true;
            // Attached to the parent once the input exists; the row is also returned so the caller
            // can toggle it later.
            parent.SubItems.Add(row);
            return row;
        }

        protected IInteractionWindow Window
        {
            get
            {
                return _window;
            }
        }

        protected IHasIsActive HasIsActive
        {
            get
            {
                return _hasIsActive;
            }
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Called by IInputBaseChild items on value change.
        /// </summary>
        public virtual void OnValueChanged(IToolOptionsPanelInput source)
        {
        }

        #endregion

        #region IInputBaseParent Members

        /// <summary>
        /// Does not keep the input; the group reaches its rows through its own fields.
        /// </summary>
        public void AddInput(IToolOptionsPanelInput input)
        {
        }

        #endregion

        /// <summary>
        /// Each count is handled on its own: a row turns on only when its count is above zero, so a
        /// zero or negative count leaves it hidden, and a distribution container turns on when any
        /// of its counts is above zero. For example, totalNodes 120, mid 0, corner 80 and shared 40
        /// show the total row, the node container and the corner and shared rows, while the mid row
        /// stays hidden.
        /// </summary>
        public void UpdateMeshStatisticsOptionsGroup(int totalNodes, int totalElements, int numMidNodes, int numCornerNodes, int numSharedNodes, int numLineElems, int numBeamElems, int numTriElems, int numQuadElems, int numWedgeElems, int numPyramidElems, int numTetElems, int numHexElems, int numPolyElems)
        {
            // Starting with everything hidden means a row whose count has fallen to zero since the
            // last call does not stay visible.
            ResetMeshStatisticsOptionsGroup();

            if (totalNodes > 0)
            {
                // The chained assignment sets Visible and then Enabled to the same value.
                _totalNodesContainer.Enabled = _totalNodesContainer.Visible = true;

                // A hidden row keeps its last DefaultValue, because Reset does not clear values.
                _totalNodes.DefaultValue = totalNodes;
            }

            // The total row and the distribution block are independent, so a zero total with a
            // nonzero mid, corner or shared count still shows the distribution rows.
            if (numMidNodes > 0 || numCornerNodes > 0 || numSharedNodes > 0)
            {
                _nodeDistributionContainer.Enabled = _nodeDistributionContainer.Visible = true;

                if (numMidNodes > 0)
                {
                    _midNodesContainer.Enabled = _midNodesContainer.Visible = true;

                    _midNodes.DefaultValue = numMidNodes;
                }
                if (numCornerNodes > 0)
                {
                    _cornerNodesContainer.Enabled = _cornerNodesContainer.Visible = true;

                    _cornerNodes.DefaultValue = numCornerNodes;
                }
                if (numSharedNodes > 0)
                {
                    _sharedNodesContainer.Enabled = _sharedNodesContainer.Visible = true;

                    _sharedNodes.DefaultValue = numSharedNodes;
                }
            }

            if (totalElements > 0)
            {
                _totalElementsContainer.Enabled = _totalElementsContainer.Visible = true;

                _totalElements.DefaultValue = totalElements;
            }

            // Same rule as the node block, across all nine element types; the order of the checks
            // below does not matter because each row is set on its own.
            if (numLineElems > 0 || numBeamElems > 0 || numTriElems > 0 || numQuadElems > 0 || numWedgeElems > 0 || numPyramidElems > 0 || numTetElems > 0 || numHexElems > 0 || numPolyElems > 0)
            {
                _elementDistributionContainer.Enabled = _elementDistributionContainer.Visible = true;

                if (numLineElems > 0)
                {
                    _lineElementsContainer.Enabled = _lineElementsContainer.Visible = true;

                    _lineElements.DefaultValue = numLineElems;
                }
                if (numBeamElems > 0)
                {
                    _beamElementsContainer.Enabled = _beamElementsContainer.Visible = true;

                    _beamElements.DefaultValue = numBeamElems;
                }
                if (numTriElems > 0)
                {
                    _triElementsContainer.Enabled = _triElementsContainer.Visible = true;

                    _triElements.DefaultValue = numTriElems;
                }
                if (numQuadElems > 0)
                {
                    _quadElementsContainer.Enabled = _quadElementsContainer.Visible = true;

                    _quadElements.DefaultValue = numQuadElems;
                }
                if (numTetElems > 0)
                {
                    _tetElementsContainer.Enabled = _tetElementsContainer.Visible = true;

                    _tetElements.DefaultValue = numTetElems;
                }
                if (numHexElems > 0)
                {
                    _hexElementsContainer.Enabled = _hexElementsContainer.Visible = true;

                    _hexElements.DefaultValue = numHexElems;
                }
                if (numWedgeElems > 0)
                {
                    _wedgeElementsContainer.Enabled = _wedgeElementsContainer.Visible = true;

                    _wedgeElements.DefaultValue = numWedgeElems;
                }
                if (numPyramidElems > 0)
                {
                    _pyramidElementsContainer.Enabled = _pyramidElementsContainer.Visible = true;

                    _pyramidElements.DefaultValue = numPyramidElems;
                }
                if (numPolyElems > 0)
                {
                    _polyElementsContainer.Enabled = _polyElementsContainer.Visible = true;

                    _polyElements.DefaultValue = numPolyElems;
                }
            }
        }

        /// <summary>
        /// Turns off Enabled and Visible on the fourteen count rows and both distribution
        /// containers; the outer container and the stored count values are left as they are.
        /// </summary>
        public void ResetMeshStatisticsOptionsGroup()
        {
            _totalNodesContainer.Enabled = _totalNodesContainer.Visible = false;

            _nodeDistributionContainer.Enabled = _nodeDistributionContainer.Visible = false;

            _midNodesContainer.Enabled = _midNodesContainer.Visible = false;
            _cornerNodesContainer.Enabled = _cornerNodesContainer.Visible = false;
            _sharedNodesContainer.Enabled = _sharedNodesContainer.Visible = false;

            _totalElementsContainer.Enabled = _totalElementsContainer.Visible = false;

            _elementDistributionContainer.Enabled = _elementDistributionContainer.Visible = false;

            _lineElementsContainer.Enabled = _lineElementsContainer.Visible = false;
            _beamElementsContainer.Enabled = _beamElementsContainer.Visible = false;
            _triElementsContainer.Enabled = _triElementsContainer.Visible = false;
            _quadElementsContainer.Enabled = _quadElementsContainer.Visible = false;
            _tetElementsContainer.Enabled = _tetElementsContainer.Visible = false;
            _hexElementsContainer.Enabled = _hexElementsContainer.Visible = false;
            _wedgeElementsContainer.Enabled = _wedgeElementsContainer.Visible = false;
            _pyramidElementsContainer.Enabled = _pyramidElementsContainer.Visible = false;
            _polyElementsContainer.Enabled = _polyElementsContainer.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Overrides

        
        /// <summary>
        /// The group's header text and icon come from the resource classes.
        /// </summary>
        protected override string HeaderText
        {
            get
            {
                return Resources.AmiMeshStatisticsGroupHeaderText;
            }
        }
        protected override Image HeaderImage
        {
            get
            {
                return ImageResources.AmiMeshStatistics16;
            }
        }
        #endregion
    }
}
