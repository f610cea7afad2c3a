/*
 * Stand-in for the package Handlebars.Net.Extension.Json, which is not served here.
 */
namespace HandlebarsDotNet.Extension.Json;

public static class JsonExtensions
{
    public static HandlebarsConfiguration UseJson(this HandlebarsConfiguration configuration)
    {
        return configuration;
    }
}
