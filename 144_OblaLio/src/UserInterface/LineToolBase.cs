/*
 * Sketch tool for drawing lines. It starts with a LineHandler and swaps handlers when the user
 * switches between straight segments and tangent arcs, or after a mouse operation aborts. Enabling
 * or disabling the tool registers or unregisters the EndLine, TangentArcLine and LineLine command
 * handlers along with it. The static DefineLineFromCenter and CreateLinesAsGroup handlers find the
 * tool through the active window and forward their toggles to the current LineHandler.
 * Construction mode, fixed at construction, removes Section from the supported modes and
 * suppresses the tangent-arc menu items.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  internal class LineToolBase : SketchCurveTool
  {
    /// <summary>
    /// These handlers are static and reach the tool through InteractionWindow.ActiveWindow, so they
    /// are registered once rather than per tool instance.
    /// </summary>
    public static void InitializeUICommands()
    {
      UICommandHelper.SetCommandHandlers("DefineLineFromCenter", new UICommandEventHandler(DefineLineFromCenter_Execute), new EventHandler(DefineLineFromCenter_Update), true);
      UICommandHelper.SetCommandHandlers("CreateLinesAsGroup", new UICommandEventHandler(CreateLinesAsGroup_Execute), new EventHandler(CreateLinesAsGroup_Update), true);
    }

    private readonly bool isConstruction;

    public bool IsConstruction
    {
      get
      {
        return isConstruction;
      }
    }

    /// <summary>
    /// Only the value 1 selects construction mode; any other integer gives a normal line tool. The
    /// first LineHandler receives the same flag.
    /// </summary>
    public LineToolBase(IInteractionWindow window, int isConstruction) : base(window)
    {
      this.isConstruction = isConstruction == 1;
      SetHandler(new LineHandler(window, this.isConstruction));
    }

    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        // Returning early on an unchanged state keeps the three commands from being registered
        // again. Their enabled argument follows the tool's new state, and EndLine and LineLine
        // have no update handler.
        if (value == IsEnabled)
        {
          return;
        }
        base.IsEnabled = value;
        UICommandHelper.SetCommandHandlers("EndLine", new UICommandEventHandler(endLineCommand_Execute), null, value);
        UICommandHelper.SetCommandHandlers("TangentArcLine", new UICommandEventHandler(tangentArcLineCommand_Execute), new EventHandler(tangentArcLineCommand_Update), value);
        UICommandHelper.SetCommandHandlers("LineLine", new UICommandEventHandler(lineLineCommand_Execute), null, value);
      }
    }

    public override string CommandName
    {
      get
      {
        return "Line";
      }
    }

    protected override IEnumerable<string> GetSpecificOptions()
    {
      OverrideLabel("DefineLineFromCenter", Properties.Resources.DrawFromCenter);
      yield return "DefineLineFromCenter";
    }

    /// <summary>
    /// After an aborted mouse operation, any handler that is not a LineHandler, such as a tangent
    /// arc handler, is replaced by a fresh LineHandler. The sheet-metal controller is carried over
    /// by passing this tool when the old handler had one. An existing LineHandler is left in place.
    /// </summary>
    private void handlerClickCancel(object sender, EventArgs e)
    {
      if (!(handler is LineHandler))
      {
        LineHandler newHandler = new LineHandler(Window, isConstruction);
        SketchHandler oldHandler = handler as SketchHandler;
        if (oldHandler != null && oldHandler.SheetMetalController != null)
        {
          newHandler.SetSheetMetalController(this);
        }
        SetHandler(newHandler);
      }
    }

    protected override bool Is3DSketchingTool
    {
      get
      {
        return true;
      }
    }

    public override SectionMode SupportedModes
    {
      get
      {
        if (isConstruction)
        {
          // Clears the Section flag from the base modes, so construction lines are never offered
          // in section mode.
          return base.SupportedModes & ~SectionMode.Section;
        }
        return base.SupportedModes;
      }
    }

    /// <summary>
    /// The aborted-operation subscription is added and removed together with enabling, so only an
    /// enabled handler triggers handlerClickCancel.
    /// </summary>
    protected override void EnableHandler(bool enable)
    {
      base.EnableHandler(enable);
      if (handler != null)
      {
        if (enable)
        {
          handler.MouseOperationAborted += handlerClickCancel;
        }
        else
        {
          handler.MouseOperationAborted -= handlerClickCancel;
        }
      }
    }

    /// <summary>
    /// Items are inserted at the top of the menu, and index counts how many were added. For
    /// example, a clicked LineHandler with vertices gets EndLine at 0, TangentArcLine at 1 and a
    /// separator at 2. The separator check sits inside the non-construction branch.
    /// </summary>
    public override void MenuOpening(MenuEventArgs e)
    {
      base.MenuOpening(e);
      int index = 0;
      if (handler != null && handler.IsClicked)
      {
        e.InsertMenuItem(index++, "EndLine");
      }
      if (!isConstruction)
      {
        LineHandler lineHandler = handler as LineHandler;
        if (lineHandler != null)
        {
          // Tangent arc is offered only during a mouse operation that already has at least one
          // vertex.
          if (handler.MouseOperation != MouseOperation.None && lineHandler.Vertices.Count > 0)
          {
            e.InsertMenuItem(index++, "TangentArcLine");
          }
        }
        else if (handler is TangentArcHandler && handler.MouseOperation != MouseOperation.None)
        {
          e.InsertMenuItem(index++, "LineLine");
        }
        if (index > 0)
        {
          e.InsertMenuSeparator(index);
        }
      }
    }

    private void endLineCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
      {
        return;
      }
      // Aborting raises MouseOperationAborted, so handlerClickCancel then restores a LineHandler
      // if a tangent arc handler was active.
      handler.AbortMouseOperation();
    }

    private void tangentArcLineCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
      {
        return;
      }
      LineHandler handler = this.handler as LineHandler;
      if (handler != null)
      {
        // The line handler is disabled before the TangentArcHandler built from it replaces it.
        this.handler.IsEnabled = false;
        TangentArcHandler newHandler = new TangentArcHandler(handler);
        SetHandler(newHandler);
      }
    }

    private void tangentArcLineCommand_Update(object sender, EventArgs e)
    {
      if (!IsActive)
      {
        return;
      }
      UICommand command = (UICommand)sender;
      bool enable = false;
      LineHandler handler = this.handler as LineHandler;
      if (handler != null)
      {
        // Enabled only when the parameter point at index 0 exists and has a non-zero tangent.
        ParamPoint ppt = handler.GetAssociatedParamPoint(0);
        enable = ppt != null && !ppt.Tangent.IsZero;
      }
      command.Enabled = enable;
    }

    public void lineLineCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!IsActive)
      {
        return;
      }
      // A tangent arc handler is disabled before switching back. The new LineHandler is built from
      // any current SketchHandler and keeps the construction flag.
      if (this.handler is TangentArcHandler)
      {
        this.handler.IsEnabled = false;
      }
      SketchHandler handler = this.handler as SketchHandler;
      if (handler != null)
      {
        SetHandler(new LineHandler(handler, isConstruction));
      }
    }

    protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
    {
      return new LineOptionsPanel(panel, handler);
    }

    /// <summary>
    /// State lives in the current handler. Reading gives false and writing does nothing when that
    /// handler is not a LineHandler.
    /// </summary>
    private bool CenterLine
    {
      get
      {
        LineHandler handler = this.handler as LineHandler;
        return handler != null && handler.CenterLine;
      }
      set
      {
        LineHandler handler = this.handler as LineHandler;
        if (handler != null)
        {
          handler.CenterLine = value;
        }
      }
    }

    private bool CreateAsGroup
    {
      get
      {
        LineHandler handler = this.handler as LineHandler;
        return handler != null && handler.CreateAsGroup;
      }
      set
      {
        LineHandler handler = this.handler as LineHandler;
        if (handler != null)
        {
          handler.CreateAsGroup = value;
        }
      }
    }

    protected override void InitializeCommands(bool enable)
    {
      base.InitializeCommands(enable);
      // On disable, DefineLineFromCenter is also forced off, since it is registered statically and
      // not through the per-instance command set.
      if (!enable)
      {
        UICommand command = UICommandHelper.GetValidatedUICommand("DefineLineFromCenter");
        if (command != null)
        {
          command.Enabled = false;
        }
      }
    }

    private static void DefineLineFromCenter_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }
      LineToolBase tool = window.ActiveTool as LineToolBase;
      if (tool == null)
      {
        return;
      }
      tool.CenterLine = !tool.CenterLine;
    }

    private static void DefineLineFromCenter_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        command.Enabled = false;
        return;
      }
      LineToolBase tool = window.ActiveTool as LineToolBase;
      if (tool == null)
      {
        command.Enabled = false;
        return;
      }
      // Enabled only while the tool's current handler is a LineHandler; Checked mirrors that
      // handler's CenterLine flag.
      command.Enabled = tool.handler is LineHandler;
      command.Checked = tool.CenterLine;
    }

    private static void CreateLinesAsGroup_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        return;
      }
      // This command acts only when the active tool is a LineTool; other tools derived from
      // LineToolBase leave it unchanged.
      LineTool tool = window.ActiveTool as LineTool;
      if (tool == null)
      {
        return;
      }
      tool.CreateAsGroup = !tool.CreateAsGroup;
    }

    private static void CreateLinesAsGroup_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;
      IInteractionWindow window = InteractionWindow.ActiveWindow;
      if (window == null)
      {
        command.Enabled = false;
        return;
      }
      LineTool tool = window.ActiveTool as LineTool;
      if (tool == null)
      {
        command.Enabled = false;
        return;
      }
      // As with DefineLineFromCenter, the command is enabled only for a LineHandler, and Checked
      // shows its CreateAsGroup flag.
      command.Enabled = tool.handler is LineHandler;
      command.Checked = tool.CreateAsGroup;
    }
  }
}
