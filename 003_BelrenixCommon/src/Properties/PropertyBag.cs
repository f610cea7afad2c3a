/*
 * Holds a case-insensitive tree of values addressed by dotted paths such as "a.b.c". Each level
 * may be a nested PropertyBag, a raw Dictionary, or a string holding a JSON object that is parsed
 * on read. The indexer is the core: GetParts lowercases a key and splits off its first segment,
 * and get, set, Replace and Remove all recurse on the remainder. TryGetValue and the typed
 * TryGetValueAs and TryGetValueAsList build on the getter, turning its KeyNotFoundException into
 * false.
 */
using System.Collections;
using System.Text.Json;
using System.Text.Json.Serialization;
using Belrenix.Common.Json;
using NodaTime.Text;
using Serilog;

namespace Belrenix.Common.Properties
{
    [JsonConverter(typeof(PropertyBagJsonConverter))]
    public class PropertyBag : IEnumerable<KeyValuePair<string, object?>>
    {
        /// <summary>
        /// This is the backing store. Its comparer is whatever the creating code supplied, because
        /// the dictionary constructor adopts the passed dictionary rather than copying it.
        /// </summary>
        private readonly Dictionary<string, object?> _dictionary;

        public PropertyBag(Dictionary<string, object?> sourceDictionary)
        {
            // sourceDictionary is wrapped by reference, so writes through this bag change the
            // caller's dictionary. The indexer relies on this to update nested dictionaries in
            // place.
            _dictionary = sourceDictionary;
        }

        public PropertyBag() : this(new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase))
        {
        }

        public PropertyBag(string jsonString) : this()
        {
            // A null result leaves the empty bag from this(). A JsonException is not caught here.
            var deserialized = BelrenixJsonSerializer.Deserialize<PropertyBag>(jsonString);
            if (deserialized != null)
            {
                _dictionary = deserialized._dictionary;
            }
        }

        // Shallow copy
        public PropertyBag(PropertyBag sourcePropertyBag) : this()
        {
            // Only the top level is copied, so nested bags and dictionaries stay shared with the
            // source. Source keys that differ only by case make this constructor throw, because
            // the new dictionary treats them as equal.
            _dictionary = new Dictionary<string, object?>(sourcePropertyBag.RawDictionary, StringComparer.OrdinalIgnoreCase);
        }

        public static PropertyBag FromOptionalObjectDictionary(Dictionary<string, object?> sourceDictionary)
        {
            // The new dictionary ignores case, like the one new PropertyBag() holds.
            var dictionary = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in sourceDictionary)
            {
                if (pair.Value != null)
                {
                    // Null values are dropped, so {a: 1, b: null} yields a bag holding only a.
                    dictionary[pair.Key] = pair.Value;
                }
            }

            return new PropertyBag(dictionary);
        }

        public static PropertyBag Union(PropertyBag source, PropertyBag overlay)
        {
            // Copies go through the indexer, so every key is lowercased and any dotted key is
            // expanded into nested bags. The overlay is applied second and replaces whole values
            // without merging them: source {x: 1, y: 2} with overlay {y: 3} gives {x: 1, y: 3}.
            // Nested values are shared, not copied.
            var bag = new PropertyBag();

            foreach (var sourcePair in source)
            {
                bag[sourcePair.Key] = sourcePair.Value;
            }

            foreach (var overlayPair in overlay)
            {
                bag[overlayPair.Key] = overlayPair.Value;
            }

            return bag;
        }

        /// <summary>
        ///     Checks if current instance is a subset of another PropertyBag, e.g. has all key-value pairs the other
        ///     instance has too.
        /// </summary>
        public bool IsSubsetOf(PropertyBag other)
        {
            // Each value is compared with Equals on the stored object, so types must match
            // exactly: a long 1 does not equal an int 1, and nested bags compare by reference. A
            // key absent from other gives false, and null matches only null.
            return this.All(pair => other.TryGetValue(pair.Key, out var value) && Equals(value, pair.Value));
        }

        public int Count => _dictionary.Count;

        public IEnumerator<KeyValuePair<string, object?>> GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        /// <summary>
        /// This exposes the live backing dictionary. Changes made through it bypass key lowercasing
        /// and path splitting.
        /// </summary>
        public Dictionary<string, object?> RawDictionary => _dictionary;

        public Dictionary<string, string> StringDictionary()
        {
            var stringDictionary = new Dictionary<string, string>();

            foreach (var pair in _dictionary)
            {
                // Null values are skipped. Nested bags become their ToString text, such as "{c:
                // 2}". The result dictionary is case-sensitive.
                var strValue = pair.Value?.ToString();
                if (strValue != null)
                {
                    stringDictionary[pair.Key] = strValue;
                }
            }

            return stringDictionary;
        }


        /// <summary>
        ///     Define accessor to allow assignment via indexing.
        /// </summary>
        public object? this[string key]
        {
            get
            {
                // Only the first segment is resolved here; any remainder is handed to the nested
                // bag's own indexer, so "a.b.c" resolves as this["a"]["b.c"].
                var parts = GetParts(key);

                // The copy gives case-insensitive lookup even when the backing dictionary is
                // case-sensitive, at the cost of copying every entry on each read.
                var dictionaryCopy = new Dictionary<string, object>(_dictionary, StringComparer.InvariantCultureIgnoreCase);
                if (!dictionaryCopy.TryGetValue(parts[0], out var value))
                {
                    // Throw an exception when the key is not found, same as existing implementation below
                    return _dictionary[parts[0]];
                }

                switch (value)
                {
                    // A stored Dictionary matches here whatever its nullability annotation.
                    // Wrapping it shares the dictionary, so writes through the returned bag reach
                    // the stored data.
                    case Dictionary<string, object> subDictionary:
                    {
                        var subPropertyBag = new PropertyBag(subDictionary);
                        return parts.Length == 1 ? subPropertyBag : subPropertyBag[parts[1]];
                    }
                    case PropertyBag subPropertyBag:
                        return parts.Length == 1 ? subPropertyBag : subPropertyBag[parts[1]];
                    case string stringValue:
                    {
                        // A string holding a JSON object is parsed into a fresh bag on every read.
                        // With one segment that bag is returned; otherwise the path continues into
                        // it, so a stored "{\"b\": 1}" under a makes this["a.b"] return b's value.
                        // Edits to the returned bag are not written back.
                        var parsedResult = TryParseStringAsNestedBag(stringValue);
                        if (parts.Length == 1)
                        {
                            return parsedResult;
                        }

                        if (parsedResult is PropertyBag resultBag)
                        {
                            return resultBag[parts[1]];
                        }

                        // A plain string has no children, so a longer path fails the same way a
                        // missing key does, and TryGetValue turns that into false.
                        throw new KeyNotFoundException();
                    }
                    default:
                        // Scalars end the path: this["n"] returns the value, but this["n.x"]
                        // throws KeyNotFoundException.
                        if (parts.Length == 1)
                        {
                            return value;
                        }

                        throw new KeyNotFoundException();
                }
            }
            set
            {
                // Like the getter, the lookup ignores case, so an existing entry is updated under
                // its own spelling; new entries are stored under the lowercased segment.
                var parts = GetParts(key);
                parts[0] = _dictionary.Keys.FirstOrDefault(actualKey =>
                    parts[0].Equals(actualKey, StringComparison.InvariantCultureIgnoreCase)) ?? parts[0];

                // Try to get the current value at the first part of the key
                if (!_dictionary.TryGetValue(parts[0], out var thisValue))
                {
                    // When the head is missing, a dotted key creates the whole chain of new bags,
                    // and a plain key is inserted directly.
                    if (parts.Length > 1)
                    {
                        SetNested(parts[0], parts[1], value!);
                    }
                    else
                    {
                        _dictionary[parts[0]] = value;
                    }

                    return;
                }

                if (parts.Length > 1)
                {
                    // Stored dictionaries and bags are updated in place through recursion, so
                    // siblings under the same head survive: setting "a.c" on {a: {b: 1}} yields
                    // {a: {b: 1, c: v}}.
                    if (thisValue is Dictionary<string, object?> thisDictionaryValue)
                    {
                        var thisPropertyBag = new PropertyBag(thisDictionaryValue);
                        thisPropertyBag[parts[1]] = value;
                    }
                    else if (thisValue is PropertyBag thisPropertyBag)
                    {
                        thisPropertyBag[parts[1]] = value;
                    }
                    else
                    {
                        // Any other existing value, including a JSON string, is replaced by a new
                        // bag holding only the rest of the path: {a: 5} with this["a.b"] = 1
                        // becomes {a: {b: 1}}.
                        SetNested(parts[0], parts[1], value!);
                    }
                }
                else
                {
                    _dictionary[parts[0]] = value;
                }
            }
        }

        public void Add(string key, object? value)
        {
            // The key is stored verbatim, without lowercasing or dotted-path splitting. Add throws
            // if the key already exists under the dictionary's comparer.
            _dictionary.Add(key, value);
        }

        public void Replace(string key, object? value)
        {
            var parts = GetParts(key);

            // We have nesting, let's dig deeper to replace existing key.
            if (parts.Length > 1)
            {
                // Nested replacement needs the head to already resolve to a bag through the
                // getter. A missing head throws KeyNotFoundException, and a scalar head throws
                // ArgumentException.
                ReplaceNested(parts[0], parts[1], value);
            }
            else
            {
                // Dictionary does not support case insensitive latest usage update.
                foreach (var actualKey in _dictionary.Keys.Where(actualKey =>
                             key.Equals(actualKey, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // The first key equal ignoring case is overwritten under its existing
                    // spelling. Only when none exists is a new entry added under the caller's
                    // spelling.
                    _dictionary[actualKey] = value;
                    return;
                }

                _dictionary[key] = value;
            }
        }

        public void Remove(string key)
        {
            var parts = GetParts(key);

            // We have nesting, let's dig deeper to remove key.
            if (parts.Length > 1)
            {
                // A missing head throws KeyNotFoundException through the getter, and a head that
                // is not a bag is left untouched.
                RemoveNested(parts[0], parts[1]);
            }
            else
            {
                // Dictionary does not support case insensitive removal.
                foreach (var actualKey in _dictionary.Keys.Where(actualKey =>
                             key.Equals(actualKey, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // The first case-insensitive match is removed. A key with no match leaves the
                    // bag unchanged.
                    _dictionary.Remove(actualKey);
                    return;
                }

                _dictionary.Remove(key);
            }
        }

        public bool TryGetValue(string key, out object? result)
        {
            try
            {
                // Only KeyNotFoundException becomes false; other exceptions from the getter
                // propagate.
                result = this[key];
                return true;
            }
            catch (KeyNotFoundException)
            {
                // On failure, result is set to a boxed 0 rather than null.
                result = 0;
                return false;
            }
        }

        /// <summary>
        ///     Get strongly typed property value for the given key and output it into result argument.
        ///     Value will be casted to the given type or
        ///     the method will attempt a conversion from
        ///     string using JSON deserialization if stored value is a serialized string.
        /// </summary>
        public bool TryGetValueAs<T>(string key, out T? result)
        {
            if (TryGetValue(key, out var o))
            {
                switch (o)
                {
                    // Cases run in order. An exact type match is returned as is with no numeric
                    // conversion, so a stored long does not satisfy T = int.
                    case T resultValue:
                        result = resultValue;
                        return true;
                    case JsonElement jsonElement when typeof(T) == typeof(string):
                        // It's a JsonElement so convert it into a string
                        // This is a special case to handle JSON string deserialization
                        result = (T?)(object)jsonElement.ToString();
                        return true;
                    // Strings reach this case only for non-string T, since the first case already
                    // accepts them for T = string. The content is read as JSON, so "42" gives 42
                    // for T = int, while text that is not valid JSON for T gives false. A JSON
                    // null falls through to the final false.
                    case string stringValue:
                        try
                        {
                            var deserialized =
                                JsonSerializer.Deserialize<T>(stringValue);

                            if (deserialized != null)
                            {
                                result = deserialized;
                                return true;
                            }
                        }
                        catch (JsonException)
                        {
                            result = default;
                            return false;
                        }

                        break;
                }
            }

            result = default;
            return false;
        }

        /// <summary>
        ///     Get a list of strongly typed property values for the given key and output it into result argument.
        ///     Cast will be performed on each list item unless it's a JSON-serialized list of type T. In that case,
        ///     items will be converted using JSON deserialization.
        /// </summary>
        /// <returns>True or false based on list items conversion.</returns>
        public bool TryGetValueAsList<T>(string key, out List<T> result)
        {
            if (TryGetValue(key, out var value))
            {
                switch (value)
                {
                    // The stored list itself is returned, not a copy, so changes to result change
                    // the bag.
                    case List<T> list:
                        result = list;
                        return true;
                    case List<Dictionary<string, object>> dictList
                        when typeof(T) == typeof(PropertyBag):
                    {
                        // Convert dictionaries to list of PropertyBags
                        // This is a special case to handle cases when the value is a list of dictionaries
                        // and T is of type PropertyBag.
                        if (dictList.ConvertAll(d => new PropertyBag(d)) is List<T> convertedList)
                        {
                            result = convertedList;
                            return true;
                        }

                        break;
                    }
                    case List<object> objectList:
                        try
                        {
                            // Possibly a List<string> that needs to be converted to the target type
                            result = objectList.ConvertAll(o => (T)o);
                            return true;
                        }
                        catch (InvalidCastException)
                        {
                            // An item of another type, such as the long a JSON number reads as
                            // when T is int, fails the conversion.
                            break;
                        }
                    case string stringValue:
                        try
                        {
                            // Check if string value is a JSON-serialized list.
                            // If this fails, it throws an exception, so we have to catch and handle it
                            var deserialized =
                                JsonSerializer.Deserialize<List<T>>(stringValue);

                            if (deserialized != null)
                            {
                                result = deserialized;
                                return true;
                            }
                        }
                        catch (JsonException)
                        {
                            result = new List<T>();
                            return false;
                        }

                        break;
                }
            }

            result = new List<T>();
            return false;
        }

        /// <summary>
        ///     Get stringified copies of the property values for the given keys and output them into the values variable.
        /// </summary>
        /// <returns>True or false based on list items conversion.</returns>
        public bool TryGetStringValues(List<string> keys, out Dictionary<string, string> values)
        {
            values = new();

            foreach (var key in keys)
            {
                // The loop stops at the first key that cannot be resolved and returns false, and
                // values gathered so far remain in the output. Output keys keep the caller's
                // spelling.
                if (!TryGetValue(key, out var objValue))
                {
                    return false;
                }

                var strValue = objValue?.ToString();
                if (strValue == null)
                {
                    return false;
                }

                values[key] = strValue;
            }

            return true;
        }

        public override string ToString()
        {
            // Nested bags render recursively, so {a: 1, b: {c: 2}} prints as "{a: 1, b: {c: 2}}".
            // Other values use their own ToString, and null prints as "null".
            return "{" + string.Join(", ",
                       _dictionary.Select(kvp =>
                           kvp.Key + ": " + (kvp.Value is PropertyBag propBag
                               ? propBag.ToString()
                               : kvp.Value?.ToString() ?? "null"))) + "}";
        }

        public void LogAsDebug(string prefix = "")
        {
            // This overload writes to Serilog's static global logger.
            LogAsDebug(Log.Logger, prefix);
        }

        public void LogAsDebug(ILogger logger, string prefix = "")
        {
            foreach (var pair in _dictionary)
            {
                // Paths are joined with dots, so an entry c under b is logged with key "b.c",
                // matching the indexer's path syntax.
                var key = String.IsNullOrEmpty(prefix) ? pair.Key : $"{prefix}.{pair.Key}";

                switch (pair.Value)
                {
                    case PropertyBag subPropertyBag:
                        logger.Debug("PropertyBag: {Key}", key);
                        subPropertyBag.LogAsDebug(logger, key);
                        break;
                    case Dictionary<string, object?> subDictionary:
                        logger.Debug("Dictionary: {Key}", key);
                        // Raw dictionaries are wrapped so they recurse the same way. JSON strings
                        // are logged as plain values, not expanded.
                        new PropertyBag(subDictionary).LogAsDebug(logger, key);
                        break;
                    default:
                        logger.Debug("Key: {Key}, Value: {Value} {ValueType}", key, pair.Value,
                            pair.Value?.GetType());
                        break;
                }
            }
        }

        private string[] GetParts(string key)
        {
            // Every indexer path is case-folded before use. Splitting with a limit of 2 separates
            // only the first segment, so "A.B.C" gives ["a", "b.c"].
            key = key.ToLowerInvariant();

            if (!key.Contains('.'))
            {
                return [key];
            }

            return key.Split(".", 2);
        }

        private void SetNested(string thisKey, string restKey, object value)
        {
            // The rest of the key is assigned through the new bag's indexer, which splits it
            // again. So SetNested("a", "b.c", v) stores {a: {b: {c: v}}}, replacing any existing
            // value at a.
            var thisPropertyBag = new PropertyBag()
            {
                [restKey] = value
            };

            _dictionary[thisKey] = thisPropertyBag;
        }

        private void RemoveNested(string thisKey, string restKey)
        {
            // The head resolves through the getter, so a missing head throws KeyNotFoundException.
            // A dictionary head is wrapped and edited in place, and a non-bag head is ignored.
            if (this[thisKey] is PropertyBag thisPropertyBag)
            {
                thisPropertyBag.Remove(restKey);
            }
        }

        private void ReplaceNested(string thisKey, string restKey, object? value)
        {
            // As with RemoveNested, the head resolves through the getter. Here a non-bag head is
            // rejected with ArgumentException instead of being ignored.
            if (this[thisKey] is PropertyBag thisPropertyBag)
            {
                thisPropertyBag.Replace(restKey, value);
            }
            else
            {
                throw new ArgumentException("cannot replace nested value below a non-bag type at key " + thisKey,
                    nameof(thisKey));
            }
        }

        private object TryParseStringAsNestedBag(string stringValue)
        {
            try
            {
                // Text that fails to parse as a JSON object raises JsonException, and text that
                // parses to JSON null gives null; both are returned unchanged, so ordinary strings
                // read back as strings.
                return BelrenixJsonSerializer.Deserialize<PropertyBag>(stringValue) ?? (object)stringValue;
            }
            catch (JsonException)
            {
                return stringValue;
            }
        }
    }
}
