/*
 * Collects UI items for the bodies that several command results created, with one AddUI overload
 * per result type and the same logic in each. A failed result, or one whose CreatedBodies is null,
 * yields an empty list rather than null, so callers can always enumerate the return value. For a
 * successful result, each created body is passed through RemoveWrapper and the returned object is
 * cast to dynamic, so the AddUI overload that handles it is chosen at run time from that object's
 * actual type. Items from every body are appended in the order CreatedBodies lists them.
 */
namespace OblaLio.Api.V23.Scripting.Internal
{
  using System.Collections.Generic;
  using OblaLio.Api.V23;
  using OblaLio.Api.V23.Scripting;
  using OblaLio.Api.V23.Scripting.Commands;
  using OblaLio.Api.V23.Scripting.Commands.CommandResults;
  using CommandResults = OblaLio.Api.V23.Scripting.Commands.CommandResults;

    public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData
    {
        /// <summary>
        /// Each call builds and returns its own new list, so the caller owns it and may change it
        /// freely.
        /// </summary>
        IEnumerable<object> AddUI(CommandResults.LoftResult result)
        {
            var items = new List<object>();

            // Success is tested first so CreatedBodies is never read from a failed result; a
            // successful result with an empty CreatedBodies runs the loop zero times and returns
            // the empty list.
            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                // The dynamic cast defers overload resolution to run time, picking the AddUI
                // overload that matches the unwrapped object's runtime type; if no accessible
                // overload accepts that type, the runtime binder throws RuntimeBinderException.
                // For example, two bodies yielding 3 and 2 items give one 5-item list.
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.EnclosureResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.SharePrepResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.IcepakSimplifyResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.IcepakOpeningResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.IcepakFanResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.IcepakEnclosureResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.IcepakGrilleResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }

        IEnumerable<object> AddUI(CommandResults.WorkpieceResult result)
        {
            var items = new List<object>();

            if (!result.Success || result.CreatedBodies == null)
            {
                return items;
            }

            foreach (var db in result.CreatedBodies)
            {
                // The per-body dispatch matches the other overloads, so an unwrapped body whose
                // type is one of these result types recurses into that overload.
                items.AddRange(AddUI((dynamic)RemoveWrapper(db)));
            }

            return items;
        }
    }
}
