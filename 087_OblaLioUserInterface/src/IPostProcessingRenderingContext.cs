/*
 * Extends IRenderingContext with a render list that is updated from an input list at a required
 * quality, a validity check for that quality, and invalidation that can force a rebuild.
 */
using OblaLio.Modeler;
using System;

namespace OblaLio.UserInterface
{
  public interface IPostProcessingRenderingContext : IRenderingContext, IDisposable
  {
    void Update( RenderList inputRenderList, RenderingModeQualityFlags requiredQuality );
    bool IsValid( RenderingModeQualityFlags requiredQuality );
    void Invalidate( bool forceRebuild );
    RenderList RenderList { get; }
  }
}
