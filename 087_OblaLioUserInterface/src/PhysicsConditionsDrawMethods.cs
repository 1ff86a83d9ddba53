/*
 * Draws a physics-condition display into the scene only when the master is a live
 * IPhysicsConditionDisplay that has display content. Its drawConditionsOnly flag chooses between
 * drawing conditions and drawing faces. It reports no selection hit, never rejects children and
 * never clips.
 */
namespace OblaLio.UserInterface
{
	[Extension(typeof(IPhysicsConditionDisplay))]
	public class PhysicsConditionsDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
			IPhysicsConditionDisplay display = data.Master as IPhysicsConditionDisplay;
			if (display == null || !NominalHelper.IsAlive(display))
			{
				return;
			}
			if (!display.HasDisplay)
			{
				return;
			}
			GraphicsScene scene = data.Scene;
			if (drawConditionsOnly)
			{
				PhysicsConditionsRenderItem.DrawConditions(display, data.SelectionStyle, scene);
			}
			else
			{
				PhysicsConditionsRenderItem.DrawFaces(display, data.SelectionStyle, scene);
			}
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			return SelectionHit.Empty;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped { get { return false; } }

		internal static PhysicsConditionsDrawMethods Instance = new PhysicsConditionsDrawMethods();
		/// <summary>
		/// Left false by default, which draws faces.
		/// </summary>
		internal bool drawConditionsOnly;
	}
}
