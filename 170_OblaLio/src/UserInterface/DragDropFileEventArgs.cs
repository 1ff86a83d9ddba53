/*
 * Bundles a dropped file's name with the evaluation it targets for drag-drop handlers, plus a
 * settable Effect that handlers can change.
 */
using System;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class DragDropFileEventArgs : EventArgs
    {
        readonly IEvaluation target;
        readonly string filename;
        /// <summary>
        /// The constructor never sets this, so it starts as DragDropEffects.None until a handler
        /// assigns it.
        /// </summary>
        DragDropEffects effect;

        public DragDropFileEventArgs(IEvaluation target, string filename)
        {
            Argument.IsNotNull("target", target);
            Argument.IsNotNull("filename", filename);

            this.target = target;
            this.filename = filename;
        }

        public IEvaluation Target
        {
            get { return target; }
        }

        public string Filename
        {
            get { return filename; }
        }

        public DragDropEffects Effect
        {
            get { return effect; }
            set { effect = value; }
        }
    }
}
