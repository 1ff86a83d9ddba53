/*
 * Builds the option panel for the project-to-sketch tool from three groups placed on the given
 * dynamic panel. A general group of radio buttons chooses which body edges to project, a sketch
 * group holds the connectivity checkbox, and the shared mesh-section group is bound to the tool.
 * The panel owns the three groups and disposes them together.
 */
using System.Drawing;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.Nominal;

namespace OblaLio.UserInterface
{
    internal class ProjectToSketchToolOptionsPanel : Disposable
    {
        private ProjectOptionsGroup projectOptionsGroup;
        private SketchOptionsGroup sketchOptionsGroup;
        private BaseSketchToolOptionsPanel.MeshSectionOptionsGroup meshSectionOptionsGroup;

        public ProjectToSketchToolOptionsPanel(IDynamicToolOptionsPanel panel, ProjectToSketchTool tool)
        {
            this.projectOptionsGroup = new ProjectOptionsGroup(panel);
            this.sketchOptionsGroup = new SketchOptionsGroup(panel);
            this.meshSectionOptionsGroup = new BaseSketchToolOptionsPanel.MeshSectionOptionsGroup(panel, tool);
        }
        /// <summary>
        /// Groups are disposed in the reverse order of their creation, and each field is set to
        /// null so a repeated dispose skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.meshSectionOptionsGroup != null)
                {
                    this.meshSectionOptionsGroup.Dispose();
                    this.meshSectionOptionsGroup = null;
                }

                if (this.sketchOptionsGroup != null)
                {
                    this.sketchOptionsGroup.Dispose();
                    this.sketchOptionsGroup = null;
                }

                if (this.projectOptionsGroup != null)
                {
                    this.projectOptionsGroup.Dispose();
                    this.projectOptionsGroup = null;
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Radio buttons appear in the order all edges, visible edges, outline, under the general
        /// options header and the project tool image.
        /// </summary>
        private sealed class ProjectOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public ProjectOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                // The edge categories the tool projects, one at a time.
                foreach (ICheckBoxOption radioButton in CreateRadioButtons(new[] { "ProjectToSketchAllBodyEdges", "ProjectToSketchVisibleBodyEdges", "ProjectToSketchBodyOutline" }))
                {
                    SubItems.Add(radioButton);
                }
            }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }
            protected override Image HeaderImage
            {
                get { return ImageResources.ProjectTool; }
            }
        }
        /// <summary>
        /// Holds only the sketch-connectivity checkbox, under the sketch options header and the
        /// sketch mode image.
        /// </summary>
        private sealed class SketchOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SketchOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                SubItems.Add(CreateCheckBox("MaintainSketchConnectivity", false));
            }

            protected override string HeaderText
            {
                get { return Resources.SketchOptionsGroup; }
            }
            protected override Image HeaderImage
            {
                get { return ImageResources.SketchMode; }
            }
        }
    }
}
