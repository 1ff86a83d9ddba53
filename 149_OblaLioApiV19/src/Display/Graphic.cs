/*
 * Wraps the display layer's graphic, which holds a style, primitives, nested graphics and a
 * transform, for the public API. Every Create overload ends in GraphicStatic's CreateGraphic. The
 * first three fill in Matrix.Identity and MeshEdgeDisplay.None, and the first two also pass null
 * for child graphics. The longest overload first assembles a GraphicStyle from loose arguments.
 * Property reads run inside RemoteObject.Result with read access, and writes run inside
 * RemoteObject.Execute with permitted-write access; each reaches the raw object only through
 * Subject. ElementDisplayRange translates between the public DisplayRange and the internal
 * GraphicRange, mapping null to GraphicRange.Default on write.
 */
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Display;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace OblaLio.Api.V19.Display
{
    public class Graphic : Base

    {
        internal Graphic(OblaLio.Display.Graphic subject) : base(subject)
        {
        }
        
		internal new OblaLio.Display.Graphic RawSubject
        {
            get { return (OblaLio.Display.Graphic)base.RawSubject; }
        }

        /// <summary>
        /// Unlike the primitive wrappers this is internal, and it resolves through Graphic.Unwrap,
        /// which returns null for a null wrapper and RawSubject otherwise.
        /// </summary>
        internal OblaLio.Display.Graphic Subject { get { return Unwrap("this", this); } }

        /// <summary>
        /// Goes straight to Base.CreateWrapper instead of a Primitive-style helper and casts the
        /// result to Graphic.
        /// </summary>
        internal static new Graphic Wrap(OblaLio.Display.Graphic subject)
        {
            return (Graphic)Base.CreateWrapper(subject);
        }

        internal static ICollection<Graphic> Wrap(ICollection<OblaLio.Display.Graphic> subjects)
        {
            return subjects.ToArray<OblaLio.Display.Graphic, Graphic>(Wrap);
        }

        internal static IList<Graphic> Wrap(IList<OblaLio.Display.Graphic> subjects)
        {
            return subjects.ToArray<OblaLio.Display.Graphic, Graphic>(Wrap);
        }

        /// <summary>
        /// A null wrapper yields null; otherwise the raw subject is returned with no further check.
        /// </summary>
        internal static new OblaLio.Display.Graphic Unwrap(string argName, Graphic wrapper)
        {
            return wrapper == null ? null : wrapper.RawSubject;
        }

        internal static ICollection<OblaLio.Display.Graphic> Unwrap(string argName, ICollection<Graphic> wrappers)
        {
            return wrappers.ToArray<Graphic, OblaLio.Display.Graphic>(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.Graphic> Unwrap(string argName, IList<Graphic> wrappers)
        {
            return wrappers.ToArray<Graphic, OblaLio.Display.Graphic>(wrapper => Unwrap(argName, wrapper));
        }
        
		internal static GraphicStatic Static { get { return GraphicStatic.Instance; } }
        
		/// <summary>
		/// The array is passed as the primitive collection, with null child graphics, an identity
		/// transform and no mesh edges.
		/// </summary>
		public static Graphic Create(GraphicStyle style, params Primitive[] primitives)
        {
            return Static.CreateGraphic(style, primitives, null, Matrix.Identity, MeshEdgeDisplay.None);
        }

        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives)
        {
            return Static.CreateGraphic(style, primitives, null, Matrix.Identity, MeshEdgeDisplay.None);
        }

        /// <summary>
        /// Same as the previous overload, but with the given child graphics attached.
        /// </summary>
        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, params Graphic[] graphics)
        {
            return Static.CreateGraphic(style, primitives, graphics, Matrix.Identity, MeshEdgeDisplay.None);
        }

        /// <summary>
        /// transform and edgeDisplay reach CreateGraphic exactly as given, including their default
        /// values when omitted.
        /// </summary>
        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics, Matrix transform = default(Matrix), MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None)
        {
            return Static.CreateGraphic(style, primitives, graphics, transform, edgeDisplay);
        }

        /// <summary>
        /// Each style argument left at its default stays unset (null, or ShowWhen.None) in the
        /// GraphicStyle built below. Primitives and graphics are turned into collections with
        /// ToCollection.
        /// </summary>
        public static Graphic Create(OneOrMany<Primitive> primitives, OneOrMany<Graphic> graphics,
            Matrix transform = default(Matrix),
            MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None,

            ShowWhen showWhen = ShowWhen.None,
            bool? pixelSpace = default(bool?),
            bool? flatOn = default(bool?),
            bool? selectable = default(bool?),

            Color? lineColor = default(Color?),
            Color? textColor = default(Color?),
            Color? fillColor = default(Color?),

            float? lineWidth = default(float?),
            bool? depthBuffer = default(bool?),
            bool? culling = default(bool?))
        {

            var style = new GraphicStyle()
            {
                ShowWhen = showWhen,
                IsPixelSpace = pixelSpace,
                IsFlatOn = flatOn,
                IsSelectable = selectable,

                LineColor = lineColor,
                TextColor = textColor,
                FillColor = fillColor,

                LineWidth = lineWidth,
                EnableDepthBuffer = depthBuffer,
                EnableCulling = culling
            };

            return Static.CreateGraphic(style, primitives.ToCollection(), graphics.ToCollection(), transform, edgeDisplay);
        }

        public GraphicStyle Style
        {
            get
            {
                // Converts the raw style to the public GraphicStyle with ToExternal on each read.
                return RemoteObject.Result<GraphicStyle>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        return Subject.Style.ToExternal();
                    }
                );
            }
        }

        public ICollection<Primitive> Primitives
        {
            get
            {
                return RemoteObject.Result<ICollection<Primitive>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        // Wraps the raw primitive list as it stands at each read.
                        return Primitive.Wrap(Subject.Primitives);
                    }
                );
            }
        }

        public ICollection<Graphic> Graphics
        {
            get
            {
                return RemoteObject.Result<ICollection<Graphic>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        // Child graphics go through Graphic's own collection Wrap, which calls
                        // Base.CreateWrapper for each element.
                        return Wrap(Subject.Graphics);
                    }
                );
            }
        }

        public DisplayRange ElementDisplayRange
        {
            get
            {
                return RemoteObject.Result<DisplayRange>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // The internal encoding maps as follows: count -2 becomes the public range (0,
                    // -1); start 0 with count -1 becomes null; anything else, such as (5, -1) or
                    // (2, 3), passes through unchanged.
                    var range = Subject.GraphicRange;
                    if (range.Count == -2)
                    {
                        return new DisplayRange(0, -1);
                    }
                    else if ((range.Start == 0) && (range.Count == -1))
                    {
                        return null;
                    }
                    else
                    {
                        return new DisplayRange(range.Start, range.Count);
                    }
                }
                );
            }

            set
            {

                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
                    {
                        // Worked mapping: null becomes GraphicRange.Default, (0, -4) becomes
                        // GraphicRange.All, (5, -4) becomes (5, -1), (2, 3) stays (2, 3), and (-1,
                        // 3) throws ArgumentException.
                        GraphicRange internalDisplayRange;
                        if (value == null)
                        {
                            internalDisplayRange = GraphicRange.Default;
                        }
                        else if (value.Start < 0)
                        {
                            // The check runs before anything is written, so a negative start
                            // leaves the current range unchanged.
                            throw new System.ArgumentException("The start value is negative.");
                        }
                        else if (value.Count < 0)
                        {
                            if (value.Start == 0)
                            {
                                internalDisplayRange = GraphicRange.All;
                            }
                            else
                            {
                                internalDisplayRange = new GraphicRange(value.Start, -1);
                            }
                        }
                        else
                        {
                            internalDisplayRange = new GraphicRange(value.Start, value.Count);
                        }

                        // Assigns only when the computed range differs, so setting an equal range
                        // leaves the raw graphic untouched.
                        if (!GraphicRange.Equal(Subject.GraphicRange, internalDisplayRange))
                        {
                            Subject.GraphicRange = internalDisplayRange;
                        }
                    }
                );
            }
        }

        public Matrix Transform
        {
            get
            {
                return RemoteObject.Result<Matrix>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        return Matrix.Wrap(Subject.Transform);
                    }
                );
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () =>
                    {
                        // The value is converted with Matrix.Unwrap under the argument name
                        // "value" before it is assigned to the raw graphic.
                        Subject.Transform = Matrix.Unwrap("value", value);
                    }
                );
            }
        }
        
		[Extension(typeof(OblaLio.Display.Graphic))]
        internal class Creator : WrapperCreator<object, Base>
        {
            /// <summary>
            /// Casts the raw object to the raw graphic type, so any other type throws
            /// InvalidCastException.
            /// </summary>
            public override Base CreateWrapper(object subject)
            {
                return new Graphic((OblaLio.Display.Graphic)subject);
            }
        }
	}
}
