using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the clipboard form of each copied object through the callbacks that the kinds of
    /// object register; the first callback that takes the object makes its wrapper.
    /// </summary>
    public static class ClipboardObjectWrapperFactory
    {
        public delegate bool ClipboardObjectCreationCallback(IRootContext rootContext,
            ClipboardHelper.Operation operation, IEvaluation eval, IEvaluation attachmentReference,
            IPlane sectionPlane, ref Matrix normalizationMatrix, out IClipboardObjectWrapper clipboardObjectWrapper);

        static readonly List<ClipboardObjectCreationCallback> callbacks = new List<ClipboardObjectCreationCallback>();

        public static void AddClipboardObjectCreationCallback(ClipboardObjectCreationCallback callback)
        {
            if (!callbacks.Contains(callback))
            {
                callbacks.Add(callback);
            }
        }

        /// <summary>
        /// The wrapper of the first registered callback that takes the object; false when none does.
        /// </summary>
        public static bool TryCreate(IRootContext rootContext, ClipboardHelper.Operation operation, IEvaluation eval,
            IEvaluation attachmentReference, IPlane sectionPlane, ref Matrix normalizationMatrix, out IClipboardObjectWrapper clipboardObjectWrapper)
        {
            foreach (ClipboardObjectCreationCallback callback in callbacks.ToArray())
            {
                if (callback(rootContext, operation, eval, attachmentReference, sectionPlane, ref normalizationMatrix, out clipboardObjectWrapper)
                    && clipboardObjectWrapper != null)
                {
                    return true;
                }
            }
            clipboardObjectWrapper = null;
            return false;
        }
    }
}
