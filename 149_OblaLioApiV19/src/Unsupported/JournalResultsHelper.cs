using System;

namespace OblaLio.Api.V19.Unsupported
{
    /// <summary>
    /// Maps the journal manager's last error to the API's JournalResults (as V23's helper).
    /// </summary>
    internal static class JournalResultsHelper
    {
        internal static JournalResults ToExternal(this OblaLio.Journal.JournalErrorInfo errorInfo)
        {
            // Null is treated as a successful replay with no step (-1) and empty strings.
            if (errorInfo == null)
            {
                return new JournalResults()
                {
                    Description = string.Empty,
                    Step = -1,
                    ResultType = JournalResultType.Success,
                    File = string.Empty
                };
            }
            JournalResultType externalEnum;
            switch (errorInfo.Outcome)
            {
                case OblaLio.Journal.ReplayOutcome.Success:
                    externalEnum = JournalResultType.Success;
                    break;
                case OblaLio.Journal.ReplayOutcome.Failure:
                    externalEnum = JournalResultType.Failure;
                    break;
                case OblaLio.Journal.ReplayOutcome.FileNotFound:
                    externalEnum = JournalResultType.FileNotFound;
                    break;
                case OblaLio.Journal.ReplayOutcome.ParseError:
                    externalEnum = JournalResultType.ParseError;
                    break;
                case OblaLio.Journal.ReplayOutcome.ValidationError:
                    externalEnum = JournalResultType.ValidationError;
                    break;
                case OblaLio.Journal.ReplayOutcome.ExceptionError:
                    externalEnum = JournalResultType.ExceptionError;
                    break;
                case OblaLio.Journal.ReplayOutcome.BreakPointHit:
                    externalEnum = JournalResultType.BreakPointHit;
                    break;
                case OblaLio.Journal.ReplayOutcome.ConfigStartFailure:
                    externalEnum = JournalResultType.ConfigStartFailure;
                    break;
                // Any outcome not listed here throws instead of being mapped to a default.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return new JournalResults()
            {
                Description = errorInfo.Description,
                Step = errorInfo.Step,
                ResultType = externalEnum,
                File = errorInfo.File,
            };
        }
    }
}
