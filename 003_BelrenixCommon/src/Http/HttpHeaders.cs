/*
 * HTTP header names; traceparent and baggage are the W3C trace-context and baggage header names.
 */
namespace Belrenix.Common.Http
{
    public static class HttpHeaders
    {
        public const string UserId = "hp-userid";
        public const string OpsApiUserId = "hp-opsapi-userid";

        public const string Traceparent = "traceparent";

        public const string Baggage = "baggage";
    }
}
