/*
 * Track manager that also adds a custom method from a file path and returns its block.
 */
using System;

namespace RalvoLio.ViewModels.Script
{
    public interface IFeatureTrackToolManager : IFeatureTrackManager, IDisposable
    {
        IFeatureTrackBlockViewModel AddCustomMethod(string filePath);
    }
}
