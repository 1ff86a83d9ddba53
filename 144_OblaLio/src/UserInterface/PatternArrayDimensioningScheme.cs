/*
 * Builds the on-screen dimensions for a two-axis linear pattern and turns edits of them into new
 * pattern generators. CreateDimensions reads the current LinearPatternGenerator and records the
 * selected member's grid position as a seed. It places spacing, overall and count dimensions for
 * X, and for Y when there is more than one row, and registers each axis as a lockable set. Every
 * edit, whether from a dimension event or from the public setters driven by a tool proxy,
 * recomputes one axis's step and count from the stored generator. It asks that axis's set which
 * quantity may change and hands the old and new generators to the base ExecuteCommand. The seed
 * and keepCenter values captured in CreateDimensions decide whether count edits are split around
 * the seed or applied about the pattern's centre.
 */
#pragma warning disable 1591

namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using OblaLio.Collections;
  using OblaLio.Commands;
  using OblaLio.Geometry;

  internal class PatternArrayDimensioningScheme : PatternDimensioningScheme
  {
    /// <summary>
    /// Generator the dimensions were built from. Every setter derives its replacement from it, so
    /// CreateDimensions must assign it before any edit arrives.
    /// </summary>
    LinearPatternGenerator generator;

    UIDimension xOverallDimension;
    UIDimension xSpacingDimension;
    UIDimension xCountDimension;
    UIDimension xCountDimensionPlus;
    UIDimension xCountDimensionMinus;

    UIDimension yOverallDimension;
    UIDimension ySpacingDimension;
    UIDimension yCountDimension;
    UIDimension yCountDimensionPlus;
    UIDimension yCountDimensionMinus;

    LockableDimensionSet xSet;
    LockableDimensionSet ySet;

    /// <summary>
    /// Grid position and member index of SelectedMember when the dimensions were created; the plus
    /// and minus count edits measure from this seed.
    /// </summary>
    int oldSeedX;
    int oldSeedY;
    int oldSeedIndex;

    /// <summary>
    /// True when the selection spans more than one grid position of the same pattern. Single count
    /// dimensions are then used, and ExecuteCommand adds a correction based on the X overall
    /// length.
    /// </summary>
    bool keepCenter;

    public PatternArrayDimensioningScheme(RootUIObject rootObject) : base(rootObject)
    {
    }

    /// <summary>
    /// Write-only. CreateDimensions recomputes the field from the selection, so a value set before
    /// it runs does not survive.
    /// </summary>
    public bool KeepCenter
    {
      set { keepCenter = value; }
    }

    protected override void Reset()
    {
      base.Reset();
      generator = null;
      // Only the generator and the ten dimension fields are cleared; the lockable sets, seeds and
      // keepCenter keep their values until CreateDimensions assigns them again.
      yOverallDimension = ySpacingDimension = yCountDimension = yCountDimensionPlus = yCountDimensionMinus = xOverallDimension = xSpacingDimension = xCountDimension = xCountDimensionPlus = xCountDimensionMinus = null;
    }

    protected override bool CreateDimensions(IPatternBase masterPattern, Matrix transform, Point3D origin, ISelectionToolProxy curToolProxy, int? index)
    {
      generator = PatternBaseHelper.GetGenerator<LinearPatternGenerator>(masterPattern);
      // Without a linear generator this scheme does not apply and the caller gets false, so no
      // dimensions are made.
      if (generator == null)
        return false;
      // When an index is given, -1 is rejected. The members from index to the end must also match
      // the generator's transform count one for one: 12 members, index 2 and 10 transforms passes.
      if (index != null)
      {
        if (index.Value == -1)
          return false;
        if (masterPattern.Members.Count - index.Value != generator.Transforms.Count)
          return false;
      }

      // keepCenter is set only if another selected member of the same pattern lies at a different
      // grid position than SelectedMember; members of other patterns are ignored.
      keepCenter = false;
      var members = SelectedMember.Pattern.Members;
      var indexOfSelected = members.IndexOf(SelectedMember);
      generator.GetIndices(indexOfSelected, out int countXIndex, out int countYIndex);
      foreach (IPatternMemberBase member in allSelectedMembers)
      {
        if (member.Pattern == SelectedMember.Pattern)
        {
          generator.GetIndices(members.IndexOf(member), out int x, out int y);
          if (x != countXIndex || y != countYIndex)
          {
            keepCenter = true;
            break;
          }
        }
      }

      oldSeedIndex = indexOfSelected;
      oldSeedX = countXIndex;
      oldSeedY = countYIndex;

      // The plane is built in pattern space and may be null; the ?. below passes null on to the
      // distance dimensions.
      IPlane patternPlane = GetPatternPlane(generator, origin);
      // Endpoints are computed in pattern space: point1 is one X step out and point2 is the last X
      // member. With a StepX of 10 and CountX 4, point1 lies 10 and point2 30 from origin, and a
      // seed at x 2 puts oldSeedPointX at 20. point3 and point4 do the same for Y.
      Point3D point1 = origin + generator.StepX;
      Point3D point2 = origin + (generator.CountX - 1) * generator.StepX;
      Point3D point3 = origin + generator.StepY;
      Point3D point4 = origin + (generator.CountY - 1) * generator.StepY;
      Point3D oldSeedPointX = origin + oldSeedX * generator.StepX;
      Point3D oldSeedPointY = origin + oldSeedY * generator.StepY;

      // Every point, the plane and the origin go through the same transform, so all dimensions
      // share one space.
      patternPlane = patternPlane?.CreateTransformedCopy(transform);
      point1 = transform * point1;
      point2 = transform * point2;
      point3 = transform * point3;
      point4 = transform * point4;
      oldSeedPointX = transform * oldSeedPointX;
      oldSeedPointY = transform * oldSeedPointY;
      origin = transform * origin;

      // labelOffset starts at 2, grows by one when the overall dimension on the same axis is
      // created, and is passed to the count dimension.
      int labelOffset = 2;
      // Skipped for informational schemes, and for masters that ShouldCreatePatternLengthDimension
      // rejects.
      if (!createInformational && ShouldCreatePatternLengthDimension(masterPattern))
        xSpacingDimension = CreateLinearDistanceDimension(patternPlane, origin, point1, true);

      // Create xOverallDimension
      if (generator.CountX > 2 && ShouldCreatePatternLengthDimension(masterPattern))
      {
        // Only made with three or more members, because with two, point2 equals point1 and the
        // overall would duplicate the spacing.
        xOverallDimension = CreateLinearDistanceDimension(patternPlane, origin, point2, false);
        ++labelOffset;
      }
      else
        xOverallDimension = null;

      // Both split count dimensions are cleared first, because at most one branch below assigns
      // them.
      xCountDimensionPlus = xCountDimensionMinus = null;
      // A single count from origin to the last member is used when keepCenter holds or the 1.22
      // legacy check fails. Otherwise the count is split at the seed, and both halves include the
      // seed. The plus dimension runs from the seed to the last member and counts CountX -
      // oldSeedX. The minus dimension runs from the seed to the origin and counts oldSeedX + 1.
      // For CountX 5 and seed 1 they show 4 and 2. A seed at an end drops the dimension that would
      // count only itself.
      if (keepCenter || !LegacyBehavior.IsCurrent(1.22))
        xCountDimension = CreateLinearCountDimension(patternPlane, origin, point2, generator.CountX, labelOffset, keepCenter);
      else
      {
        if (oldSeedX != generator.CountX - 1)
          xCountDimensionPlus = CreateLinearCountDimension(patternPlane, oldSeedPointX, point2, generator.CountX - oldSeedX, labelOffset, keepCenter);
        if (oldSeedX != 0)
          xCountDimensionMinus = CreateLinearCountDimension(patternPlane, oldSeedPointX, origin, oldSeedX + 1, labelOffset, keepCenter);
      }

      // Y dimensions exist only with more than one row; otherwise the Y fields stay as Reset left
      // them.
      if (generator.CountY > 1)
      {
        labelOffset = 2;
        if (ShouldCreatePatternLengthDimension(masterPattern))
          ySpacingDimension = CreateLinearDistanceDimension(patternPlane, origin, point3, true);

        // Create yOverallDimension
        if (generator.CountY > 2 && ShouldCreatePatternLengthDimension(masterPattern))
        {
          yOverallDimension = CreateLinearDistanceDimension(patternPlane, origin, point4, false);
          ++labelOffset;
        }
        else
          yOverallDimension = null;

        if (keepCenter || !LegacyBehavior.IsCurrent(1.22))
          yCountDimension = CreateLinearCountDimension(patternPlane, origin, point4, generator.CountY, labelOffset, keepCenter);
        else
        {
          yCountDimension = null;
          if (oldSeedY != generator.CountY - 1)
            yCountDimensionPlus = CreateLinearCountDimension(patternPlane, oldSeedPointY, point4, generator.CountY - oldSeedY, labelOffset, keepCenter);
          if (oldSeedY != 0)
            yCountDimensionMinus = CreateLinearCountDimension(patternPlane, oldSeedPointY, origin, oldSeedY + 1, labelOffset, keepCenter);
        }
      }

      // A lock order kept by the tool proxy takes precedence: its first three entries supply the
      // three types and their paired values.
      if (curToolProxy != null && curToolProxy.LockOrder.Count > 0)
        lockOrder = new LockOrder(curToolProxy.LockOrder[0].First, curToolProxy.LockOrder[1].First, curToolProxy.LockOrder[2].First,
          curToolProxy.LockOrder[0].Second, curToolProxy.LockOrder[1].Second, curToolProxy.LockOrder[2].Second);

      // Defaults always put Count first. Spacing is second when keepCenter holds, or when the 1.22
      // check holds but the 1.323 check does not; Overall is second in every other case.
      if (lockOrder == null)
      {
        if (keepCenter)
          lockOrder = new LockOrder(LockableDimensionType.Count, LockableDimensionType.Spacing, LockableDimensionType.Overall);
        else if (LegacyBehavior.IsCurrent(1.323))
          lockOrder = new LockOrder(LockableDimensionType.Count, LockableDimensionType.Overall, LockableDimensionType.Spacing);
        else if (LegacyBehavior.IsCurrent(1.22))
          lockOrder = new LockOrder(LockableDimensionType.Count, LockableDimensionType.Spacing, LockableDimensionType.Overall);
        else
          lockOrder = new LockOrder(LockableDimensionType.Count, LockableDimensionType.Overall, LockableDimensionType.Spacing);
      }

      {
        var lockableDimensions = new List<LockableDimension>();
        // Under the 1.122 legacy check, the three count dimensions lead the set, and any of them
        // may be null; overall and spacing follow. Otherwise the set holds spacing, overall and
        // the single count. The Y block below puts spacing before overall in its legacy branch.
        if (LegacyBehavior.IsCurrent(1.122))
        {
          lockableDimensions.Add(new LockableDimension(xCountDimension, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(xCountDimensionPlus, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(xCountDimensionMinus, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(xOverallDimension, LockableDimensionType.Overall));
          lockableDimensions.Add(new LockableDimension(xSpacingDimension, LockableDimensionType.Spacing));
        }
        else
        {
          lockableDimensions.Add(new LockableDimension(xSpacingDimension, LockableDimensionType.Spacing));
          lockableDimensions.Add(new LockableDimension(xOverallDimension, LockableDimensionType.Overall));
          lockableDimensions.Add(new LockableDimension(xCountDimension, LockableDimensionType.Count));
        }
        xSet = AddLockableDimensionSet(lockableDimensions);
      }
      {
        var lockableDimensions = new List<LockableDimension>();
        if (LegacyBehavior.IsCurrent(1.122))
        {
          lockableDimensions.Add(new LockableDimension(yCountDimension, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(yCountDimensionPlus, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(yCountDimensionMinus, LockableDimensionType.Count));
          lockableDimensions.Add(new LockableDimension(ySpacingDimension, LockableDimensionType.Spacing));
          lockableDimensions.Add(new LockableDimension(yOverallDimension, LockableDimensionType.Overall));
        }
        else
        {
          lockableDimensions.Add(new LockableDimension(ySpacingDimension, LockableDimensionType.Spacing));
          lockableDimensions.Add(new LockableDimension(yOverallDimension, LockableDimensionType.Overall));
          lockableDimensions.Add(new LockableDimension(yCountDimension, LockableDimensionType.Count));
        }
        ySet = AddLockableDimensionSet(lockableDimensions);
      }

      return true;
    }

    /// <summary>
    /// Returns a plane only for a true grid, with more than one member along both axes and
    /// perpendicular steps; a single row or skewed steps give null.
    /// </summary>
    static IPlane GetPatternPlane(LinearPatternGenerator generator, Point3D patternOrigin)
    {
      if (generator.CountX > 1 && generator.CountY > 1)
      {
        Direction sx = generator.StepX.Direction;
        if (sx.IsPerpendicularTo(generator.StepY.Direction))
          return new Plane(patternOrigin, generator.StepX.Direction, generator.StepY.Direction);
      }
      return null;
    }

    protected override void Dispose(bool disposing)
    {
      // The scheme holds nothing of its own to release, so disposal only defers to the base class.
      try
      {
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Handles an edit that carries both counts at once, as a two-element list whose first entry
    /// belongs to the sender's own axis; the order is therefore swapped for Y senders. Any other
    /// payload is ignored, and fractional counts are truncated by the int cast.
    /// </summary>
    protected override void SetObjectValue(object sender, UIDimension.DimensionChangedEventArgs<object> e)
    {
      var counts = e.NewValue as IList<double>;
      if (counts == null || counts.Count != 2)
        return;
      if (sender == xCountDimensionPlus || sender == xCountDimensionMinus || sender == xCountDimension)
        SetCountXY((int)counts[0], (int)counts[1]);
      else if (sender == yCountDimensionPlus || sender == yCountDimensionMinus || sender == yCountDimension)
        SetCountXY((int)counts[1], (int)counts[0]);
    }

    /// <summary>
    /// Routes a single-value edit by comparing the sender with each dimension field. Count values
    /// are truncated, so 3.9 becomes 3, and no tool proxy is passed.
    /// </summary>
    protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
    {
      if (sender as UIDimension == xOverallDimension)
        SetOverallX(e.NewValue, null);
      else if (sender as UIDimension == xSpacingDimension)
        SetSpacingX(e.NewValue, null);
      else if (sender as UIDimension == xCountDimension)
        SetCountX((int)e.NewValue, null);
      else if (sender as UIDimension == xCountDimensionPlus)
        SetCountXplus((int)e.NewValue, null);
      else if (sender as UIDimension == xCountDimensionMinus)
        SetCountXminus((int)e.NewValue, null);
      else if (sender as UIDimension == yOverallDimension)
        SetOverallY(e.NewValue, null);
      else if (sender as UIDimension == ySpacingDimension)
        SetSpacingY(e.NewValue, null);
      else if (sender as UIDimension == yCountDimension)
        SetCountY((int)e.NewValue);
      else if (sender as UIDimension == yCountDimensionPlus)
        SetCountYplus((int)e.NewValue, null);
      else if (sender as UIDimension == yCountDimensionMinus)
        SetCountYminus((int)e.NewValue, null);
    }

    /// <summary>
    /// unlocked names the quantity allowed to change. When it is Spacing, or the old step is near
    /// zero, the count stays and the spacing becomes overall / (count - 1): an overall of 100 with
    /// 5 members gives 25. Otherwise the old spacing picks the nearest count, at least 2, and the
    /// spacing is recomputed so the overall is exact: a step of 10 and an overall of 97 give
    /// round(10.7) = 11 members at 9.7.
    /// </summary>
    static void SetOverall(double newOverall, LockableDimensionType unlocked, Vector oldStep, int oldCount, out Vector newStep, out int newCount)
    {
      if (unlocked == LockableDimensionType.Spacing || oldStep.Magnitude < Accuracy.DoubleAccuracy)
      {
        var newSpacing = newOverall / (oldCount - 1);
        newStep = new Vector(Point3D.Origin, Point3D.Origin + newSpacing * oldStep.Direction);
        newCount = oldCount;
      }
      else
      {
        newCount = (int)Math.Round(newOverall / (oldStep.Magnitude) + 1);
        if (newCount < 2)
          newCount = 2;
        newStep = new Vector(Point3D.Origin, Point3D.Origin + newOverall / (newCount - 1) * oldStep.Direction);
      }
    }

    void SetOverallX(double newOverall, ISelectionToolProxy toolProxy)
    {
      SetOverall(newOverall, xSet.Unlocked(LockableDimensionType.Overall, toolProxy), generator.StepX, generator.CountX, out var step, out var count);
      var newGenerator = new LinearPatternGenerator(step, count, generator.StepY, generator.CountY);
      ExecuteCommand(newGenerator);
    }

    public void SetOverallY(double newOverall, ISelectionToolProxy toolProxy)
    {
      SetOverall(newOverall, ySet.Unlocked(LockableDimensionType.Overall, toolProxy), generator.StepY, generator.CountY, out var step, out var count);
      var newGenerator = new LinearPatternGenerator(generator.StepX, generator.CountX, step, count);
      ExecuteCommand(newGenerator);
    }

    /// <summary>
    /// The count stays and the step takes the new spacing when there are two members, when Overall
    /// is the unlocked quantity, or when the new spacing is near zero. Otherwise the old overall is
    /// kept and the count follows: a step of 10 with 5 members is an overall of 40, and a spacing
    /// of 12 gives round(4.33) = 4 members, re-spaced to 40 / 3 ≈ 13.33.
    /// </summary>
    static void SetSpacing(double newSpacing, LockableDimensionType unlocked, Vector oldStep, int oldCount, out Vector newStep, out int newCount)
    {
      if (oldCount == 2 || unlocked == LockableDimensionType.Overall || newSpacing < Accuracy.DoubleAccuracy)
      {
        newStep = new Vector(Point3D.Origin, Point3D.Origin + newSpacing * oldStep.Direction);
        newCount = oldCount;
      }
      else
      {
        var newOverall = oldStep.Magnitude * (oldCount - 1);
        newCount = (int)Math.Round(newOverall / newSpacing + 1);
        if (newCount < 2)
          newCount = 2;
        newStep = new Vector(Point3D.Origin, Point3D.Origin + newOverall / (newCount - 1) * oldStep.Direction);
      }
    }

    void SetSpacingX(double newSpacing, ISelectionToolProxy toolProxy)
    {
      SetSpacing(newSpacing, xSet.Unlocked(LockableDimensionType.Spacing, toolProxy), generator.StepX, generator.CountX, out var step, out var count);
      var newGenerator = new LinearPatternGenerator(step, count, generator.StepY, generator.CountY);
      ExecuteCommand(newGenerator);
    }

    public void SetSpacingY(double newSpacing, ISelectionToolProxy toolProxy)
    {
      SetSpacing(newSpacing, ySet.Unlocked(LockableDimensionType.Spacing, toolProxy), generator.StepY, generator.CountY, out var step, out var count);
      var newGenerator = new LinearPatternGenerator(generator.StepX, generator.CountX, step, count);
      ExecuteCommand(newGenerator);
    }

    /// <summary>
    /// The generic count edit from a tool proxy acts on the X axis.
    /// </summary>
    public override void SetCount(int newCount, ISelectionToolProxy toolProxy)
    {
      SetCountX(newCount, toolProxy);
    }

    void SetCountX(int newCount, ISelectionToolProxy toolProxy)
    {
      // A seed index of -1 makes ExecuteCommand skip seed tracking and apply the plain generator
      // change.
      SetCountX(newCount, -1, toolProxy, false);
    }
    public void SetCountY(int newCount)
    {
      SetCountY(newCount, -1, false);
    }

    /// <summary>
    /// The plus count includes the seed and runs to the end, so the total is the members before the
    /// seed plus the new count: seed 2 with a plus count of 4 gives 6, and the seed keeps index 2.
    /// </summary>
    static void CountPlus(int newCountPlus, int oldSeed, out int newTotalCount, out int newSeed)
    {
      newTotalCount = oldSeed + newCountPlus;
      newSeed = oldSeed;
    }

    /// <summary>
    /// The minus count includes the seed and runs to the start. Members after the seed are kept,
    /// and the seed moves to the last minus slot: 5 members with seed 2 and a new minus count of 5
    /// give 5 - 2 + 5 - 1 = 7, with the seed at 4.
    /// </summary>
    static void CountMinus(int newCountMinus, int oldSeed, int oldCount, out int newTotalCount, out int newSeed)
    {
      newTotalCount = oldCount - oldSeed + newCountMinus - 1;
      newSeed = newCountMinus - 1;
    }

    public void SetCountYplus(int newCount, ISelectionToolProxy toolProxy, bool doDrivingDimension = false)
    {
      if (newCount < 1)
        return;
      CountPlus(newCount, oldSeedY, out var countY, out var newSeedY);
      // The flat seed index is computed as x * countY + y using the new countY, not through the
      // stored generator, whose Y count is the old one.
      int newSeedIndex = oldSeedX * countY + newSeedY;
      SetCountY(countY, newSeedIndex, doDrivingDimension);
    }

    public void SetCountYminus(int newCount, ISelectionToolProxy toolProxy, bool doDrivingDimension = false)
    {
      if (newCount < 1)
        return;
      CountMinus(newCount, oldSeedY, generator.CountY, out var countY, out var newSeedY);
      int newSeedIndex = oldSeedX * countY + newSeedY;
      SetCountY(countY, newSeedIndex, doDrivingDimension);
    }

    public void SetCountXplus(int newCount, ISelectionToolProxy toolProxy, bool doDrivingDimension = false)
    {
      if (newCount < 1)
        return;
      CountPlus(newCount, oldSeedX, out var countX, out var newSeedX);
      // The X seed index comes from the stored generator, using the new seed x and the old seed y.
      int newSeedIndex = generator.GetIndex(newSeedX, oldSeedY);
      SetCountX(countX, newSeedIndex, toolProxy, doDrivingDimension);
    }

    public void SetCountXminus(int newCount, ISelectionToolProxy toolProxy, bool doDrivingDimension = false)
    {
      if (newCount < 1)
        return;
      CountMinus(newCount, oldSeedX, generator.CountX, out var countX, out var newSeedX);
      int newSeedIndex = generator.GetIndex(newSeedX, oldSeedY);
      SetCountX(countX, newSeedIndex, toolProxy, doDrivingDimension);
    }

    /// <summary>
    /// Returns null for a count below 1; otherwise returns the new step along the old direction.
    /// When Spacing is the unlocked quantity, or there are at most two members and the edit is not
    /// a driving dimension, the old overall is spread over the new count: a step of 10 with 3
    /// members is an overall of 20, so 5 members get a step of 5. Otherwise the step stays, and 5
    /// members stretch to 40. A new count of 1 keeps the old step.
    /// </summary>
    static Vector? SetCount(int newCount, int oldCount, Vector oldStep, LockableDimensionType unlocked, bool doDrivingDimension = false)
    {
      if (newCount < 1)
        return null;
      bool useOldSpacing = unlocked == LockableDimensionType.Spacing || (oldCount <= 2 && !doDrivingDimension);
      var oldOverall = oldStep.Magnitude * (oldCount - 1);
      double stepMagnitude = useOldSpacing
        ? (newCount == 1 ? oldStep.Magnitude : oldOverall / (newCount - 1))
        : oldStep.Magnitude;
      return new Vector(Point3D.Origin, Point3D.Origin + stepMagnitude * oldStep.Direction);
    }

    /// <summary>
    /// Edits both axes in one command and sends seed index -1, so no seed is followed.
    /// </summary>
    void SetCountXY(int newCountX, int newCountY)
    {
      var stepX = SetCount(newCountX, generator.CountX, generator.StepX, xSet.Unlocked(LockableDimensionType.Count, null));
      if (stepX == null)
        return;
      var stepY = generator.StepY;
      // A single-row pattern has a zero Y step, so a Y direction is taken from the model. It uses
      // the first member edge found whose neighbouring face is planar and not one of that member's
      // own live faces.
      if (stepY == Vector.Zero)
      {
        IPattern pattern = SelectedPattern as IPattern;
        if (pattern == null)
          return;
        INominalFace outerFace = null;
        Box edgeBounds = Box.Empty;
        foreach (IPatternMember member in pattern.Members)
        {
          Set<INominalFace> faces = new Set<INominalFace>();
          foreach (INominalFace f in member.Faces)
            if (f != null && !f.IsDeleted)
              faces.Add(f);
          foreach (INominalFace f in faces)
          {
            foreach (INominalEdge e in f.Edges)
            {
              foreach (INominalFace of in e.Faces)
              {
                if (faces.Contains(of))
                  continue;
                IPlane plane = of.ModelerFace.GetSurface<IPlane>();
                if (plane == null)
                  continue;
                edgeBounds = e.GetBoundingBox(Matrix.Identity);
                outerFace = of;
                break;
              }
              if (outerFace != null)
                break;
            }
            if (outerFace != null)
              break;
          }
          if (outerFace != null)
            break;
        }
        if (outerFace == null || edgeBounds.IsEmpty)
          return;
        IPlane outerPlane = outerFace.ModelerFace.GetSurface<IPlane>();
        Box outerBounds = outerFace.GetBoundingBox(Matrix.Identity);
        if (outerBounds.IsEmpty)
          return;
        // The new Y step lies in the neighbouring plane, perpendicular to StepX, with StepX's
        // length. It is flipped when it does not point from the edge towards the centre of that
        // face's bounds.
        Vector delta = outerBounds.Center - edgeBounds.Center;
        stepY = Vector.Cross(generator.StepX, outerPlane.DirZ);
        stepY = generator.StepX.Magnitude * stepY.Direction;
        if (Vector.Dot(stepY, delta) < Accuracy.DoubleAccuracy)
          stepY = -stepY;
      }
      if (stepY == Vector.Zero)
        return;
      var countY = generator.CountY;
      // Treating a single row as two makes the old Y overall one step instead of zero, so SetCount
      // derives a nonzero Y spacing.
      if (countY <= 1)  // there is no legacy behavior to deal with here
        countY = 2;
      var stepY2 = SetCount(newCountY, countY, stepY, ySet.Unlocked(LockableDimensionType.Count, null));
      if (stepY2 == null)
        return;

      LinearPatternGenerator newGenerator = new LinearPatternGenerator(stepX.Value, newCountX, stepY2.Value, newCountY);
      ExecuteCommand(newGenerator, -1); // just set the counts and do not set any seed
    }

    void SetCountX(int newCount, int newSeedIndex, ISelectionToolProxy toolProxy, bool doDrivingDimension = false)
    {
      // A null step means the count was below 1, so no command runs.
      var step = SetCount(newCount, generator.CountX, generator.StepX, xSet.Unlocked(LockableDimensionType.Count, toolProxy), doDrivingDimension);
      if (step == null)
        return;

      LinearPatternGenerator newGenerator = new LinearPatternGenerator(step.Value, newCount, generator.StepY, generator.CountY);
      ExecuteCommand(newGenerator, newSeedIndex);
    }

    void SetCountY(int newCount, int newSeedIndex, bool doDrivingDimension = false)
    {
      var step = SetCount(newCount, generator.CountY, generator.StepY, ySet.Unlocked(LockableDimensionType.Count, null), doDrivingDimension);
      if (step == null)
        return;

      LinearPatternGenerator newGenerator = new LinearPatternGenerator(generator.StepX, generator.CountX, step.Value, newCount);
      ExecuteCommand(newGenerator, newSeedIndex);
    }

    /// <summary>
    /// When the centre is kept or no seed is given, the plain overload runs. Otherwise both
    /// generators go to the base overload with the selected member's current index and the computed
    /// new seed index.
    /// </summary>
    void ExecuteCommand(LinearPatternGenerator newGenerator, int newSeedIndex)
    {
      if (keepCenter || newSeedIndex == -1)
      {
        ExecuteCommand(newGenerator);
        return;
      }
      var members = SelectedMember.Pattern.Members;
      int oldSeedIndex = members.IndexOf(SelectedMember);
      ExecuteCommand(generator, newGenerator, oldSeedIndex, newSeedIndex);
    }

    /// <summary>
    /// With keepCenter, the method builds two three-member patterns along the old X direction,
    /// whose steps are half the old and half the new X overall. It composes their transforms into
    /// one correction, passed with seed indices 0 and SelectDoNotMove. Only the X overall enters,
    /// so an edit that leaves it unchanged gives the identity. Without keepCenter, the change runs
    /// relative to SelectedMember.
    /// </summary>
    void ExecuteCommand(LinearPatternGenerator newGenerator)
    {
      if (keepCenter)
      {
        double oldXOverall = generator.StepX.Magnitude * (generator.CountX - 1);
        double newXOverall = newGenerator.StepX.Magnitude * (newGenerator.CountX - 1);
        var oldGenerator = new LinearPatternGenerator(0.5 * oldXOverall * generator.StepX.Direction, 3);
        var newGeneratorSymmetric = new LinearPatternGenerator(0.5 * newXOverall * generator.StepX.Direction, 3);
        var transform = newGeneratorSymmetric.Transforms[0] * newGeneratorSymmetric.Transforms[1].Inverse * oldGenerator.Transforms[1] * oldGenerator.Transforms[0].Inverse;
        var selection = PatternCommandSelection.SelectDoNotMove;
        ExecuteCommand(generator, newGenerator, 0, 0, transform, selection);
      }
      else
        ExecuteCommand(generator, newGenerator, SelectedMember);
    }

    /// <summary>
    /// Maps the focused dimension to the tool-proxy action that would drive it. X dimensions use
    /// the generic action names when no Y dimension of the same kind exists. A dimension not held
    /// here returns false with the action None.
    /// </summary>
    public override bool TryGetSelectionToolProxyAction(UIDimension focusedDimension, out SelectionToolProxyAction action)
    {
      action = SelectionToolProxyAction.None;
      if (focusedDimension == xCountDimension)
      {
        if (yCountDimension == null && yCountDimensionPlus == null && yCountDimensionMinus == null)
          action = SelectionToolProxyAction.SetPatternCount;
        else
          action = SelectionToolProxyAction.SetPatternXCount;
      }
      else if (focusedDimension == xCountDimensionPlus)
      {
        if (yCountDimension == null && yCountDimensionPlus == null && yCountDimensionMinus == null)
          action = SelectionToolProxyAction.SetPatternCountPlus;
        else
          action = SelectionToolProxyAction.SetPatternXCountPlus;
      }
      else if (focusedDimension == xCountDimensionMinus)
      {
        if (yCountDimension == null && yCountDimensionPlus == null && yCountDimensionMinus == null)
          action = SelectionToolProxyAction.SetPatternCountMinus;
        else
          action = SelectionToolProxyAction.SetPatternXCountMinus;
      }
      else if (focusedDimension == xOverallDimension)
      {
        if (yOverallDimension == null)
          action = SelectionToolProxyAction.SetPatternOverallDimension;
        else
          action = SelectionToolProxyAction.SetPatternXOverallDimension;
      }
      else if (focusedDimension == xSpacingDimension)
      {
        if (ySpacingDimension == null)
          action = SelectionToolProxyAction.SetPatternSpacingDimension;
        else
          action = SelectionToolProxyAction.SetPatternXSpacingDimension;
      }
      else if (focusedDimension == yCountDimension)
        action = SelectionToolProxyAction.SetPatternYCount;
      else if (focusedDimension == yCountDimensionPlus)
        action = SelectionToolProxyAction.SetPatternYCountPlus;
      else if (focusedDimension == yCountDimensionMinus)
        action = SelectionToolProxyAction.SetPatternYCountMinus;
      else if (focusedDimension == yOverallDimension)
        action = SelectionToolProxyAction.SetPatternYOverallDimension;
      else if (focusedDimension == ySpacingDimension)
        action = SelectionToolProxyAction.SetPatternYSpacingDimension;
      else
        return false;
      return true;
    }

    /// <summary>
    /// Inverse of TryGetSelectionToolProxyAction: generic and X actions resolve to the same X
    /// dimension, and unknown actions give null.
    /// </summary>
    protected override UIDimension GetDrivingDimension(SelectionToolProxyAction patternDrivingDimensionAction)
    {
      switch (patternDrivingDimensionAction)
      {
        case SelectionToolProxyAction.SetPatternCount:
        case SelectionToolProxyAction.SetPatternXCount:
          return xCountDimension;
        case SelectionToolProxyAction.SetPatternCountPlus:
        case SelectionToolProxyAction.SetPatternXCountPlus:
          return xCountDimensionPlus;
        case SelectionToolProxyAction.SetPatternCountMinus:
        case SelectionToolProxyAction.SetPatternXCountMinus:
          return xCountDimensionMinus;
        case SelectionToolProxyAction.SetPatternOverallDimension:
        case SelectionToolProxyAction.SetPatternXOverallDimension:
          return xOverallDimension;
        case SelectionToolProxyAction.SetPatternSpacingDimension:
        case SelectionToolProxyAction.SetPatternXSpacingDimension:
          return xSpacingDimension;
        case SelectionToolProxyAction.SetPatternYCount:
          return yCountDimension;
        case SelectionToolProxyAction.SetPatternYCountPlus:
          return yCountDimensionPlus;
        case SelectionToolProxyAction.SetPatternYCountMinus:
          return yCountDimensionMinus;
        case SelectionToolProxyAction.SetPatternYOverallDimension:
          return yOverallDimension;
        case SelectionToolProxyAction.SetPatternYSpacingDimension:
          return ySpacingDimension;
        default:
          return null;
      }
    }

    /// <summary>
    /// Generic overall and spacing edits act on the X axis.
    /// </summary>
    public override void SetOverallDimension(double newValue, ISelectionToolProxy toolProxy)
    {
      SetOverallX(newValue, toolProxy);
    }

    public override void SetSpacingDimension(double newValue, ISelectionToolProxy toolProxy)
    {
      SetSpacingX(newValue, toolProxy);
    }

    /// <summary>
    /// Each getter reports the current value of a split count dimension. It fails when that
    /// dimension was not created, for example with a single count or a seed at that end.
    /// </summary>
    public bool TryGetXCountPlus(out double xCountPlus)
    {
      if (xCountDimensionPlus == null)
        return TryGetHelper.Failed(out xCountPlus);
      xCountPlus = xCountDimensionPlus.Value;
      return true;
    }

    public bool TryGetXCountMinus(out double xCountMinus)
    {
      if (xCountDimensionMinus == null)
        return TryGetHelper.Failed(out xCountMinus);
      xCountMinus = xCountDimensionMinus.Value;
      return true;
    }

    public bool TryGetYCountPlus(out double yCountPlus)
    {
      if (yCountDimensionPlus == null)
        return TryGetHelper.Failed(out yCountPlus);
      yCountPlus = yCountDimensionPlus.Value;
      return true;
    }

    public bool TryGetYCountMinus(out double yCountMinus)
    {
      if (yCountDimensionMinus == null)
        return TryGetHelper.Failed(out yCountMinus);
      yCountMinus = yCountDimensionMinus.Value;
      return true;
    }

    /// <summary>
    /// Only spacing and overall dimensions consult this; count dimensions are made for
    /// Sketch.ISSEvaluationPattern masters as well.
    /// </summary>
    bool ShouldCreatePatternLengthDimension(IPatternBase masterPattern)
    {
      return !(masterPattern is Sketch.ISSEvaluationPattern);
    }
  }
}
