/*
 * Records the outcome of testing one table row: its index, the result for each filter argument and
 * the overall row outcome.
 */
#nullable enable

using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class ProofRowResult
    {
        public int RowIndex { get; set; }

        public List<FilterArgumentResult> FilterArgumentResults { get; init; } = new List<FilterArgumentResult>();

        public TestResult RowOutcome { get; set; }

        /// <summary>
        /// Calls the two-argument constructor first and then sets RowIndex; the other constructors
        /// leave RowIndex at 0.
        /// </summary>
        public ProofRowResult(int rowIndex, List<FilterArgumentResult> filterArgumentResults, TestResult rowOutcome) :
            this(filterArgumentResults, rowOutcome)
        {
            this.RowIndex = rowIndex;
        }

        public ProofRowResult(List<FilterArgumentResult> filterArgumentResults, TestResult rowOutcome)
        {
            this.FilterArgumentResults = filterArgumentResults;
            this.RowOutcome = rowOutcome;
        }

        public ProofRowResult(List<FilterArgumentResultInternal> filterArgumentResults, TestResult rowOutcome)
        {
            // ConvertAll builds a new list by applying the explicit conversion to each internal
            // result, whereas the constructor above stores the given list itself.
            this.FilterArgumentResults = filterArgumentResults.ConvertAll(internalResult => (FilterArgumentResult)internalResult);
            this.RowOutcome = rowOutcome;
        }
    }
}
