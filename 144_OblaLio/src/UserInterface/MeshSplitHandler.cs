namespace OblaLio.UserInterface
{
   using OblaLio;
   using OblaLio.Commands;
   using OblaLio.Properties;
   using OblaLio.UICommands;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;

   /// <summary>
   /// Splits the mesh picked in target mode (the primary selection) with the meshes picked in cutter
   /// mode (the secondary selection), capping the cut openings or not as the HUD's cap choice says.
   /// The HUD group of the mesh split tool lists the cap commands this handler serves.
   /// </summary>
   internal class MeshSplitHandler : BaseMeshSelectHandler, IKeyboardHandler, ICustomSelectionBucket
   {
      #region Constants

      private const string NoCapCommandName = "SplitMeshNoCap";
      private const string CapCommandName = "SplitMeshCap";
      private const string CapWithInteriorPointsCommandName = "SplitMeshCapWithInteriorPoints";
      private const string SelectTargetCommandName = "ToolGuideMeshSplitSelectTarget";
      private const string SelectCuttersCommandName = "ToolGuideMeshSplitSelectCutters";
      private const string CompleteCommandName = "ToolGuideMeshSplitComplete";

      #endregion Constants

      #region Fields

      private readonly List<Tuple<string, UICommandEventHandler, EventHandler>> commandHandlers;

      private bool selectTarget = true;
      private bool cap;
      private bool capWithInteriorPoints;

      #endregion Fields

      public MeshSplitHandler(IInteractionWindow window)
         : base(window)
      {
         commandHandlers = new List<Tuple<string, UICommandEventHandler, EventHandler>>
         {
            Handlers(NoCapCommandName, () => { cap = false; capWithInteriorPoints = false; }, () => !cap && !capWithInteriorPoints),
            Handlers(CapCommandName, () => { cap = true; capWithInteriorPoints = false; }, () => cap),
            Handlers(CapWithInteriorPointsCommandName, () => { cap = false; capWithInteriorPoints = true; }, () => capWithInteriorPoints),
            Handlers(SelectTargetCommandName, () => selectTarget = true, () => selectTarget),
            Handlers(SelectCuttersCommandName, () => selectTarget = false, () => !selectTarget),
            Tuple.Create<string, UICommandEventHandler, EventHandler>(CompleteCommandName, Complete_Execute, Complete_Update),
         };
      }

      #region IWindowTool

      public override string Hint => selectTarget ? HintResources.MeshSplitSelectMesh : HintResources.MeshSplitSelectPlane;

      public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
      {
         dialog.AddButtonGroup(new[] { UICommandManager.Instance.GetUICommand(SelectTargetCommandName), UICommandManager.Instance.GetUICommand(SelectCuttersCommandName) });
         dialog.AddButton(UICommandManager.Instance.GetUICommand(CompleteCommandName));
      }

      public override bool IsEnabled
      {
         get { return base.IsEnabled; }
         set
         {
            if (value == base.IsEnabled)
               return;

            base.IsEnabled = value;
            foreach (Tuple<string, UICommandEventHandler, EventHandler> handler in commandHandlers)
            {
               UICommandHelper.SetCommandHandlers(handler.Item1, handler.Item2, handler.Item3, value);
            }
         }
      }

      #endregion IWindowTool

      #region Command handlers

      private Tuple<string, UICommandEventHandler, EventHandler> Handlers(string commandName, Action change, Func<bool> isChecked)
      {
         UICommandEventHandler execute = (s, e) =>
         {
            if (this.IsActive)
               change();
         };
         EventHandler update = (s, e) =>
         {
            if (this.IsActive)
               ((UICommand)s).Checked = isChecked();
         };
         return Tuple.Create(commandName, execute, update);
      }

      private void Complete_Execute(object sender, UICommandEventArgs e)
      {
         if (!this.IsActive)
            return;
         DoSplit();
      }

      private void Complete_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Enabled = GetMeshPoints().Select(p => p.Target).OfType<IMesh>().Distinct().Count() >= 2;
      }

      /// <summary>
      /// The target's points first (the command splits the first mesh), then the cutters'.
      /// </summary>
      private List<ISelectionPoint> GetMeshPoints()
      {
         var points = new List<ISelectionPoint>();
         points.AddRange(this.Window.RootContext.SelectionPoints.Where(p => p.Target is IMesh).Cast<ISelectionPoint>());
         points.AddRange(this.Window.RootContext.SecondarySelectionPoints.Where(p => p.Target is IMesh).Cast<ISelectionPoint>());
         return points;
      }

      /// <summary>
      /// Splits the target with the cutters; a cap with interior points is a capped split.
      /// </summary>
      private void DoSplit()
      {
         List<ISelectionPoint> points = GetMeshPoints();
         if (points.Select(p => p.Target).OfType<IMesh>().Distinct().Count() < 2)
            return;

         Session.Current.ExecuteCommand(new MeshSplitCommand(this.Window, points, cap || capWithInteriorPoints));
      }

      #endregion Command handlers

      #region IKeyboardHandler

      /// <summary>Enter completes the split while the complete command is enabled.</summary>
      public bool ProcessKeyDown(KeyEventArgs e)
      {
         if (e.KeyCode != Keys.Enter)
            return false;

         UICommand cmd = UICommandManager.Instance.GetUICommand(CompleteCommandName);
         if (cmd == null || !cmd.Enabled)
            return false;

         UICommandManager.Instance.ExecuteUICommand(cmd.CommandName);
         e.Handled = true;
         e.SuppressKeyPress = true;
         return true;
      }

      public bool ProcessKeyPress(KeyPressEventArgs e)
      {
         return false;
      }

      public bool ProcessKeyUp(KeyEventArgs e)
      {
         return false;
      }

      #endregion IKeyboardHandler

      #region ICustomSelectionBucket

      /// <summary>Target mode feeds the primary selection, cutter mode the secondary one.</summary>
      public SelectionBucket NextSelectionBucket => selectTarget ? SelectionBucket.Primary : SelectionBucket.Secondary;

      /// <summary>In cutter mode clicks add to the cutters as if Ctrl were held.</summary>
      public bool? ControlSelection => !selectTarget || ModifierKeyHelper.IsPressed(Keys.Control);

      #endregion ICustomSelectionBucket
   }
}
