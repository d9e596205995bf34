using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Core
{
    /// <summary>
    /// The pieces a clause with several items gives, in order: strings, InvisibleText and
    /// RepeatText.
    /// </summary>
    public class CompositeFormattedValue
    {
        readonly List<object> _items;

        public CompositeFormattedValue(List<object> items)
        {
            this._items = items;
        }

        public IList<object> Items
        {
            get { return _items; }
        }

        public override string ToString()
        {
            return string.Concat(_items.Select(i => i.ToString()));
        }
    }
}
