// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System.Collections;
using System.Collections.Generic;

namespace RetailHero.Framework.Base.Contracts
{
    /// <summary>
    /// Numbered properties handed to a host activity or kept on a transaction; a missing key reads as null.
    /// </summary>
    public class PropertyBag : IEnumerable<KeyValuePair<int, object>>
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();

        public object this[int key]
        {
            get { return values.TryGetValue(key, out var value) ? value : null; }
            set { values[key] = value; }
        }

        public void Add(int key, object value)
        {
            values.Add(key, value);
        }

        public IEnumerator<KeyValuePair<int, object>> GetEnumerator() => values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
