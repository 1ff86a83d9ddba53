using System;

namespace DxWrapper.Direct3D
{
    public partial class Device
    {
        /// <summary>
        /// The declaration the device draws with; SetVertexDeclaration sets it only when it changes.
        /// </summary>
        public VertexDeclaration VertexDeclaration
        {
            get { return this.m_vertexDeclaration; }
            set { this.m_vertexDeclaration = value; }
        }

        /// <summary>
        /// Makes the native device for the back buffer the present parameters ask for, with its viewport, lights,
        /// texture and sampler states and vertex declarations.
        /// </summary>
        internal unsafe void Create(int adapter, DeviceType deviceType, IntPtr renderWindowHandle, CreateFlags createFlags,
            PresentParameters presentParameters)
        {
            int width = presentParameters.BackBufferWidth;
            int height = presentParameters.BackBufferHeight;
            this.m_ptNative = CNativeDevice.Create(width, height);
            this.m_viewport = new Viewport(width, height);
            this.m_LightCollection = new LightCollection(this.m_ptNative);
            this.m_TextureState = new TextureStateManagerCollection(this.m_ptNative);
            this.m_SamplerState = new SamplerStateManagerCollection(this.m_ptNative);
            this.CreateVertexDeclarations();
        }

        /// <summary>
        /// Releases what Create made; a second call finds nothing left and does nothing.
        /// </summary>
        internal unsafe void Destroy()
        {
            if (this.m_ptNative == null)
            {
                return;
            }
            this.m_vertexDeclaration = null;
            VertexDeclaration[] declarations =
            {
                Position, PositionColored, PositionTextured, PositionTextured4, PositionNormal, PositionNormalTextured,
                PositionNormalTextured2, PositionNormalColoredTextured, PositionNormalColoredTextured2,
                PositionNormalIndexed, PositionIndexed, PositionColoredIndexed, BodyFlatIndexed, BodyPhongIndexed,
                TransformedColored, TransformedTextured, TransformedColoredTextured
            };
            foreach (VertexDeclaration declaration in declarations)
            {
                declaration?.Dispose();
            }
            this.m_LightCollection?.Dispose();
            this.m_TextureState?.Dispose();
            this.m_SamplerState?.Dispose();
            this.m_LightCollection = null;
            this.m_TextureState = null;
            this.m_SamplerState = null;
            CNativeDevice.Delete(this.m_ptNative);
            this.m_ptNative = null;
        }

        /// <summary>
        /// Draws the primitives batched since the last flush. This wrapper batches none (its callers draw
        /// through DxWrapper.Device), so there is nothing to draw.
        /// </summary>
        public void FlushDrawPrimitives()
        {
        }
    }
}
