/*
 * Holds the shell tool's UI state: the selected body, the currently selected faces and the
 * original faces, under the fixed state name "ShellTool".
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class ShellToolState : IUIState
    {
        #region Public Properties (4) 

        public INominalBody SelectedNomBody
        {
            get { return this.selectedNomBody; }
            set { this.selectedNomBody = value; }
        }

        public ICollection<INominalFace> SelectedFaces
        {
            get { return this.selectedFaces; }
            set { this.selectedFaces = value; }
        }

        public ICollection<INominalFace> OriginalFaces
        {
            get { return this.originalFaces; }
            set { this.originalFaces = value; }
        }

        public string Name
        {
            get { return "ShellTool"; }
        }

        #endregion Public Properties 


        #region Private Fields (3) 

        private INominalBody selectedNomBody;

        /// <summary>
        /// Both face collections start as empty lists rather than null, so readers can enumerate
        /// them before any setter runs.
        /// </summary>
        private ICollection<INominalFace> selectedFaces = new List<INominalFace>();

        private ICollection<INominalFace> originalFaces = new List<INominalFace>();

        #endregion Private Fields 

    }
}
