/*
 * Replaces tokens such as {order.id} in text with values looked up in a PropertyBag by their
 * dotted path. Each token the regex finds is resolved through PropertyBag.TryGetValue, so lookup
 * is case-insensitive and can descend into nested bags and JSON strings. Dates and instants are
 * formatted as ISO strings. Tokens whose path cannot be resolved stay in the output unchanged.
 */
using System.Text.RegularExpressions;

namespace Belrenix.Common.Properties
{
    public partial class PropertyTransformer
    {
        // This regex pattern is used to find property substitution tokens in a string.
        // For example, if I specify that the resource text value is "{resp.bodyJson.text}",
        // I actually specify that the token replacement for the property with name "text"
        //  should be taken from the body json property.
        [GeneratedRegex(@"\{([\w.]+)\}")]
        private static partial Regex SubstitutionRegex();

        public static string TransformAllMatches(string propertyValue, PropertyBag propertyBag)
        {
            return RegexTransformAllMatches(SubstitutionRegex(), propertyValue, propertyBag);
        }

        private static string RegexTransformAllMatches(Regex contextRegex, string propertyValue,
            PropertyBag propertyBag)
        {
            // Matches are collected from the original text before any replacement, so substituted
            // values are never scanned for further tokens.
            var matches = contextRegex.Matches(propertyValue);

            if (matches.Count < 1)
            {
                return propertyValue;
            }

            foreach (Match match in matches.Reverse())
            {
                if (propertyBag.TryGetValue(match.Groups[1].Value, out var matchValue))
                {
                    // Each match is replaced at its own place, the last first, so the places of
                    // those before it still hold. With n = 3, "{n} and {n}" becomes "3 and 3".
                    propertyValue = propertyValue.Remove(match.Index, match.Length).Insert(match.Index, ContextValueToString(matchValue));
                }
            }

            return propertyValue;
        }

        /// <summary>
        /// Other values fall back to their own ToString, so a nested bag substitutes its "{key:
        /// value}" text, and a null value substitutes empty text.
        /// </summary>
        private static string ContextValueToString(object? contextValue)
        {
            return contextValue switch
            {
                DateTime dateTimeValue => dateTimeValue.ToString("o"),
                NodaTime.Instant instantValue => NodaTime.Text.InstantPattern.General.Format(instantValue),
                _ => contextValue?.ToString() ?? string.Empty
            };
        }
    }
}
