using System;
using System.Diagnostics;

using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio {
  public partial class ViewProjectionAnimation : Disposable {
    private ISpinnable thingToSpin;
    private int numberSteps;
    private Direction axis;
    private double angle;
    private Matrix currentMatrix;
    private Matrix startMatrix;
    private Animator<int> animator;
    private bool autoscale;
    private bool inEvent;
    private bool initialized;
    private Point3D center;
    private Point3D startCenter;
    private Point3D endCenter;
    private double endScale;
    private long stepTime = 0;
    private long stepThreshold = 200; 

    /// <summary>
    /// Spins thingToSpin from startMatrix to endMatrix about center (autoscaled at the end when asked);
    /// the steps are worked out when it starts.
    /// </summary>
    public ViewProjectionAnimation(ISpinnable thingToSpin, Matrix startMatrix, Matrix endMatrix, Point3D center, bool autoscale) {
      this.thingToSpin = thingToSpin;
      this.startMatrix = startMatrix;
      this.currentMatrix = startMatrix;
      this.endMatrix = endMatrix;
      this.center = center;
      this.autoscale = autoscale;
    }

    #region IDisposable Members

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (animator != null) {
          animator.Stop();
          animator = null;
        }
      }
      base.Dispose(disposing);
    }

    #endregion

    public Matrix EndMatrix {
      get {
        if (!this.initialized) {
          this.Initialize();
        }
        return endMatrix;
      }
    }


    private Matrix endMatrix;
    public Matrix StartMatrix { get { return startMatrix; } }

    public Matrix CurrentMatrix { get { return currentMatrix; } }

    public bool IsAnimating {
      get {
        if (animator == null) {
          return false;
        }
        return animator.IsAnimating;
      }
    }

    public bool Autoscale { get { return autoscale; } }

    internal ISpinnable ItemToSpin { get { return thingToSpin; } }

    public event AnimateStepHandler AnimateStep;
    public delegate void AnimateStepHandler(object sender, AnimateStepArgs e);

    protected virtual void OnAnimateStep(AnimateStepArgs e) {      
      if (this.AnimateStep != null) {
        //Skip animation if it's too slow.
        if (stepTime > stepThreshold) {
          animator.JumpToEnd(true);
          Trace.WriteLine(string.Format("---Jumping to end, last step took {0:F3} seconds", (double)stepTime/1000));
          // Making sure final projection matrix is good.
          ItemToSpin.Projection = currentMatrix = endMatrix;
        }
        else {    
          // Measures only the handler's own run time, which drives the skip decision on the next
          // step.
          stepTime = GraphicsScene.Stopwatch.ElapsedMilliseconds;
          this.AnimateStep(this, e);
          stepTime = GraphicsScene.Stopwatch.ElapsedMilliseconds - stepTime;
        }

      }
    }

    public class AnimateStepArgs {
      public readonly bool RedrwNow;
      public AnimateStepArgs() { }

      public AnimateStepArgs(bool redrwNow) {
        RedrwNow = redrwNow;
      }

      public static AnimateStepArgs Empty = new AnimateStepArgs();

    }

    public void Animate() {
      // Mouse input is captured for the whole of the synchronous animation and released once it
      // ends.
      MouseCapture capture = new MouseCapture();
      capture.Capture = true;
      Start();
      capture.Capture=false;
      if (animator != null) {
        animator.Step -= new Animator<int>.AnimatorEventHandler(Animate_Step);
        animator.Stop();
        animator = null;
      }
    }


    public void Start() {
      if (Session.Current.IsJournalRunning && Session.AVINameSpecified) {
        this.currentMatrix = this.endMatrix; //in cosmetic replay, the animator doesn't fire at all, so the currentMatrix isn't updated. and if the object isn't visible at the beginning, it never becomes visible.
      } else {
        this.currentMatrix = this.startMatrix;
      }

      //Calculate values so that Initialize() results are deterministic and independent of journal replay (as opposed to delayed initialization as in Animate_Step())
      if(!this.Initialize()) {
        this.OnAnimateStep(AnimateStepArgs.Empty);  // to trigger the redraw at least
        return;
      }

      if (Session.Current.IsJournalRunning && Session.AVINameSpecified) {
        this.currentMatrix = this.endMatrix; // endMatrix may have been autoscaled by Initialize()
      }

      // animation step duration
      int deltaMSec = Animator<int>.TickInterval * 4;

      if (Session.Current.IsJournalRunning && Options.Default.JournalSleepValue == 0 &&
        !Options.Default.JournalCosmeticReplay) {
          deltaMSec = Animator<int>.TickInterval; // single-step animation
      }

      //Start animation
      stepTime = 0;
      animator = new Animator<int>(0, 0, this.numberSteps, deltaMSec, true);
      animator.RatioType = AnimatorRatioType.Linear;
      animator.Step += new Animator<int>.AnimatorEventHandler(Animate_Step);
      animator.InvokeType = AnimatorInvokeType.Sync;  // otherwise journal play ahead too fast
      animator.Animate();
    }

    private void Animate_Step(object sender, AnimatorEventArgs<int> e) {
      // Guards against reentry while handlers for the previous step are still running.
      if (this.inEvent) return;

      this.DoAnimate();

      this.inEvent = true;
      AnimateStepArgs args = e.RedrawNow? new AnimateStepArgs(true): AnimateStepArgs.Empty;
      this.OnAnimateStep(args);

      this.inEvent = false;
    }

    private void DoAnimate() {
      double ratio = animator.Ratio;
      // The final step assigns endMatrix exactly, so floating-point drift cannot leave the view
      // slightly off.
      if (ratio == 1.0) {
        this.currentMatrix = this.endMatrix;
      } else {
        double stepAngle = this.angle * ratio;
        // The scale moves linearly from 1 to endScale. At ratio 0.5 with endScale 3, it is 2.
        double stepScale = (1 - ratio) + this.endScale * ratio;
        Matrix stepTranslation = Matrix.CreateTranslation((endCenter - startCenter) * ratio);
        Matrix spinAboutCenter = Matrix.CreateScaleAboutPoint(stepScale, center);
        Matrix stepRotation = Matrix.CreateRotationAboutAxis(new Line(center, this.axis), stepAngle);
        Matrix matrix = stepTranslation * this.startMatrix * stepRotation * spinAboutCenter;
        // Malformed intermediate matrices are dropped, and the previous frame stays on screen.
        if (matrix.IsWellFormed) {
          this.currentMatrix = matrix;
        }
      }
    }

    private bool Initialize() {
      // autoscale
      if (this.autoscale) {
        // Autoscale changes endMatrix itself, so it must run before the delta and the centres are
        // computed from it.
        this.endMatrix = this.AutoscaleProjection(this.endMatrix);
      }

      //This is the matrix that is going to spin the start spin to the end spin.
      Matrix matrix = startMatrix.Inverse * endMatrix;
      if (!matrix.IsWellFormed) matrix = matrix.WellFormed;

      startCenter = startMatrix * center;
      endCenter = endMatrix * center;

      //Convert the end rotation matrix to an axis/angle representation.
      matrix.TryGetRotation(out this.axis, out this.angle);
      // Maps the angle into (-pi, pi] so the view takes the shorter way round. For example, 270
      // degrees becomes -90 degrees.
      if (this.angle > Math.PI) this.angle = -((Math.PI * 2) - this.angle);

      double scale = matrix.Scale;
      double translation = matrix.Translation.Magnitude;

      //Don't animate if the rotation, scale, and translation are so small
      if (Math.Abs(angle) < 0.01 && OblaLio.Geometry.Accuracy.WithinTolerance(scale, 1.0, 0.01)
        && OblaLio.Geometry.UIAccuracy.BelowLinearThreshold(translation)) {
        this.currentMatrix = this.endMatrix;
        return false;
      }

      this.endScale = endMatrix.Scale / startMatrix.Scale;

      // One step for every 0.05 of log-scale, 0.12 rad of rotation or 0.07 of translation. A
      // quarter turn of 1.571 rad gives 14 steps.
      int scaleSteps = 1 + (int)(Math.Abs(Math.Log(scale)) / 0.05);
      int angleSteps = 1 + (int)(Math.Abs(this.angle) / 0.12);
      int translationSteps = 1 + (int)(Math.Abs(translation) / 0.07);

      // The step count is clamped to between 8 and 30.
      this.numberSteps = Math.Max(8, Math.Max(Math.Max(scaleSteps, angleSteps), translationSteps));
      this.numberSteps = Math.Min(30, this.numberSteps);
      if (this.numberSteps == 0) this.numberSteps = 1;
      this.initialized = true;
      return true;
    }

    private Matrix AutoscaleProjection(Matrix projection) {
      projection = this.ItemToSpin.GetAutoScaleMatrix(projection, true);
      return projection;
    }

  }
}
