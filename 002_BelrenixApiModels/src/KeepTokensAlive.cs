/*
 * Schedule settings that default to monthly, on day 1, with an interval of 1.
 */
namespace Belrenix.Api.Models
{
    public class KeepTokensAlive
    {
        public KeepTokensAliveFrequency Frequency { get; init; } = KeepTokensAliveFrequency.Monthly;
        public int DayOfMonth { get; init; } = 1;
        public int Interval { get; init; } = 1;
    }
}
