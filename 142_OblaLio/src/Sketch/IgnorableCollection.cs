/*
 * Stores sketch elements grouped by the curve they belong to, and hides every group whose curve is
 * in an ignore set while UseIgnoreList is true. Add finds the owning curve (the element itself
 * when it is a curve, or a curve point's parent), creates that group on first use and raises a
 * running total. Count, Contains, CopyTo and enumeration then filter the groups against the ignore
 * set each time they are read. Because filtering happens at read time, the same stored groups can
 * be seen with or without the ignore set by switching UseIgnoreList.
 */
using OblaLio.Collections;
using OblaLio.Properties;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    internal class IgnorableCollection<TElement> : ICollection<TElement>, IEnumerable<TElement>, IEnumerable where TElement : class, IEvaluation
        {
          /// <summary>
          /// Curves whose groups are hidden while UseIgnoreList is true; the caller supplies this
          /// set and the class only reads it.
          /// </summary>
          private readonly Set<ISketchCurve> ignoreList;
          private readonly Dictionary<ISketchCurve, List<TElement>> data = new Dictionary<ISketchCurve, List<TElement>>();
          /// <summary>
          /// Total of every element added, ignored or not; Count starts from this number and
          /// subtracts the hidden groups.
          /// </summary>
          private int ourCount = 0;
          /// <summary>
          /// Setting this false stops the ignore set from filtering any read.
          /// </summary>
          public bool UseIgnoreList = true;

          public IgnorableCollection(Set<ISketchCurve> ignoreList)
          {
            this.ignoreList = ignoreList;
          }

          public int Count
          {
            get
            {
              int count = this.ourCount;
              foreach (ISketchCurve key in this.data.Keys)
              {
                // Groups of ignored curves are subtracted, deleted or not. Example: 5 stored, 2 on an ignored
                // curve, Count gives 3.
                if (this.UseIgnoreList && this.ignoreList.Contains(key))
                  count -= this.data[key].Count;
              }
              return count;
            }
          }

          public bool IsReadOnly
          {
            get
            {
              return false;
            }
          }

          public void Add(TElement item)
          {
            // A null key means the item is neither a curve nor a curve point, so it has no group
            // to go in.
            ISketchCurve key = IgnorableCollection<TElement>.CurveGetter((IEvaluation)item);
            if (key == null)
              throw new ArgumentException(Resources.FailedToGetObjectsSketchCurvesException);
            if (!this.data.ContainsKey(key))
              this.data[key] = new List<TElement>();
            this.data[key].Add(item);
            ++this.ourCount;
          }

          public void AddRange(IEnumerable<TElement> items)
          {
            foreach (TElement obj in items)
              this.Add(obj);
          }

          /// <summary>
          /// A curve groups under itself, a curve point under its Parent, and any other element
          /// yields null.
          /// </summary>
          private static ISketchCurve CurveGetter(IEvaluation item)
          {
            if (item is ISketchCurve)
              return (ISketchCurve)item;
            if (item is ICurvePoint)
              return ((ICurvePoint)item).Parent;
            return (ISketchCurve)null;
          }

          public void Clear()
          {
            this.data.Clear();
            this.ourCount = 0;
          }

          /// <summary>
          /// Only visible groups are searched, so an item stored under an ignored curve reports
          /// false while UseIgnoreList is true.
          /// </summary>
          public bool Contains(TElement item)
          {
            foreach (ISketchCurve key in this.data.Keys)
            {
              if (!this.UseIgnoreList || !this.ignoreList.Contains(key))
              {
                if (this.data[key].Contains(item))
                  return true;
              }
            }
            return false;
          }

          /// <summary>
          /// Visible groups are written one after another from arrayIndex, and groups whose curve
          /// IsDeleted are skipped as well as ignored ones; for example, visible groups of 2 and 3
          /// copied at index 0 fill slots 0-1, then 2-4.
          /// </summary>
          public void CopyTo(TElement[] array, int arrayIndex)
          {
            foreach (ISketchCurve key in this.data.Keys)
            {
              if (!key.IsDeleted && (!this.UseIgnoreList || !this.ignoreList.Contains(key)))
              {
                this.data[key].CopyTo(array, arrayIndex);
                arrayIndex += this.data[key].Count;
              }
            }
          }

          /// <summary>
          /// The removal is tried on every group, not only the item's own curve, and the method
          /// returns true if any group held the item.
          /// </summary>
          public bool Remove(TElement item)
          {
            bool removed = false;
            foreach (ISketchCurve key in this.data.Keys)
              removed = this.data[key].Remove(item) || removed;
            if (removed)
              --this.ourCount;
            return removed;
          }

          IEnumerator IEnumerable.GetEnumerator()
          {
            return (IEnumerator)this.GetEnumerator();
          }

          /// <summary>
          /// Elements are yielded group by group in dictionary order, and elements marked deleted
          /// are skipped; on reaching a live element of an ignored group, the break drops the rest
          /// of that group and moves on to the next curve.
          /// </summary>
          public IEnumerator<TElement> GetEnumerator()
          {
            foreach (ISketchCurve curve in this.data.Keys)
            {
              foreach (TElement element in this.data[curve])
              {
                if (!element.IsDeleted)
                {
                  if (this.UseIgnoreList && this.ignoreList.Contains(curve))
                    break;
                  else
                    yield return element;
                }
              }
            }
          }
        }
}
