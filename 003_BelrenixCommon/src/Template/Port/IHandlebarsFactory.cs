/*
 * Contract for creating IHandlebars engine instances used in template rendering.
 */
using HandlebarsDotNet;

namespace Belrenix.Common.Template.Port
{
    public interface IHandlebarsFactory
    {
        IHandlebars CreateHandlebars();
    }
}
