/*
 * ListSink is an in-memory Serilog sink that keeps events for inspection. The tests use it to
 * check the JSON line formatter, and the destructuring policy for objects marked to log as a
 * string or as a structure.
 */
using Belrenix.Common.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Xunit;

namespace Belrenix.Tests.Common;

public class ListSink : ILogEventSink
{
    public List<LogEvent> Events { get; } = [];

    public void Emit(LogEvent logEvent)
    {
        // A lock guards the list, since a logger may emit from several threads.
        lock (Events) Events.Add(logEvent);
    }

    public List<string> Rendered()
    {
        lock (Events) return Events.Select(logEvent => logEvent.RenderMessage()).ToList();
    }
}

public class LoggingTests
{
    private class Secret : ILogAsString
    {
        public string Hidden => "h";
        public override string ToString() => "masked";
    }

    private class Shaped : ILogAsStructure, ILogAsString
    {
        public object LogRepresentation => new { Id = 7 };
    }

    [Fact]
    public void HpLogFormatterWritesOneJsonLinePerEvent()
    {
        var sink = new ListSink();
        new LoggerConfiguration().MinimumLevel.Verbose().WriteTo.Sink(sink).CreateLogger()
            .ForContext("orgId", "o1").Warning(new InvalidOperationException("boom"), "hello {Name}", "Ann");
        var output = new StringWriter();

        new HpLogFormatter().Format(sink.Events.Single(), output);

        // The fields come in this order: timestamp, level WARN, rendered message, the exception as
        // stackTrace, then each property. The output is one line with a single trailing newline.
        Assert.Matches("^\\{\"@timestamp\":\"[^\"]+\",\"level\":\"WARN\",\"message\":\"hello Ann\",\"stackTrace\":\"System.InvalidOperationException: boom\",\"Name\":\"Ann\",\"orgId\":\"o1\"\\}\n$", output.ToString());
    }

    [Fact]
    public void DestructuringPolicyLogsByStructureFirstThenByString()
    {
        var sink = new ListSink();
        var logger = new LoggerConfiguration().Destructure.With<InterfaceBasedDestructuringPolicy>().WriteTo.Sink(sink).CreateLogger();

        // Shaped implements both interfaces, and its LogRepresentation takes precedence. Secret
        // logs its ToString text in quotes, and the anonymous object keeps the default
        // destructuring.
        logger.Information("{@Secret} {@Shaped} {@Plain}", new Secret(), new Shaped(), new { X = 1 });

        Assert.Equal("\"masked\" { Id: 7 } { X: 1 }", sink.Events.Single().RenderMessage());
    }
}
