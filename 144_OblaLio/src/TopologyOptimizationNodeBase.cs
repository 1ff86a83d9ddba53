namespace OblaLio
{
    using System;

    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.SpecialResultsFoundation.TopologyOptimization;
    using OblaLio.UserInterface;

    /// <summary>
    /// Base class of the topology optimization tree nodes.
    /// </summary>
    internal class TopologyOptimizationNodeBase : DevComponents.AdvTree.Node, ITopologyOptimizationNode, ISpecialResultsNode
    {
        /// <summary>
        /// The link label format
        /// </summary>
        protected const string linkLabel = "<a href=\"{0}\" color=\"#FF7519\">{1}</a>";

        /// <summary>
        /// The isActive flag
        /// </summary>
        protected bool isActive;

        /// <summary>
        /// The settings.
        /// </summary>
        protected ITopologyOptimizationData settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="TopologyOptimizationNodeBase"/> class.
        /// </summary>
        /// <param name="settings">topology optimization settings</param>
        /// <param name="addImage">whether to add image</param>
        protected TopologyOptimizationNodeBase(ITopologyOptimizationData settings, bool addImage)
        {
            this.settings = settings;
            // A node counts as active only if its settings are active and topology optimization is
            // enabled.
            this.isActive = settings.IsActive && ApolloTopologyOptimizationInstance.IsEnabled;
            // The constructor calls virtual members, so overrides run before the fields of a
            // derived class are set. They may only use the settings field.
            this.Text = this.GetLabel();

            if (addImage)
            {
                this.Image = this.isActive
                                ? SpecialResultsModule.ActiveTopoOptIcon
                                : SpecialResultsModule.TopoOptIcon;
            }

            // The cell is built once here, so later changes to the display value show only after
            // the node is created again.
            this.SetupCell();
        }

        /// <summary>
        /// Sets up cell
        /// </summary>
        protected virtual void SetupCell()
        {
            // The label is a format string: {0} is the hyperlink name and {1} is the display
            // value.
            var cell = new DevComponents.AdvTree.Cell(string.Format(this.Label, this.HyperlinkName, this.DisplayValue))
            {
            };

            this.Cells.Add(cell);
        }

        /// <summary>
        /// Gets evaluation
        /// </summary>
        public IEvaluation Evaluation => this.settings;

        /// <summary>
        /// Gets subject
        /// </summary>
        public ITopologyOptimizationData Subject => this.settings;

        /// <summary>
        /// Gets validator
        /// </summary>
        /// <returns>validator</returns>
        public virtual Func<string, string> GetValidator()
        {
            // A derived node that can be edited must override this; the base has no validator.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets node label
        /// </summary>
        /// <returns>node label</returns>
        public virtual string GetLabel()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets label
        /// </summary>
        protected virtual string Label => linkLabel;

        /// <summary>
        /// Gets display value
        /// </summary>
        protected virtual string DisplayValue => string.Empty;

        /// <summary>
        /// Gets hyperlink name
        /// </summary>
        public virtual string HyperlinkName => string.Empty;

        /// <summary>
        /// Gets special results
        /// </summary>
        protected SpecialResultsModule SpecialResults => MainForm.Instance.SpecialResults;

        /// <summary>
        /// Gets units
        /// </summary>
        protected IUnits Units => ApolloUnits.GetDocUnits(InteractionWindow.ActiveWindow);
    }
}
