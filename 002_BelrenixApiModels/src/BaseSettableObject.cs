/*
 * Sets public instance properties by name through reflection, so patch objects can be filled from
 * pairs of names and values.
 */
using System.Reflection;

namespace Belrenix.Api.Models;

public class BaseSettableObject
{
    public virtual void SetPropertyByName(string propertyName, object value)
    {
        var type = GetType();

        var property = type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

        // Unknown or read-only names are ignored silently, and a value of the wrong type makes
        // SetValue throw.
        if (property != null && property.CanWrite)
        {
            // If we get to this point, the property exists, is public and can be written
            property.SetValue(this, value);
        }
    }
}
