/*
 * Creates a DateParser for a localizable object or a user context and hands each one the single
 * logger this factory received; each parser fixes its locale and zone when created, so it serves
 * one user's settings.
 */
using Microsoft.Extensions.Logging;

namespace Belrenix.Api.Models
{
    public sealed class DateParserFactory : IDateParserFactory
    {
        private readonly ILogger<DateParser> _logger;

        public DateParserFactory(ILogger<DateParser> logger)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        public DateParser FromLocalizableObject(ILocalizable localizableObject)
        {
            return new DateParser(localizableObject, _logger);
        }

        public DateParser FromContext(IUserContext context, IUserCollection users)
        {
            return new DateParser(context, users, _logger);
        }
    }
}
