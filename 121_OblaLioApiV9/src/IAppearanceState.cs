using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes an appearance state.
  /// </summary>
  public interface IAppearanceState : IDocObject
  {
    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the appearance state has been disassociated from its original. If this state is associated with its original, the appearance state returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new Moniker<IAppearanceState> Moniker { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the appearance state has been disassociated from its original. If this state is associated with its original, the appearance state returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new AppearanceState Master { get; }

    /// <inheritdoc/>
    /// <remarks>The <see cref="GetMaster"/> method can return null if the appearance state has been disassociated from its original. If this state is associated with its original, the appearance state returned by <see cref="GetMaster"/> will be the same instance as the original occurrence.</remarks>
    /// <see href="92ee9634-71aa-45db-9d79-9e7bacd5c15c">Moniker, Master, and Original Interface Properties</see>
    new IAppearanceState Original { get; }

    /// <inheritdoc/>
    new IAppearanceState GetOccurrence(IList<Instance> pathToMaster);

    /// <inheritdoc/>
    new IAppearanceState GetOccurrence(Instance instance);

    /// <inheritdoc/>
    new IAppearanceState GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    IPart Parent { get; }

    /// <inheritdoc/>
    int? Shortcut { get; set; }

    /// <inheritdoc/>
    Matrix? Projection { get; set; }

    /// <inheritdoc/>
    DefaultVisibility DefaultVisibility { get; set; }

    /// <inheritdoc/>
    bool HasVisibility { get; }

    /// <inheritdoc/>
    void CaptureVisibility();

    /// <inheritdoc/>
    void RestoreVisibility(DefaultVisibility defaultVisibility);

    /// <inheritdoc/>
    void DeleteVisibility();
  }
}
