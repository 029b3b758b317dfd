/*
 * Observable collection that carries a Key and serves as one group in a grouped ListView whose
 * headers bind to Key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LantaVia
{
    public class Grouping<K, T> : ObservableCollection<T>
    {
        public K Key { get; private set; }

        public Grouping(K key, IEnumerable<T> items)
        {
            Key = key;
            foreach (var item in items)
                this.Items.Add(item);
        }
    }
}
