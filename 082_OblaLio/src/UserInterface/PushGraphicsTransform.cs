using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Can be used in combination with a TransformedGraphics to render into a 
    /// scope where a particular transform is in in effect.
    /// </summary>
    public class PushGraphicsTransform : Disposable
    {
        /// <summary>
        /// The graphics whose transform stack this instance pushed onto; it is popped on dispose.
        /// </summary>
        readonly TransformedGraphics tg;

        /// <summary>
        /// Create a new PushGraphicsTransform for the given graphics 
        /// </summary>
        /// <param name="graphics">the graphics object</param>
        /// <returns>a new PushGraphicsTransform instance</returns>
        public static PushGraphicsTransform Create(IGraphics graphics)
        {
            var tg = graphics as TransformedGraphics;
            // Returns null when nothing needs pushing, so callers must allow for null, for example
            // with a using statement on a possibly null value.
            if (tg is null || tg.Transform.IsIdentity)
                return null;
            return new PushGraphicsTransform(tg);
        }

        PushGraphicsTransform(TransformedGraphics tg)
        {
            this.tg = tg;

            tg.PushTransform();
            // Pushes the current state and then composes the graphics' own transform onto it. This
            // applies that transform twice inside the scope, and PopTransform undoes both
            // together.
            tg.AddTransform(tg.Transform);
        }

        /// <summary/>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Pops the transform even when the base disposal is reached through the finally,
                // so the push is always balanced.
                this.tg.PopTransform();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
