/*
 * Builds three option groups on a dynamic tool options panel: dimension orientation, first
 * reference and second reference. Each group is a nested builder subclass that supplies only a
 * localized header text and no header image; all other behavior comes from the base builder. The
 * constructor creates all three against the same panel and keeps them in read-only fields that
 * nothing else in this class reads.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal class DimensionToolOptionsPanel
    {
        /// <summary>
        /// The fields are typed as the base builder, so they expose only base members even though
        /// they hold the nested subclasses.
        /// </summary>
        readonly DynamicToolOptionsPanelGroupBuilder dimensionGroup;
        readonly DynamicToolOptionsPanelGroupBuilder firstReferenceGroup;
        readonly DynamicToolOptionsPanelGroupBuilder secondReferenceGroup;

        public DimensionToolOptionsPanel(IDynamicToolOptionsPanel panel)
        {
            dimensionGroup = new DimensionOrientationGroup(panel);
            firstReferenceGroup = new FirstReferenceGroup(panel);
            secondReferenceGroup = new SecondReferenceGroup(panel);
        }

        #region Nested Types

        /// <summary>
        /// Sealed, and overrides only the header members, taking its text from the orientation
        /// resource string.
        /// </summary>
        sealed class DimensionOrientationGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public DimensionOrientationGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            #region Overrides

            protected override string HeaderText
            {
                get { return Properties.Resources.DimensionOrientationOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                // Returns null, as the other two groups do, so no header image is supplied.
                get { return null; }
            }

            #endregion
        }

        /// <summary>
        /// Has the same shape as the orientation group; only the resource string used for the
        /// header differs.
        /// </summary>
        sealed class FirstReferenceGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public FirstReferenceGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            #region Overrides

            protected override string HeaderText
            {
                get { return Properties.Resources.DimensionFirstReferenceOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return null; }
            }

            #endregion
        }

        sealed class SecondReferenceGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SecondReferenceGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            #region Overrides

            protected override string HeaderText
            {
                get { return Properties.Resources.DimensionSecondReferenceOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return null; }
            }

            #endregion
        }

        #endregion
    }
}
