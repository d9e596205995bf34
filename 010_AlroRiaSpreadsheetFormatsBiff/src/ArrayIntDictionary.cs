/*
 * Stores values in a plain array indexed directly by an integer key, using a caller-chosen nil
 * value to mark empty slots. The predicate recognises nil values, so lookups past the end or on
 * empty slots return the nil value, and Values skips nil slots in key order. Count is kept
 * separately and rises only when a nil slot is filled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    internal class ArrayIntDictionary<TValue>
    {
        private int _count;
        internal readonly Func<TValue, bool> _nilValuePredicate;
        private readonly TValue _nilValue;
        private TValue[] _inner;

        internal ArrayIntDictionary(Func<TValue, bool> nilValuePredicate, TValue nilValue)
        {
            this._inner = new TValue[0];
            // The nil value must satisfy the predicate, otherwise padded slots would count as real
            // entries.
            Contract.Assert(nilValuePredicate(nilValue));
            this._nilValuePredicate = nilValuePredicate;
            this._nilValue = nilValue;
        }

        public int Count
        {
            get
            {
                return this._count;
            }
        }

        public IEnumerable<TValue> Values
        {
            get
            {
                return this._inner.Where<TValue>(t => !this._nilValuePredicate(t));
            }
        }

        public TValue this[int key]
        {
            get
            {
                if (key >= this._inner.Length)
                {
                    return this._nilValue;
                }
                return this._inner[key];
            }
        }

        /// <summary>
        /// Returns false both for keys beyond the array and for slots that still hold the nil
        /// value.
        /// </summary>
        public bool TryGetValue(int key, out TValue result)
        {
            if (key >= this._inner.Length)
            {
                result = this._nilValue;
                return false;
            }
            result = this._inner[key];
            return !this._nilValuePredicate(result);
        }

        public void Add(int key, TValue value)
        {
            Contract.Assert(!this._nilValuePredicate(value));
            Contract.Assert(this.Values.Count<TValue>() == this.Count);
            if (key >= this._inner.Length)
            {
                // Grows to 1 + 2 × key slots, e.g. adding key 5 to an empty array gives 11 slots,
                // and every new slot is filled with the nil value before the old contents are
                // copied in.
                TValue[] values = new TValue[1 + key * 2];
                for (int i = this._inner.Length; i < values.Length; i++)
                {
                    values[i] = this._nilValue;
                }
                Array.Copy(this._inner, values, this._inner.Length);
                this._inner = values;
            }
            // Overwriting a slot that already holds a value leaves Count unchanged.
            if (this._nilValuePredicate(this._inner[key]))
            {
                this._count++;
            }
            this._inner[key] = value;
            int valueCount = this.Values.Count<TValue>();
            if (valueCount != this.Count)
            {
                Contract.Assert(valueCount == this.Count);
            }
            Contract.Assert(this.Values.Count<TValue>() == this.Count);
        }
    }
}
