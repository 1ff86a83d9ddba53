/*
 * Exposes an internal display graphic through a public wrapper, including its style, primitives,
 * child graphics, range, transform and texture. Every Create overload funnels into
 * GraphicStatic.CreateGraphic with the same seven arguments. The shorter overloads fill in what
 * they lack with an identity transform, no edge display and no texture, while the long ones build
 * a GraphicStyle from named options. Property getters run their body through RemoteObject.Result
 * with read access, and setters run through RemoteObject.Execute with permitted write access. Each
 * body reaches the internal object through Subject and converts results back to public types with
 * the Wrap and ToExternal helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Display;

namespace OblaLio.Api.V23.Display
{
    public class Graphic : Base
    {
        [Extension(typeof(OblaLio.Display.Graphic))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Graphic((OblaLio.Display.Graphic)subject);
            }
        }

        internal Graphic(OblaLio.Display.Graphic subject)
            : base(subject)
        {
        }

        internal new OblaLio.Display.Graphic RawSubject
        {
            get { return (OblaLio.Display.Graphic)base.RawSubject; }
        }

        internal OblaLio.Display.Graphic Subject
        {
            // Because Unwrap returns RawSubject for any non-null wrapper, this yields the same
            // object as RawSubject.
            get { return Unwrap("this", this); }
        }

        internal static Graphic Wrap(OblaLio.Display.Graphic subject)
        {
            // Goes through the shared Base.CreateWrapper and casts, so this succeeds only if the
            // wrapper created for the subject is a Graphic.
            return (Graphic)Base.CreateWrapper(subject);
        }

        /// <summary>
        /// The collection overloads here and below convert element by element through
        /// CollectionHelper.ToArray with the single-item method.
        /// </summary>
        internal static ICollection<Graphic> Wrap(ICollection<OblaLio.Display.Graphic> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Display.Graphic, Graphic>(subjects, Wrap);
        }

        internal static IList<Graphic> Wrap(IList<OblaLio.Display.Graphic> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.Display.Graphic, Graphic>(subjects, Wrap);
        }

        internal static OblaLio.Display.Graphic Unwrap(string argName, Graphic wrapper)
        {
            // A null wrapper gives null; otherwise the raw subject is returned as stored.
            if (wrapper != null)
                return wrapper.RawSubject;
            return null;
        }

        internal static ICollection<OblaLio.Display.Graphic> Unwrap(string argName, ICollection<Graphic> wrappers)
        {
            return CollectionHelper.ToArray<Graphic, OblaLio.Display.Graphic>(
                wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<OblaLio.Display.Graphic> Unwrap(string argName, IList<Graphic> wrappers)
        {
            return CollectionHelper.ToArray<Graphic, OblaLio.Display.Graphic>(
                wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static GraphicStatic Static
        {
            get { return GraphicStatic.Instance; }
        }

        /// <summary>
        /// Uses an identity transform, no mesh edge display and no texture, and passes no child
        /// graphics.
        /// </summary>
        public static Graphic Create(GraphicStyle style, params Primitive[] primitives)
        {
            return Static.CreateGraphic(
                style, primitives, null, Matrix.Identity, MeshEdgeDisplay.None, null, null);
        }

        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives)
        {
            return Static.CreateGraphic(
                style, primitives, null, Matrix.Identity, MeshEdgeDisplay.None, null, null);
        }

        /// <summary>
        /// The params array of child graphics is passed on as the graphics collection.
        /// </summary>
        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, params Graphic[] graphics)
        {
            return Static.CreateGraphic(
                style, primitives, graphics, Matrix.Identity, MeshEdgeDisplay.None, null, null);
        }

        /// <summary>
        /// Unlike the shorter overloads, the transform is passed through as supplied, including its
        /// default value when omitted.
        /// </summary>
        public static Graphic Create(GraphicStyle style, ICollection<Primitive> primitives, ICollection<Graphic> graphics,
            Matrix transform = default(Matrix), MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None)
        {
            return Static.CreateGraphic(
                style, primitives, graphics, transform, edgeDisplay, null, null);
        }

        public static Graphic Create(OneOrMany<Primitive> primitives, OneOrMany<Graphic> graphics,
            Matrix transform = default(Matrix), MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None, ShowWhen showWhen = ShowWhen.None,
            bool? pixelSpace = null, bool? flatOn = null, bool? selectable = null,
            Color? lineColor = null, Color? textColor = null, Color? fillColor = null, float? lineWidth = null,
            bool? depthBuffer = null, bool? culling = null, System.Drawing.Image texture = null, TextureStyle textureStyle = null)
        {
            // Omitted options stay null, or ShowWhen.None, in the style that is built here.
            GraphicStyle style = new GraphicStyle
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

            // The OneOrMany arguments are turned into collections, and the Image into a stream,
            // through their extension methods before the call.
            return Static.CreateGraphic(
                style, primitives.ToCollection(), graphics.ToCollection(), transform, edgeDisplay, texture.ToStream(), textureStyle);
        }

        /// <summary>
        /// Takes the texture already as a MemoryStream and passes it on unchanged; the style is
        /// built the same way as in the overload above.
        /// </summary>
        public static Graphic Create(OneOrMany<Primitive> primitives, OneOrMany<Graphic> graphics, MemoryStream texture, TextureStyle textureStyle,
            Matrix transform = default(Matrix), MeshEdgeDisplay edgeDisplay = MeshEdgeDisplay.None, ShowWhen showWhen = ShowWhen.None,
            bool? pixelSpace = null, bool? flatOn = null, bool? selectable = null,
            Color? lineColor = null, Color? textColor = null, Color? fillColor = null, float? lineWidth = null,
            bool? depthBuffer = null, bool? culling = null)
        {
            GraphicStyle style = new GraphicStyle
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
                EnableCulling = culling,
            };

            return Static.CreateGraphic(
                style, primitives.ToCollection(), graphics.ToCollection(), transform, edgeDisplay, texture, textureStyle);
        }

        public GraphicStyle Style
        {
            get
            {
                // Converts the internal style into a new public GraphicStyle holding copied
                // values, so editing the returned object does not change the graphic; null stays
                // null.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return GraphicStyleHelper.ToExternal(Subject.Style);
                });
            }
        }

        public ICollection<Primitive> Primitives
        {
            get
            {
                return RemoteObject.Result<ICollection<Primitive>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Uses Primitive.Wrap rather than this class's Wrap because the elements are
                    // primitives.
                    return Primitive.Wrap(Subject.Primitives);
                });
            }
        }

        public ICollection<Graphic> Graphics
        {
            get
            {
                return RemoteObject.Result<ICollection<Graphic>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Wrap(Subject.Graphics);
                });
            }
        }

        public DisplayRange ElementDisplayRange
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    // Translates the internal range: a Count of -2 reads as (0, -1), Count -1 with
                    // Start 0 reads as null, and anything else is returned as-is, so an internal
                    // (5, -1) reads back as (5, -1).
                    OblaLio.Display.GraphicRange range = Subject.GraphicRange;
                    if (range.Count == -2)
                        return new DisplayRange(0, -1);
                    else if (range.Count == -1 && range.Start == 0)
                        return null;
                    else
                        return new DisplayRange(range.Start, range.Count);
                });
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.Display.GraphicRange range;
                    // Null selects GraphicRange.Default and a negative Start throws. A negative
                    // Count means open-ended, so (0, -5) becomes GraphicRange.All while (3, -5)
                    // becomes (3, -1).
                    if (value == null)
                    {
                        range = OblaLio.Display.GraphicRange.Default;
                    }
                    else if (value.Start < 0)
                    {
                        throw new ArgumentException("The start value is negative.");
                    }
                    else if (value.Count < 0)
                    {
                        if (value.Start == 0)
                            range = OblaLio.Display.GraphicRange.All;
                        else
                            range = new OblaLio.Display.GraphicRange(value.Start, -1);
                    }
                    else
                    {
                        range = new OblaLio.Display.GraphicRange(value.Start, value.Count);
                    }
                    // Assigns only when GraphicRange.Equal reports a difference, so setting the
                    // current range again leaves the internal object untouched.
                    if (!OblaLio.Display.GraphicRange.Equal(Subject.GraphicRange, range))
                        Subject.GraphicRange = range;
                });
            }
        }

        public Matrix Transform
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    return Matrix.Wrap(Subject.Transform);
                });
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, delegate
                {
                    // The public matrix is converted through Matrix.Unwrap, with "value" given as
                    // the argument name.
                    Subject.Transform = Matrix.Unwrap("value", value);
                });
            }
        }

        public TextureStyle TextureStyle
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.Display.TextureStyle value = Subject.TextureStyle;
                    // The object cast compares the reference directly, bypassing any == operator
                    // the internal type may define.
                    if ((object)value == null)
                        return null;
                    return TextureStyleHelper.ToExternal(value);
                });
            }
        }

        public MemoryStream TextureStream
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    byte[] texture = Subject.Texture;
                    if (texture == null)
                        return null;
                    // Each read returns a new stream over the texture bytes, or null when the
                    // graphic has no texture.
                    return new MemoryStream(texture);
                });
            }
        }

        public System.Drawing.Image TextureImage
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    byte[] texture = Subject.Texture;
                    if (texture == null)
                        return null;
                    // Decodes the bytes into a new Image on each read; the stream is disposed when
                    // the using block ends.
                    using (MemoryStream stream = new MemoryStream(texture))
                        return System.Drawing.Image.FromStream(stream);
                });
            }
        }
    }
}
