namespace OblaLio.UserInterface
{
   using System.Collections.Generic;
   using OblaLio;

   /// <summary>
   /// Pickbox plugin for the shell tool that routes box-selected items into the primary or
   /// secondary selection depending on the handler's next selection bucket.
   /// </summary>
   internal class MeshShellPickboxPlugin : PickboxPlugin
   {
      private readonly MeshShellHandler meshShellHandler;

      /// <summary>
      /// Initializes a new instance of the <see cref="MeshShellPickboxPlugin"/> class.
      /// </summary>
      /// <param name="tool">The tool.</param>
      /// <param name="filter">The filter.</param>
      public MeshShellPickboxPlugin(WindowTool tool, PickBoxFilter filter, MeshShellHandler meshShellHandler)
         : base(tool, filter, null, true)
      {
         this.meshShellHandler = meshShellHandler;
      }

      /// <summary>
      /// Adds the items in the specified pickbox selection to the selection
      /// </summary>
      /// <param name="pickBox">The pickbox that created this selection</param>
      /// <param name="originalSelection">The original selection before the pickbox was created</param>
      /// <param name="pickboxSelection">The items in the pickbox selection</param>
      protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
      {
         if (this.PickBox == null)
            return;

         // An empty or null pickbox result leaves both selections unchanged rather than clearing
         // them through the merge.
         if (pickboxSelection == null || pickboxSelection.Count == 0)
            return;

         // Primary selections are lifted from mesh points to their parent so the primary set holds
         // whole meshes or bodies; secondary selections are merged as picked.
         if (this.meshShellHandler.NextSelectionBucket == SelectionBucket.Primary)
         {
            ICollection<SelectionPoint> newSelection = new List<SelectionPoint>();
            foreach (SelectionPoint sp in pickboxSelection)
            {
               // A mesh point is replaced by a selection point on its parent, so dragging a box
               // over part of a mesh selects the whole mesh.
               if (sp.Target is IMeshPoint)
               { newSelection.Add(new SelectionPoint(sp.Target.Parent)); }
               else
               {
                  newSelection.Add(sp);
               }
            }

            bool handled;
            this.Window.RootContext.SelectionPoints = MergeSelection(this.Window.RootContext.SelectionPoints, newSelection, this.ctrlSelection, this.shiftSelection, out handled);
         }
         else
         {
            bool handled;
            this.Window.RootContext.SecondarySelectionPoints = MergeSelection(this.Window.RootContext.SecondarySelectionPoints, pickboxSelection, this.ctrlSelection, this.shiftSelection, out handled);
         }
      }
   }
}
