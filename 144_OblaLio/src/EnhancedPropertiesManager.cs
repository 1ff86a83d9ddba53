/*
 * Maps an interaction window's current selection to an enhanced-properties extension and has that
 * extension build a panel. Initialize registers six mesh extensions on the shared instance
 * obtained through Singleton, so it must run before lookups can succeed. CreatePanel checks the
 * selection, reduces it to one representative object (an edge, face, beam or the first selected
 * item) according to the selection's common type, and looks that object up in the extension
 * manager. It returns null when the window is missing, the selection is empty or fails the type
 * check, or no extension matches.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class EnhancedPropertiesManager
    {
        /// <summary>
        /// Every registration goes through the singleton, so calling this more than once adds the
        /// same extension types again.
        /// </summary>
        public static void Initialize()
        {
            Instance.AddExtension( new AnalysisMeshEdgeEnhancedPropertiesExtension() );
            Instance.AddExtension( new AnalysisMeshFaceEnhancedPropertiesExtension() );
            Instance.AddExtension( new AnalysisMeshBodyEnhancedPropertiesExtension() );
            Instance.AddExtension( new AnalysisMeshBeamEnhancedPropertiesExtension() );
            Instance.AddExtension( new AnalysisMeshBlockFaceEnhancedPropertiesExtension() );
            Instance.AddExtension( new AnalysisMeshBlockVolumeEnhancedPropertiesExtension() );
        }

        /// <summary>
        /// The private constructor keeps callers on the shared Instance.
        /// </summary>
        private EnhancedPropertiesManager(){}

        public static EnhancedPropertiesManager Instance
        {
            get { return Singleton<EnhancedPropertiesManager>.Instance; }
        }

        public void AddExtension( IEnhancedPropertiesExtension extension )
        {
            extensionManager.AddExtension( extension );
        }

        /// <summary>
        /// Asks the extension manager about the evaluation itself, with no reduction to edges,
        /// faces or beams as in CreatePanel.
        /// </summary>
        public bool HasExtension( IEvaluation eval )
        {
            return extensionManager.GetExtension( eval ) != null;
        }

        public System.IDisposable CreatePanel( IDynamicToolOptionsPanel panel, IInteractionWindow window )
        {
            if( window == null )
                return null;

            ICollection<IEvaluation> selection = window.RootContext.Selection;
            if( !selection.Any() )
                return null;

            System.Type selType;
            // selType is the selection's common type and picks the branch below.
            if( !AmiToolHelper.HasValidTypes( selection, out selType ) )
            {
                return null;
            }

            IEnhancedPropertiesExtension ext = null;

            if( TypeHelper.IsType<IAnalysisMeshEdgeControl>( selType ) )
            {
                // Only the first nominal edge picks the extension, on the rule that one extension
                // serves the whole selection.
                List<INominalEdge> edges = selection.OfType<IAnalysisMeshEdgeControl>().SelectMany( ( mc ) => mc.Edges ).ToList();
                ext = extensionManager.GetExtension( edges.First() );
            }
            else if( TypeHelper.IsType<IAnalysisMeshFaceControl>( selType ) )
            {
                List<INominalFace> faces = selection.OfType<IAnalysisMeshFaceControl>().SelectMany( ( mc ) => mc.Faces ).ToList();
                ext = extensionManager.GetExtension( faces.First() );
            }
            else if( TypeHelper.IsType<IAnalysisMeshFaceStyleControl>( selType ) )
            {
                List<INominalFace> faces = selection.OfType<IAnalysisMeshFaceStyleControl>().SelectMany( ( mc ) => mc.Faces ).ToList();
                ext = extensionManager.GetExtension( faces.First() );
            }
            else if( TypeHelper.IsType<IAnalysisMeshBoundaryLayersControl>( selType ) )
            {
                List<INominalFace> faces = selection.OfType<IAnalysisMeshBoundaryLayersControl>().SelectMany( ( mc ) => mc.Faces ).ToList();
                List<INominalEdge> edges = selection.OfType<IAnalysisMeshBoundaryLayersControl>().SelectMany( ( mc ) => mc.Edges ).ToList();

                // Faces win over edges, so a boundary-layer selection with both is looked up by
                // its first face.
                if( faces.Any() )
                {
                    ext = extensionManager.GetExtension( faces.First() );
                }
                else if( edges.Any() )
                {
                    ext = extensionManager.GetExtension( edges.First() );
                }
            }
            else if( TypeHelper.IsType<ISketchCurve>( selType ) )
            {
                // Sketch curves carry no extension themselves, so the lookup uses the beams built
                // on them; with no beams, ext stays null.
                ICollection<IBeam> beams = AmiToolHelper.GetBeamsFromSelection( selection );
                if( beams.Any() )
                {
                    ext = extensionManager.GetExtension( beams.First() );
                }
            }
            else
            {
                // Any other type is looked up directly by its first selected item.
                ext = extensionManager.GetExtension( selection.First() );
            }

            if( ext == null )
                return null;

            return ext.CreatePanel( panel, window );
        }

        /// <summary>
        /// Keyed by object because the lookup keys include edges, faces, beams and evaluations.
        /// </summary>
        readonly ExtensionManager<object, IEnhancedPropertiesExtension> extensionManager
            = new ExtensionManager<object, IEnhancedPropertiesExtension>();
    }
}
