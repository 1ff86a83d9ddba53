/*
 * An abstract base whose hooks for clearing wrap data and disposing graphics do nothing unless a
 * subclass overrides them.
 */
using OblaLio.Modeler;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public abstract class CreateImageCommandInfoInternal
	{
		public virtual void ClearWrapData() { }
		public virtual void DisposeGraphics() { }
	}
}
