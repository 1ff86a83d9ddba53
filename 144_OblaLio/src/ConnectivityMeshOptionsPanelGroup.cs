/*
 * Supplies only the header text and image for a panel group that has no options of its own.
 */
using OblaLio.UserInterface;
using OblaLio.Properties;
using OblaLio.Commands;
using System.Drawing;


namespace OblaLio
{
    internal class ConnectivityMeshOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Hands the panel straight to the base builder and adds no sub-items.
        /// </summary>
        public ConnectivityMeshOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.DirectMeshOptionsPanelGroupConnectivityOptionLabel; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            
            get { return Properties.ImageResources.CaeFaceAndEdgeConnectivity; }
        }
    }
}
