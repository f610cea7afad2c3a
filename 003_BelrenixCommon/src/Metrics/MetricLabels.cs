/*
 * Label names for metrics, written in snake_case, unlike the camelCase log keys.
 */
namespace Belrenix.Common.Metrics
{
    public static class MetricLabels
    {
        /// <summary>
        /// Metric label name for the integration type.
        /// </summary>
        public const string IntegrationType = "integration_type";
    }
}
