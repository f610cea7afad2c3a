/*
 * Streams a custom app's log events to the console until the user presses Escape. Each request
 * asks for events from the moment the command started, so older events never appear. A poll keeps
 * requesting pages while the service returns non-empty pages that carry a continuation token, then
 * sleeps two seconds before the next poll. The newest non-null token is kept across polls, so each
 * poll resumes where the last one ended.
 */
using System.CommandLine;
using System.CommandLine.Invocation;
using Belrenix.CLI.Models;
using NodaTime;

namespace Belrenix.CLI;

public class CustomAppLogsCommand : CommandsBase
{
    const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    const int LogPollingSleepDurationMs = 2000;

    public static Command BuildCommand()
    {
        Command command = new("logs", "View the logs of a custom app.");

        command.Add(CustomAppOptions.IdOption);

        command.SetHandler(async (InvocationContext context) =>
        {
            await AuthorizedActionHandler(context, async context =>
            {
                string customAppId = context.ParseResult.GetValueForOption(CustomAppOptions.IdOption)!;

                context.ExitCode = await ViewCustomAppLogs(customAppId);
            });
        });

        return command;
    }

    private static async Task<int> ViewCustomAppLogs(string customAppId)
    {
        string? lastContinuationToken = null;

        DateTimeZone systemZone = DateTimeZoneProviders.Tzdb.GetSystemDefault();

        Instant startDateTime = SystemClock.Instance.GetCurrentInstant();
        var isConnected = false;

        do
        {
            string? continuationToken = lastContinuationToken;
            LogEvent[]? logEvents;
            do
            {
                // Get the logs for this custom app.

                BelrenixApiClient apiClient = await BelrenixApiClient.CreateInstance();

                string queryString = $"?startDateTime={startDateTime}";
                if (continuationToken != null)
                {
                    queryString += $"&continuationToken={Uri.EscapeDataString(continuationToken)}";
                }

                var response = await apiClient.GetAsync($"v1/customapps/{customAppId}/events{queryString}");
                response.EnsureSuccessStatusCode();

                var pageResponse = JsonSerializer.Deserialize<DataPage<LogEvent>>(await response.Content.ReadAsStringAsync())!;

                if (!isConnected)
                {
                    isConnected = true;
                    Console.WriteLine("Connected.  Listening for log events.");
                }

                logEvents = pageResponse.Data;
                foreach (LogEvent logEvent in logEvents)
                {
                    // Timestamps are shown in the machine's default time zone with millisecond
                    // precision, followed by the level in capitals.
                    var time = logEvent.Timestamp.InZone(systemZone);
                    Console.WriteLine($"[{time.ToString(DateFormat, null)}] {logEvent.Level.ToString().ToUpper()} {logEvent.Message}");
                }

                // The inner loop continues only while no key is waiting, the page held events and
                // a token came back; an empty page or a missing token ends the burst of requests.
                continuationToken = pageResponse.ContinuationToken;
                if (continuationToken != null)
                {
                    // A page without a token leaves the previous token in place, so the next poll
                    // repeats from the last known position rather than relying on the start time
                    // alone.
                    lastContinuationToken = continuationToken;
                }
            } while (!Console.KeyAvailable && logEvents != null && logEvents.Length > 0 && continuationToken != null);

            // If we're not getting log events from a previous token, then sleep a bit so as to avoid
            // spamming the server.

            if (!Console.KeyAvailable)
            {
                Thread.Sleep(LogPollingSleepDurationMs);
            }

            if (Console.KeyAvailable)
            {
                // Intercepting the key keeps it from echoing. Any key other than Escape is
                // consumed and ignored, and polling resumes at once without the sleep.
                ConsoleKeyInfo key = Console.ReadKey(true);

                // The Escape key indicates the user wants to exit.

                if (key.Key == ConsoleKey.Escape)
                {
                    break;
                }
            }
        } while (true);

        return (int)ExitCode.Success;
    }
}
