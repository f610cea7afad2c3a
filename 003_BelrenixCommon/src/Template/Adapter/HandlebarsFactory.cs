/*
 * Builds a Handlebars environment with JSON support and four custom helpers, and hands it out
 * through IHandlebarsFactory. Each call to CreateHandlebars makes a fresh, isolated instance, so
 * helpers registered here do not leak into the global Handlebars state. Three block helpers
 * (equals, notEquals, or) choose between the block body and its else branch. formatDate writes a
 * date string inline.
 */
using System;
using Belrenix.Common.Template.Port;
using HandlebarsDotNet;
using HandlebarsDotNet.Extension.Json;

namespace Belrenix.Common.Template.Adapter
{
    public class HandlebarsFactory : IHandlebarsFactory
    {
        public IHandlebars CreateHandlebars()
        {
            var handlebars = Handlebars.Create();
            // UseJson lets templates bind into System.Text.Json values, so JSON data can be passed
            // straight in as the template context.
            handlebars.Configuration.UseJson();
            // Helpers must be registered on this same instance before it is returned, because
            // templates compiled from it resolve helpers by name.
            RegisterHandlebarsHelpers(handlebars);

            return handlebars;
        }

        static void RegisterHandlebarsHelpers(IHandlebars handlebars)
        {
            handlebars.RegisterHelper(
                "equals",
                (output, options, context, arguments) =>
                {
                    if (arguments.Length != 2)
                    {
                        throw new HandlebarsException("{{#equals}} helper must have exactly two arguments");
                    }
                    // Both arguments are read as strings and compared ordinally. A match renders
                    // the block body through Template; otherwise the else branch renders through
                    // Inverse.
                    var left = arguments.At<string>(0);
                    var right = arguments.At<string>(1);

                    if (left == right)
                    {
                        options.Template(output, context);
                    }
                    else
                    {
                        options.Inverse(output, context);
                    }
                });

            handlebars.RegisterHelper(
                "notEquals",
                (output, options, context, arguments) =>
                {
                    if (arguments.Length != 2)
                    {
                        throw new HandlebarsException("{{#notEquals}} helper must have exactly two arguments");
                    }
                    var left = arguments.At<string>(0);
                    var right = arguments.At<string>(1);

                    // This mirrors equals with the branches swapped: differing strings render the
                    // body, and equal ones render the else branch.
                    if (left != right)
                    {
                        options.Template(output, context);
                    }
                    else
                    {
                        options.Inverse(output, context);
                    }
                });

            handlebars.RegisterHelper(
                "or",
                (output, options, context, arguments) =>
                {
                    if (arguments.Length != 2)
                    {
                        throw new HandlebarsException("{{#or}} helper must have exactly two arguments");
                    }
                    // An argument counts as true only when it is bound and its integer value is
                    // above zero. For example, with a missing first value and a second value of 3,
                    // left is false, right is true and the block renders. Zero or less on both
                    // sides renders the else branch.
                    var left = arguments.Length >= 1 && arguments[0] is not UndefinedBindingResult && arguments.At<int>(0) > 0;
                    var right = arguments.Length >= 2 && arguments[1] is not UndefinedBindingResult && arguments.At<int>(1) > 0;

                    if (left || right)
                    {
                        options.Template(output, context);
                    }
                    else
                    {
                        options.Inverse(output, context);
                    }
                });

            handlebars.RegisterHelper(
                "formatDate",
                (writer, context, parameters) =>
                {
                    if (parameters.Length != 1)
                    {
                        throw new HandlebarsException("{{formatDate}} helper must have exactly one argument");
                    }

                    // The single argument is read as Unix seconds. The resulting offset is zero,
                    // so DateTime holds UTC clock time, printed as weekday, month name, two-digit
                    // day and year in the current culture.
                    var isoDate = DateTimeOffset.FromUnixTimeSeconds(parameters.At<long>(0));
                    // WriteSafeString emits the text without HTML encoding.
                    writer.WriteSafeString(isoDate.DateTime.ToString("dddd, MMMM dd yyyy"));
                });
        }
    }
}
