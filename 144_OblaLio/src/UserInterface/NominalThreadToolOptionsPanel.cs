using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options of the nominal thread tool: the thread series whose sizes a new thread takes first
    /// (the name its size table is looked up by).
    /// </summary>
    internal class NominalThreadToolOptionsPanel
    {
        /// <summary>
        /// The series chosen last, offered again the next time the tool opens.
        /// </summary>
        private static string lastSeriesName;

        private readonly SeriesOptionsPanelGroup seriesGroup;

        public NominalThreadToolOptionsPanel(IDynamicToolOptionsPanel panel, NominalThreadTool tool)
        {
            seriesGroup = new SeriesOptionsPanelGroup(panel, tool);
        }

        /// <summary>
        /// The chosen series, or null when there are no thread tables.
        /// </summary>
        public string SelectedSeriesName
        {
            get { return seriesGroup.SeriesName; }
        }

        private sealed class SeriesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly IComboOption<string> seriesCombo;

            public SeriesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
                : base(panel)
            {
                IList<string> seriesNames = NominalThreadSizeTable.TableNames.ToList();
                seriesCombo = CreateComboInput(SubItems, () => Properties.NameResources.NominalThreads, seriesNames, hasIsActive, 0);
                if (seriesNames.Count > 0)
                    seriesCombo.Value = lastSeriesName != null && seriesNames.Contains(lastSeriesName) ? lastSeriesName : seriesNames[0];
                seriesCombo.ValueChanged += (sender, e) => lastSeriesName = seriesCombo.Value;
            }

            public string SeriesName
            {
                get { return string.IsNullOrEmpty(seriesCombo.Value) ? null : seriesCombo.Value; }
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.NominalThreadToolCreationOptionsGroup; }
            }

            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ToolOptionsHeader16; }
            }
        }
    }
}
