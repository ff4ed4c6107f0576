// Stands in for the Java class library of the conversion runtime (IKVM), backed by .NET:
// the raw (non-generic) java.util collections the converted code calls.
using G = System.Collections.Generic;

namespace java.util
{
    public interface Iterator
    {
        bool hasNext();
        object next();
    }

    public interface Collection
    {
        Iterator iterator();
        int size();
        bool isEmpty();
        bool add(object o);
        bool addAll(Collection c);
        bool contains(object o);
    }

    public interface List : Collection
    {
        object get(int index);
    }

    public interface Set : Collection { }

    public interface SortedSet : Set { }

    public interface Map
    {
        object put(object key, object value);
        object get(object key);
        bool containsKey(object key);
        Collection values();
        Set entrySet();

        public interface Entry
        {
            object getKey();
            object getValue();
        }
    }

    /// <summary>Shared body of the collections, over a .NET collection of objects.</summary>
    public abstract class AbstractCollection : java.lang.Object, Collection
    {
        internal readonly G.ICollection<object> items;

        internal AbstractCollection(G.ICollection<object> items) { this.items = items; }

        public Iterator iterator() => new EnumeratorIterator(items.GetEnumerator());

        public int size() => items.Count;

        public bool isEmpty() => items.Count == 0;

        public bool add(object o)
        {
            int before = items.Count;
            items.Add(o);
            return items.Count != before;
        }

        public bool addAll(Collection c)
        {
            bool changed = false;
            for (Iterator i = c.iterator(); i.hasNext();) changed |= add(i.next());
            return changed;
        }

        public bool contains(object o) => items.Contains(o);
    }

    internal sealed class EnumeratorIterator : Iterator
    {
        private readonly G.IEnumerator<object> e;
        private bool ready, more;

        internal EnumeratorIterator(G.IEnumerator<object> e) { this.e = e; }

        public bool hasNext()
        {
            if (!ready) { more = e.MoveNext(); ready = true; }
            return more;
        }

        public object next()
        {
            // Running past the end throws InvalidOperationException in this stub, while Java's
            // iterators throw NoSuchElementException.
            if (!hasNext()) throw new global::System.InvalidOperationException("No more elements");
            ready = false;
            return e.Current;
        }
    }

    public class LinkedList : AbstractCollection, List
    {
        public LinkedList() : base(new G.List<object>()) { }

        public object get(int index) => ((G.List<object>)items)[index];
    }

    public class HashSet : AbstractCollection, Set
    {
        public HashSet() : base(new G.HashSet<object>()) { }

        public HashSet(Collection c) : this() { addAll(c); }
    }

    public class TreeSet : AbstractCollection, SortedSet
    {
        // Natural ordering: strings compare by UTF-16 code units, everything else by Comparable.
        internal static readonly G.IComparer<object> Natural = G.Comparer<object>.Create(
            (a, b) => a is string s ? string.CompareOrdinal(s, (string)b) : ((java.lang.Comparable)a).compareTo(b));

        public TreeSet(Collection c) : base(new G.SortedSet<object>(Natural)) { addAll(c); }
    }

    public static class Arrays
    {
        public static List asList(object[] a) => new FixedSizeList(a);

        // A view of the array: it cannot grow, as in Java.
        private sealed class FixedSizeList : AbstractCollection, List
        {
            private readonly object[] array;

            /// <summary>
            /// Calling add on this list throws NotSupportedException from the array's collection
            /// interface, while Java's Arrays.asList throws UnsupportedOperationException.
            /// </summary>
            internal FixedSizeList(object[] array) : base(array) { this.array = array; }

            public object get(int index) => array[index];
        }
    }

    /// <summary>Shared body of the maps, over a .NET dictionary.</summary>
    public abstract class AbstractMap : java.lang.Object, Map
    {
        private readonly G.IDictionary<object, object> map;

        internal AbstractMap(G.IDictionary<object, object> map) { this.map = map; }

        /// <summary>
        /// A null key throws from the .NET dictionary, while Java's HashMap accepts one null key.
        /// </summary>
        public object put(object key, object value)
        {
            map.TryGetValue(key, out object previous);
            map[key] = value;
            return previous;
        }

        public object get(object key) => map.TryGetValue(key, out object value) ? value : null;

        public bool containsKey(object key) => map.ContainsKey(key);

        /// <summary>
        /// Builds a new list of copied values, not a view, so later puts do not show in it. Java's
        /// values() and entrySet() are live views of the map.
        /// </summary>
        public Collection values()
        {
            LinkedList list = new LinkedList();
            foreach (object value in map.Values) list.add(value);
            return list;
        }

        public Set entrySet()
        {
            HashSet set = new HashSet();
            foreach (G.KeyValuePair<object, object> pair in map) set.add(new SimpleEntry(pair.Key, pair.Value));
            return set;
        }

        private sealed class SimpleEntry : java.lang.Object, Map.Entry
        {
            private readonly object key, value;

            internal SimpleEntry(object key, object value) { this.key = key; this.value = value; }

            public object getKey() => key;

            public object getValue() => value;
        }
    }

    public class HashMap : AbstractMap
    {
        public HashMap() : base(new G.Dictionary<object, object>()) { }
    }

    public class TreeMap : AbstractMap
    {
        public TreeMap() : base(new G.SortedDictionary<object, object>(TreeSet.Natural)) { }
    }
}
