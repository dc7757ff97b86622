using System.Collections.Generic;
using System.Linq;

// <summary>
//    Lookups in dictionaries.
// </summary>
internal static class e {

    // <summary>
    //   Returns the keys whose value is the supplied one.
    // </summary>
    public static IEnumerable<K> go<K, V>(Dictionary<K, V> dictionary, V value) {
        return dictionary.Where(pair => EqualityComparer<V>.Default.Equals(pair.Value, value)).Select(pair => pair.Key);
    }
}
