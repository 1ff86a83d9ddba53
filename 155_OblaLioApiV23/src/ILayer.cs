using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A layer: visibility, colour, line weight and line style, each set per appearance context.
    /// </summary>
    public interface ILayer : IDocObject {
        Moniker<ILayer> Moniker { get; }
        /// <summary>
        /// Same master and occurrence API as IDocObject, with types narrowed to layers.
        /// </summary>
        Layer Master { get; }
        ILayer Original { get; }
        ILayer GetOccurrence(IList<Instance> pathToMaster);
        ILayer GetOccurrence(Instance instance);
        ILayer GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// Each getter and setter pair works in the given context, so values can differ from one
        /// context to another.
        /// </summary>
        bool IsVisible(IAppearanceContext context);
        void SetVisible(IAppearanceContext context, bool visible);

        Color GetColor(IAppearanceContext context);
        void SetColor(IAppearanceContext context, Color color);

        LineWeight GetLineWeight(IAppearanceContext context);
        void SetLineWeight(IAppearanceContext context, LineWeight weight);

        LineStyle GetLineStyle(IAppearanceContext context);
        void SetLineStyle(IAppearanceContext context, LineStyle style);
    }
}
