/*
 * Summarizes a table test: how many rows were tested, the share that passed and the evaluation
 * threshold, all set once through the constructor.
 */
#nullable enable

using System.Text.Json.Serialization;

namespace Belrenix.Api.Models
{
    public class ProofTableResult
    {
        public int RowsTested { get; init; }
        public decimal PassPercentage { get; init; }
        public decimal EvaluationThreshold { get; init; }

        public ProofTableResult(int rowsTested, decimal passPercentage, decimal evaluationThreshold)
        {
            this.RowsTested = rowsTested;
            this.PassPercentage = passPercentage;
            this.EvaluationThreshold = evaluationThreshold;
        }
    }
}
