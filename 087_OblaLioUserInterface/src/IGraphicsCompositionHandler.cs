/*
 * Declares the hooks through which a composition renderer draws the scene's bodies into targets
 * given by the caller. Targets are passed as uint ids with a sample count. Camera matrices arrive
 * as float arrays whose length the signature does not fix.
 */
using System;

namespace OblaLio.UserInterface
{
    public interface IGraphicsCompositionHandler
    {
        /// <summary>
        /// RequestDraw carries no data; subscribers only learn that a draw is wanted.
        /// </summary>
        event Action RequestDraw;

        int Initialize(string logDir);

        void Resize(int width, int height);

        void SetCameraPosition(float x, float y, float z);

        void SetCameraModelView(float[] mat);

        void SetCameraProjection(float[] mat);

        void DrawComposite(uint bufferId,uint depthId,int sampleCount);

        bool BeginScene();

        bool UseDrawComposite { get; }

        /// <summary>
        /// If the scene contains opaque bodies
        /// </summary>
        bool HasOpaqueBodies { get;  }
    
        /// <summary>
        /// If the scene contains transparent bodies
        /// </summary>
        bool HasTransparentBodies { get;  }

        void DrawOpaqueBodiesToGeometry(uint geomTarget, uint depthTarget, int sampleCount);
        /// <summary>
        /// This overload adds an aoMap id; the other takes the same remaining arguments without it.
        /// </summary>
        void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, uint aoMap, int sampleCount);
        void DrawOpaqueBodiesToColor(uint colorTarget, uint depthTarget, int sampleCount);
        void DrawTransparentBodiesToColor(uint colorTarget, uint depth, int sampleCount);
        void EndScene();
        double ScaleFactor { get; }
    }
}
