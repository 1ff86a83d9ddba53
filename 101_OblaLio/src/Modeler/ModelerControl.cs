namespace OblaLio.Modeler
{
	/// <summary>
	/// Global switches that control modeler behaviour.
	/// </summary>
	public class ModelerControl
	{
      /// <summary>
      /// These switches are static, so setting one affects every caller in the process; the
      /// constructor has no effect on them.
      /// </summary>
      private static bool forceReverseEdgeLoops = false;
      private static bool forcePullToolAdd = false;
      private static bool forcePullToolCut = false;

      /// <summary>
      /// Default constructor.
      /// </summary>
      public ModelerControl()
      {
      }

      /// <summary>
      /// Gets/Sets force reversed edge loops.
      /// </summary>
      public static bool ForceReverseEdgeLoops 
      { 
        get { return forceReverseEdgeLoops; }
        set { forceReverseEdgeLoops = value; }
      } 
      
      /// <summary>
      /// Gets/Sets force pull add.
      /// </summary>
      public static bool ForcePullToolAdd 
      { 
        get { return forcePullToolAdd; }
        set { forcePullToolAdd = value;} 
      } 
      
      /// <summary>
      /// Gets/Sets force pull cut.
      /// </summary>
      public static bool ForcePullToolCut 
      { 
        get { return forcePullToolCut; }
        set { forcePullToolCut = value; } 
      } 
	}
}
