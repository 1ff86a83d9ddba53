using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    /// <summary>
    /// Represents a wpf control that provides navigation capabilities for a 3D visualization.
    /// </summary>
    [TemplatePart(Name = "PART_Viewport", Type = typeof(Viewport3D))]
    public abstract class MelmedexArcBallVisualization : ContentControl
    {
        /// <summary>
        /// Identifies the RotateAnimationStep dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationStepProperty =
            DependencyProperty.Register("RotateAnimationStep", typeof(double), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(0.0, RotationAnimationStepPropertyChanged));

        /// <summary>
        /// Identifies the RotateAnimationAxis dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationAxisProperty =
            DependencyProperty.Register("RotateAnimationAxis", typeof(Vector3D), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(default(Vector3D)));

        /// <summary>
        /// Identifies the RotateAnimationAngle dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationAngleProperty =
            DependencyProperty.Register("RotateAnimationAngle", typeof(double), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the RotateAnimationMatrix dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationMatrixProperty =
            DependencyProperty.Register("RotateAnimationMatrix", typeof(Matrix3D), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(default(Matrix3D)));

        /// <summary>
        /// Identifies the RotateAnimationDuration dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationDurationProperty =
            DependencyProperty.Register("RotateAnimationDuration", typeof(Duration), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(new Duration(TimeSpan.FromMilliseconds(300))));

        /// <summary>
        /// Identifies the RotateAnimationAccelerationRatio dependency property.
        /// </summary>
        public static readonly DependencyProperty RotateAnimationAccelerationRatioProperty =
            DependencyProperty.Register("RotateAnimationAccelerationRatio", typeof(double), typeof(MelmedexArcBallVisualization),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the TransformMatrix dependency property.
        /// </summary>
        public static readonly DependencyProperty TransformMatrixProperty = DependencyProperty.Register(
                "TransformMatrix", typeof(Matrix3D), typeof(MelmedexArcBallVisualization),
                new FrameworkPropertyMetadata(Matrix3D.Identity, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, TransformMatrixPropertyChanged));

        /// <summary>
        /// The one matrix the user's rotation is accumulated into. TransformMatrix is bound to its
        /// Matrix property.
        /// </summary>
        private readonly MatrixTransform3D _matrix;
        private readonly Transform3DGroup _transform;
        /// <summary>
        /// The last pointer position seen during a drag, in this control's coordinates.
        /// </summary>
        private Point _last;

        /// <summary>
        /// Initializes the 3D model that will be visualized in the viewport.
        /// </summary>
        /// <returns>A <see cref="ModelVisual3D"/>.</returns>
        protected abstract ModelVisual3D InitializeModel();

        /// <summary>
        /// Initializes the vector that sets the direction from the center to the camera.
        /// </summary>
        /// <returns>A <see cref="Vector3D"/>.</returns>
        protected abstract Vector3D InitializeLookDirection();

        /// <summary>
        /// Initializes the vector that represents the up vector for the model orientation.
        /// </summary>
        /// <returns>A <see cref="Vector3D"/>.</returns>
        protected abstract Vector3D InitializeUpDirection();

        /// <summary>
        /// Initializes the vector that specifies the direction of the lighting.
        /// </summary>
        /// <returns>A <see cref="Vector3D"/>.</returns>
        protected abstract Vector3D InitializeLightDirection();

        /// <summary>
        /// Initializes the width of the orthographic camera.
        /// </summary>
        /// <returns>A <see cref="double"/> value.</returns>
        protected abstract double InitializeViewWidth();

        /// <summary>
        /// Initializes the radius of the arc ball.
        /// </summary>
        /// <returns>The radius of the arc.</returns>
        protected abstract double InitializeArcBallRadius();

        /// <summary>
        /// Static construction for <see cref="MelmedexArcBallVisualization"/>.
        /// </summary>
        static MelmedexArcBallVisualization()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexArcBallVisualization),
                new FrameworkPropertyMetadata(typeof(MelmedexArcBallVisualization)));
        }

        /// <summary>
        /// Initializes a new instance of <see cref="MelmedexArcBallVisualization"/>.
        /// </summary>
        protected MelmedexArcBallVisualization()
        {
            _matrix = new MatrixTransform3D();

            // The binding's target is this control and its source is _matrix's Matrix property.
            // The default binding mode comes from TransformMatrixProperty's metadata, which is
            // BindsTwoWayByDefault. As a result, setting TransformMatrix writes back into _matrix,
            // and Transform follows without being set directly.
            SetBinding(TransformMatrixProperty, new Binding
            {
                Path = new PropertyPath(MatrixTransform3D.MatrixProperty),
                Source = _matrix
            });

            // Transform exposes this group, so the model can use it and receive the rotation.
            _transform = new Transform3DGroup
            {
                Children = new Transform3DCollection { _matrix }
            };
        }

        /// <summary>
        /// Gets the view port.
        /// </summary>
        protected Viewport3D Viewport { get; set; }

        /// <summary>
        /// Gets the screen vector in X-direction, i.e. the local space X direction transformed to view space.
        /// </summary>
        public Vector3D ScreenX { get; private set; }

        /// <summary>
        /// Gets the screen vector in Y-direction, i.e. the local space Y direction transformed to view space.
        /// </summary>
        public Vector3D ScreenY { get; private set; }

        /// <summary>
        /// Gets the screen vector in Z-direction, i.e. the local space Z direction transformed to view space.
        /// </summary>
        public Vector3D ScreenZ { get; private set; }

        /// <summary>
        /// Gets the combined transformation applied to the vector.
        /// </summary>
        public Transform3D Transform => _transform;

        /// <summary>
        /// Gets the visible width of the orthographic camera.
        /// </summary>
        public double ViewWidth { get; private set; }

        /// <summary>
        /// Gets the radius of the arc ball.
        /// </summary>
        public double ArcBallRadius { get; private set; }

        /// <summary>
        /// Gets the screen width.
        /// </summary>
        protected virtual double ScreenWidth => ActualWidth;

        /// <summary>
        /// Gets the screen height.
        /// </summary>
        protected virtual double ScreenHeight => ActualHeight;

        /// <summary>
        /// Gets or sets the transform matrix.
        /// </summary>
        /// <remarks>
        /// This is the matrix that transforms the vector began as (0, 0, Length) to the current position onto the arc ball.
        /// </remarks>
        public Matrix3D TransformMatrix
        {
            get => (Matrix3D)GetValue(TransformMatrixProperty);
            set => SetValue(TransformMatrixProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation step.
        /// </summary>
        public double RotateAnimationStep
        {
            get => (double)GetValue(RotateAnimationStepProperty);
            set => SetValue(RotateAnimationStepProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation rotation axis.
        /// </summary>
        public Vector3D RotateAnimationAxis
        {
            get => (Vector3D)GetValue(RotateAnimationAxisProperty);
            set => SetValue(RotateAnimationAxisProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation rotation angle.
        /// </summary>
        public double RotateAnimationAngle
        {
            get => (double)GetValue(RotateAnimationAngleProperty);
            set => SetValue(RotateAnimationAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation rotation matrix.
        /// </summary>
        public Matrix3D RotateAnimationMatrix
        {
            get => (Matrix3D)GetValue(RotateAnimationMatrixProperty);
            set => SetValue(RotateAnimationMatrixProperty, value);
        }

        /// <summary>
        /// Gets or sets the rotation animation duration.
        /// </summary>
        public Duration RotateAnimationDuration
        {
            get => (Duration)GetValue(RotateAnimationDurationProperty);
            set => SetValue(RotateAnimationDurationProperty, value);
        }

        /// <summary>
        /// Gets or sets the animation acceleration ratio.
        /// </summary>
        public double RotateAnimationAccelerationRatio
        {
            get => (double)GetValue(RotateAnimationAccelerationRatioProperty);
            set => SetValue(RotateAnimationAccelerationRatioProperty, value);
        }

        /// <summary>
        /// Projects the specified distance to center of the arc ball to a circle's radius.
        /// </summary>
        /// <param name="distanceToCenter">The distance to map.</param>
        /// <param name="radius">The radius by which the distance is mapped to.</param>
        /// <returns>The angle between the vectors.</returns>
        public static double ProjectToCircle(double distanceToCenter, double radius)
        {
            // Distances beyond the radius are clamped so that Asin stays within its domain. Any
            // point outside the ball maps to 90 degrees, its silhouette.
            distanceToCenter = Math.Min(distanceToCenter, radius);

            // For example, a distance of 50 with a radius of 100 gives Asin(0.5), which is 30
            // degrees away from the z vector.
            return Math.Asin(distanceToCenter / radius).RadiansToDegrees();
        }

        /// <summary>
        /// Maps a 2-D screen point onto a 3D vector (on an arc ball).
        /// </summary>
        /// <param name="screenCenter">The center of the screen.</param>
        /// <param name="screenPoint">The screen point.</param>
        /// <param name="radius">The radius of the arc ball.</param>
        /// <param name="y">The unit vector in screen Y-direction.</param>
        /// <param name="z">The unit vector in screen Z-direction.</param>
        /// <returns>The <see cref="Vector3D"/>.</returns>
        public static Vector3D ScreenToVector(Point screenCenter, Point screenPoint, double radius, Vector3D y, Vector3D z)
        {
            var position = screenPoint - screenCenter;
            // Screen Y grows downward, so it is flipped here to get an upward Y for the angle
            // math.
            position = new Vector(position.X, -position.Y);

            // The direction of the point around the center, measured counterclockwise from screen
            // X.
            var zAngle = Math.Atan2(position.Y, position.X).RadiansToDegrees();
            var circleAngle = ProjectToCircle(position.Length, radius);

            var zeroVector = z;
            zeroVector.Normalize();
            zeroVector *= radius;
            // The point is first tilted away from z by circleAngle (about -y), then spun around z
            // by the point's direction. Together these place it on the sphere.
            zeroVector = zeroVector.Rotate(-y, circleAngle);
            zeroVector = zeroVector.Rotate(z, zAngle);

            return zeroVector;
        }

        /// <summary>
        /// A property changed callback for <see cref="TransformMatrixProperty"/>.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> raising the changed callback.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/></param>
        private static void TransformMatrixPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexArcBallVisualization visualization)
            {
                visualization.OnTransformMatrixChanged(visualization.TransformMatrix);
            }
        }

        /// <summary>
        /// A property changed callback for <see cref="RotateAnimationStepProperty"/>.
        /// </summary>
        /// <param name="d">The <see cref="DependencyObject"/> raising the changed callback.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/></param>
        private static void RotationAnimationStepPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // An angle of zero or less means no animated rotation has been set up, so step changes
            // are ignored. The step runs from 0 to 1.
            if (d is MelmedexArcBallVisualization visualization && visualization.RotateAnimationAngle.IsGreaterThan(0.0))
            {
                // Each step rotates by its fraction of the whole angle, starting from the matrix
                // captured when the animation started. It does not build on the previous step, so
                // the steps do not add up incorrectly.
                var angle = visualization.RotateAnimationAngle * visualization.RotateAnimationStep;
                var quaternion = new Quaternion(visualization.RotateAnimationAxis, angle);
                var matrix = Matrix3D.Identity;

                matrix.Rotate(quaternion);
                // The new rotation is applied before the matrix captured at the start of the
                // animation.
                matrix *= visualization.RotateAnimationMatrix;
                visualization.TransformMatrix = matrix;
            }
        }

        /// <summary>
        /// Called when <see cref="TransformMatrixProperty"/> changed. Can be overwritten in order to apply additional behaviour.
        /// </summary>
        /// <param name="newValue">The new matrix value.</param>
        protected virtual void OnTransformMatrixChanged(Matrix3D newValue)
        {
        }

        /// <summary>
        /// Maps a 2-D screen point onto a 3-D vector (on an arc ball).
        /// </summary>
        /// <param name="screenPoint">The screen point.</param>
        /// <returns>The <see cref="Vector3D"/>.</returns>
        public Vector3D ScreenToVector(Point screenPoint)
        {
            // Converts the arc ball radius from world units to pixels. For example, a 400 px wide
            // screen, a ViewWidth of 4 and a radius of 1 give 100 px.
            var radius = ScreenWidth / ViewWidth * ArcBallRadius;
            var screenCenter = new Point(ScreenWidth / 2, ScreenHeight / 2);
            // Matrix3D is a struct, so Invert changes only this local copy, not TransformMatrix.
            var inverseMatrix = TransformMatrix;

            // Brings the screen axes into the model's current rotated frame, so that the drag
            // vectors match the vectors Rotate multiplies onto TransformMatrix.
            inverseMatrix.Invert();

            var y = inverseMatrix.Transform(ScreenY);
            var z = inverseMatrix.Transform(ScreenZ);

            return ScreenToVector(screenCenter, screenPoint, radius, y, z);
        }

        /// <summary>
        /// Maps a 3-D vector (on an arc ball) into a 2-D screen point.
        /// </summary>
        /// <param name="vector">The 3-D vector.</param>
        /// <returns>The <see cref="Point"/>.</returns>
        public Point VectorToScreen(Vector3D vector)
        {
            // The inverse of ScreenToVector's mapping. The result is scaled to the ball's surface
            // and then converted to pixels with the same width-to-pixel factor.
            vector = TransformMatrix.Transform(vector);
            vector.Normalize();
            vector *= ArcBallRadius;
            var factor = ScreenWidth / ViewWidth;
            // Negating ScreenX corrects for the way ScreenX is built as the cross product of up
            // and look.
            var x = Vector3D.DotProduct(vector, -ScreenX) / ScreenX.Length;
            var y = Vector3D.DotProduct(vector, ScreenY) / ScreenY.Length;
            var screen = new Vector(x, y);

            screen *= factor;

            return new Point(ScreenWidth / 2, ScreenHeight / 2) + screen;
        }

        /// <summary>
        /// On apply template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // Viewport setup only runs when the template supplies a Viewport3D named
            // PART_Viewport. Otherwise Viewport stays null and the screen axes stay zero.
            if (Template.FindName("PART_Viewport", this) is Viewport3D viewport)
            {
                Viewport = viewport;
                InitializeViewport(viewport);
            }

            base.OnApplyTemplate();
        }

        /// <summary>
        /// Initializes the viewport.
        /// </summary>
        /// <param name="viewport">The viewport.</param>
        protected void InitializeViewport(Viewport3D viewport)
        {
            // Initialize lights
            var lightVector = InitializeLightDirection();
            // Each OnApplyTemplate call adds lights and a model to whatever viewport the template
            // provides.
            var directionalLight = InitializeDirectionalLighting(lightVector);

            viewport.Children.Add(directionalLight);

            var ambientLight = InitializeAmbientLighting();

            viewport.Children.Add(ambientLight);

            // Initialize model
            var model = InitializeModel();

            viewport.Children.Add(model);

            // Initialize camera
            var lookVector = InitializeLookDirection();
            var upVector = InitializeUpDirection();

            // These are set before the camera is built. ScreenToVector and VectorToScreen divide
            // by ViewWidth, so both stay invalid until this has run.
            ViewWidth = InitializeViewWidth();
            ArcBallRadius = InitializeArcBallRadius();
            var camera = InitializeCamera(lookVector, upVector, ViewWidth);
            viewport.Camera = camera;

            // The screen axes come from the camera's up and look vectors. They are not normalized
            // here, which is why VectorToScreen divides by their lengths.
            ScreenX = Vector3D.CrossProduct(upVector, lookVector);
            ScreenY = Vector3D.CrossProduct(ScreenX, lookVector);
            ScreenZ = -lookVector;
        }

        /// <summary>
        /// Initializes the directional lighting.
        /// </summary>
        /// <param name="lightVector">The direction of the lighting.</param>
        /// <returns>The <see cref="ModelVisual3D"/>.</returns>
        private ModelVisual3D InitializeDirectionalLighting(Vector3D lightVector)
        {
            var directionalLight = new DirectionalLight()
            {
                Color = Colors.White,
                Direction = lightVector,
            };

            return new ModelVisual3D { Content = directionalLight };
        }

        /// <summary>
        /// Initializes the ambient lighting.
        /// </summary>
        /// <returns>The <see cref="ModelVisual3D"/>.</returns>
        private ModelVisual3D InitializeAmbientLighting()
        {
            var ambientLight = new AmbientLight()
            {
                Color = Colors.Gray,
            };

            return new ModelVisual3D { Content = ambientLight };
        }

        /// <summary>
        /// Initializes the camera.
        /// </summary>
        /// <param name="lookVector">The camera look vector.</param>
        /// <param name="upVector">The camera up vector.</param>
        /// <param name="viewWidth">The view width of the <see cref="OrthographicCamera"/>.</param>
        /// <returns>The <see cref="Camera"/>.</returns>
        private Camera InitializeCamera(Vector3D lookVector, Vector3D upVector, double viewWidth)
        {
            return new OrthographicCamera()
            {
                LookDirection = lookVector,
                UpDirection = upVector,
                Width = viewWidth,
                Position = new Point3D(0, 0, 0) - lookVector,
            };
        }

        /// <summary>
        /// On mouse left button down.
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/>.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            _last = e.GetPosition(this);

            base.OnMouseLeftButtonDown(e);
            // Capturing the mouse keeps move events arriving while dragging outside the control,
            // and OnMouseMove only rotates while the capture is held.
            CaptureMouse();
        }

        /// <summary>
        /// On mouse left button up.
        /// </summary>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/>.</param>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (IsMouseCaptured)
            {
                ReleaseMouseCapture();
            }

            base.OnMouseLeftButtonUp(e);
        }

        /// <summary>
        /// On mouse move.
        /// </summary>
        /// <param name="e">The <see cref="MouseEventArgs"/>.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && IsMouseCaptured)
            {
                var lastPoint = _last;
                var newPoint = e.GetPosition(this);

                // Unchanged positions are skipped. The same point on both sides would produce a
                // zero axis.
                if (!(lastPoint.X.IsEqualTo(newPoint.X) && lastPoint.Y.IsEqualTo(newPoint.Y)))
                {
                    var v1 = ScreenToVector(lastPoint);
                    var v2 = ScreenToVector(newPoint);

                    Rotate(v1, v2);
                    // Updated only after rotating, so each move rotates just the difference from
                    // the previous event.
                    _last = newPoint;
                }
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// This rotates around the shortest path from to.
        /// </summary>
        /// <param name="v1">The first <see cref="Vector3D"/> from arc ball.</param>
        /// <param name="v2">The second <see cref="Vector3D"/> from arc ball.</param>
        public void Rotate(Vector3D v1, Vector3D v2)
        {
            var axis = Vector3D.CrossProduct(v1, v2);
            var angle = Vector3D.AngleBetween(v1, v2);

            // Parallel or identical vectors give no usable axis, and a Quaternion built from a
            // zero axis throws. So the rotation is skipped.
            if (axis.Length.IsEqualTo(0.0) || angle.IsEqualTo(0.0))
            {
                return;
            }

            var quaternion = new Quaternion(axis, angle);
            var matrix = Matrix3D.Identity;

            matrix.Rotate(quaternion);
            // The increment goes first so that it is applied after the accumulated rotation in
            // WPF's row-vector order.
            matrix *= TransformMatrix;
            TransformMatrix = matrix;
        }

        /// <summary>
        /// The rotation will be animated.
        /// </summary>
        /// <param name="v1">The first <see cref="Vector3D"/> from arc ball.</param>
        /// <param name="v2">The second <see cref="Vector3D"/> from arc ball.</param>
        public void RotateAnimated(Vector3D v1, Vector3D v2)
        {
            var axis = Vector3D.CrossProduct(v1, v2);
            // Opposite vectors give no cross product, so any axis perpendicular to v1 is used.
            if (axis.Length.IsEqualTo(0.0))
            {
                axis = Vector3D.CrossProduct(v1, new Vector3D(1, 0, 0));
                if (axis.Length.IsEqualTo(0.0))
                {
                    axis = Vector3D.CrossProduct(v1, new Vector3D(0, 1, 0));
                }
            }

            RotateAnimationAxis = axis;
            RotateAnimationAngle = Vector3D.AngleBetween(v1, v2);
            // The starting matrix is captured so that each animation step is computed from it
            // rather than adding up step by step.
            RotateAnimationMatrix = TransformMatrix;

            var animation = new DoubleAnimation()
            {
                From = 0.0,
                To = 1.0
            };

            // The duration and acceleration ratio are bound, so they follow this control's
            // properties.
            BindingOperations.SetBinding(animation, Timeline.DurationProperty, new Binding
            {
                Path = new PropertyPath(RotateAnimationDurationProperty),
                Source = this
            });

            BindingOperations.SetBinding(animation, Timeline.AccelerationRatioProperty, new Binding
            {
                Path = new PropertyPath(RotateAnimationAccelerationRatioProperty),
                Source = this
            });

            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(RotateAnimationStepProperty));

            var storyBoard = new Storyboard
            {
                Children = { animation },
            };

            // Each call starts a new storyboard on RotateAnimationStep. A newer one replaces a
            // running one under the default handoff, and the value then holds at 1.
            storyBoard.Begin();
        }
    }
}
