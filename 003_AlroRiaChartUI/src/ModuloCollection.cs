namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Every modulo-th item of the inner list, from the first: 10 items with modulo 3 give items
    /// 0, 3, 6 and 9. Read-only.
    /// </summary>
    class ModuloCollection<T> : ComplexCollection<T>
    {
        readonly int modulo;

        public ModuloCollection(IList<T> inner, int modulo) : base(inner)
        {
            this.modulo = modulo;
        }

        public override int Count
        {
            get { return (_inner.Count + modulo - 1) / modulo; }
        }

        public override T this[int index]
        {
            get { return _inner[index * modulo]; }
            set { throw new NotSupportedException(); }
        }

        public override IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < _inner.Count; i += modulo)
                yield return _inner[i];
        }
    }
}
