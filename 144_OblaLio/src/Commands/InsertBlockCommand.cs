/*
 * A command that places an instance of a block under a framed parent. Execute builds it and hands
 * it to Session.Current.ExecuteCommand. Prepare creates the instance from the stored frame, scale,
 * text height, color and attachment method, and Apply then resets its frame and size. The
 * constructor does not set the frame, so it is null unless InstanceFrame is assigned before
 * Prepare. CreatedInstance stays null until Prepare runs.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Drawing;

namespace OblaLio.Commands
{
  public sealed class InsertBlockCommand : ICommand
  {
    private IBlock block;
    private double scale;
    private double? textHeight;
    private Color? color;
    private IFramedEvaluation parent;
    private IFrame frame;
    private AttachmentMethod attachmentMethod;
    private IBlockInstance blockInstance;

    public InsertBlockCommand(IBlock block, double scale, IFramedEvaluation parent, Color? color, double? textHeight, AttachmentMethod attachmentMethod)
    {
      this.block = block;
      this.scale = scale;
      this.parent = parent;
      this.color = color;
      this.textHeight = textHeight;
      this.attachmentMethod = attachmentMethod;
    }

    public IBlockInstance CreatedInstance
    {
      get
      {
        return this.blockInstance;
      }
    }

    public double Scale
    {
      get
      {
        return this.scale;
      }
      set
      {
        this.scale = value;
      }
    }

    public double? TextHeight
    {
      get
      {
        return this.textHeight;
      }
      set
      {
        this.textHeight = value;
      }
    }

    public IFrame InstanceFrame
    {
      get
      {
        return this.frame;
      }
      set
      {
        this.frame = value;
      }
    }

    public static bool Execute(
      IFramedEvaluation parent,
      IBlock block,
      double scale,
      Color? color,
      double? textHeight,
      AttachmentMethod attachmentMethod)
    {
      return Session.Current.ExecuteCommand((ICommand) new InsertBlockCommand(block, scale, parent, color, textHeight, attachmentMethod));
    }

    public string Name
    {
      get
      {
        return Resources.InsertBlock;
      }
    }

    public void Prepare()
    {
      // The frame passed in is an independent annotation frame with no planar parent, built from
      // whatever InstanceFrame holds at this moment.
      this.blockInstance = BlockInstance.Create((IEvaluation) this.parent, this.block, (IEvaluatedAnnotationFrame) AnnotationOnPlaneFrame.CreateIndependentFrame((IPlanarEvaluation) null, this.frame), this.scale, false, this.textHeight, this.color, new AttachmentMethod?(this.attachmentMethod));
    }

    public void Apply()
    {
      // Apply changes nothing when Prepare has produced no instance.
      if (this.blockInstance == null)
        return;
      this.blockInstance.EvaluatedFrame = (IEvaluatedAnnotationFrame) AnnotationOnPlaneFrame.CreateIndependentFrame((IPlanarEvaluation) null, this.frame);
      // A given text height takes priority; scale is applied only when the text height is null.
      if (this.textHeight.HasValue)
        this.blockInstance.TextHeight = this.textHeight.Value;
      else
        this.blockInstance.Scale = this.scale;
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public bool IsAborted
    {
      get
      {
        return false;
      }
    }
  }
}
