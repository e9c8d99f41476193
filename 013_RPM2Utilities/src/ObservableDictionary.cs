/*
 * Wraps a Dictionary and, after each change made through its own members, raises PropertyChanged
 * for "Count" and "Item[]" and a Reset CollectionChanged, so bound views re-read the whole
 * dictionary rather than tracking single entries. Reads, lookups, Keys, Values and enumeration go
 * straight to the inner dictionary and raise nothing. A change that throws or does nothing, such
 * as a duplicate Add or removing an absent key, raises no event, except Clear, which always
 * notifies.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace RPM2_Utilities
{
    /// <summary>
    /// Dictionary that tells bindings when entries are added, replaced, removed or cleared.
    /// </summary>
    public class ObservableDictionary<TKey, TValue> : IDictionary<TKey, TValue>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        private readonly Dictionary<TKey, TValue> _items = new Dictionary<TKey, TValue>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;
        public event PropertyChangedEventHandler PropertyChanged;

        public TValue this[TKey key]
        {
            get { return _items[key]; }
            // The indexer adds a missing key or replaces an existing value, and notifies in both
            // cases, even when the new value equals the old one.
            set { _items[key] = value; OnChanged(); }
        }

        public ICollection<TKey> Keys { get { return _items.Keys; } }
        public ICollection<TValue> Values { get { return _items.Values; } }
        public int Count { get { return _items.Count; } }
        public bool IsReadOnly { get { return false; } }

        /// <summary>
        /// A duplicate key throws inside the inner Add before OnChanged, so a failed add raises no
        /// event.
        /// </summary>
        public void Add(TKey key, TValue value) { _items.Add(key, value); OnChanged(); }
        public void Add(KeyValuePair<TKey, TValue> item) { Add(item.Key, item.Value); }
        public bool Remove(TKey key) { bool removed = _items.Remove(key); if (removed) OnChanged(); return removed; }
        /// <summary>
        /// The pair is removed only when both its key and its value match a stored entry; a key
        /// stored with a different value returns false and is left in place.
        /// </summary>
        public bool Remove(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item) && Remove(item.Key); }
        public void Clear() { _items.Clear(); OnChanged(); }
        public bool ContainsKey(TKey key) { return _items.ContainsKey(key); }
        public bool Contains(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)_items).Contains(item); }
        public bool TryGetValue(TKey key, out TValue value) { return _items.TryGetValue(key, out value); }
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) { ((ICollection<KeyValuePair<TKey, TValue>>)_items).CopyTo(array, arrayIndex); }
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }

        private void OnChanged()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Count"));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
            // Reset carries no item or index, which fits a dictionary that has no stable
            // positions; listeners must refresh everything.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
