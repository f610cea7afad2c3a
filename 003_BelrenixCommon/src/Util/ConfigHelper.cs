/*
 * Reads a required environment variable and throws an ArgumentException naming it when the
 * variable is unset or empty, so callers never receive null.
 */
namespace Belrenix.Common.Util;

public static class ConfigHelper
{
    public static string GetEnvironmentVariable(string variableName)
    {
        var environmentVariable = Environment.GetEnvironmentVariable(variableName);
        if (string.IsNullOrEmpty(environmentVariable))
        {
            throw new ArgumentException($"Environment variable {variableName} is not set.", variableName);
        }

        return environmentVariable;

    }
}
