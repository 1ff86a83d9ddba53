/*
 * Holds the four projection switches for the project-to-solid tool. Each property forwards to a
 * nested group builder attached to the dynamic options panel passed to the constructor, so the
 * handler's reads and writes all go to the group. The group also supplies the header text and
 * image for its section of the panel.
 */
using System.Drawing;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal partial class ProjectToSolidToolOptionsPanel
    {
        readonly ProjectOptionsGroup projectOptionsGroup;

        public ProjectToSolidToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            projectOptionsGroup = new ProjectOptionsGroup(panel);
        }

        public bool ProjectThroughSolids
        {
            get { return projectOptionsGroup.ProjectThroughSolids; }
            set { projectOptionsGroup.ProjectThroughSolids = value; }
        }

        public bool ProjectSilhouetteEdges
        {
            get { return projectOptionsGroup.ProjectSilhouetteEdges; }
            set { projectOptionsGroup.ProjectSilhouetteEdges = value; }
        }

        public bool ExtendProjectedEdges
        {
            get { return projectOptionsGroup.ExtendProjectedEdges; }
            set { projectOptionsGroup.ExtendProjectedEdges = value; }
        }

        public bool ExtendTargetFaces
        {
            get { return projectOptionsGroup.ExtendTargetFaces; }
            set { projectOptionsGroup.ExtendTargetFaces = value; }
        }

        partial class ProjectOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public ProjectOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            /// <summary>
            /// Plain auto-properties, so each switch starts false; WrapOntoBody is not exposed by
            /// the outer panel.
            /// </summary>
            public bool ProjectThroughSolids { get; set; }
            public bool ProjectSilhouetteEdges { get; set; }
            public bool ExtendProjectedEdges { get; set; }
            public bool ExtendTargetFaces { get; set; }
            public bool WrapOntoBody { get; set; }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return ImageResources.ProjectToSolidTool; }
            }
        }
    }
}
