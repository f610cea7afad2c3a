/*
 * Renders each Serilog event as one JSON object per line. The object holds @timestamp, an
 * upper-case short level name, message, the exception as stackTrace, and then every other event
 * property spread in after them.
 */
using Serilog.Expressions;
using Serilog.Templates;
using Serilog.Templates.Themes;

namespace Belrenix.Common.Logging
{
    public class HpLogFormatter : ExpressionTemplate
    {
        /// <summary>
        /// Level names outside the six listed fall back to INFO.
        /// </summary>
        private const string LogFormatString =
            "{ " +
            "{@timestamp: @t, " +
            "level: " +
            "if @l = 'Verbose' then 'VERBOSE' " +
            "else if @l = 'Debug' then 'DEBUG' " +
            "else if @l = 'Information' then 'INFO' " +
            "else if @l = 'Warning' then 'WARN' " +
            "else if @l = 'Error' then 'ERROR' " +
            "else if @l = 'Fatal' then 'FATAL' " +
            "else 'INFO', " +
            "message: @m, " +
            "stackTrace: @x, " +
            "..rest()} }\n";

        public HpLogFormatter() : base(LogFormatString)
        {
        }
    }
}
