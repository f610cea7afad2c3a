namespace Belrenix.Common;
public static class DictionaryExtensions
{
    /// <summary>
    /// Returns true if a value was added, false if the value already existed
    /// If the key does not exist, add a new set with the single value
    /// </summary>
    public static bool UpsertSet<TKey, TSet, TItem>(this IDictionary<TKey, TSet> dictionary
        , TKey key
        , TItem item
    ) where TSet : ISet<TItem>, new()
    {
        if (dictionary.TryGetValue(key, out var value))
        {
            return value.Add(item);
        }

        dictionary[key] = new TSet() { item };
        return true;
    }
}
