using System;

namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A frame (origin and axes), as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    [Serializable]
    public struct Frame
    {
        internal readonly V23.Geometry.Frame Inner;

        private Frame(V23.Geometry.Frame inner)
        {
            Inner = inner;
        }

        public static Frame Create(Point origin, Direction dirX, Direction dirY)
        {
            return new Frame(V23.Geometry.Frame.Create(origin.Inner, dirX.Inner, dirY.Inner));
        }
    }
}
