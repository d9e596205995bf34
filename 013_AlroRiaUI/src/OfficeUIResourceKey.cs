using System.Reflection;
using System.Windows;

namespace AlroRia.UI
{
    /// <summary>
    /// Key of an office resource, compared by id so that the new key each getter builds finds the
    /// resource stored under an earlier one.
    /// </summary>
    internal class OfficeUIResourceKey : ResourceKey
    {
        private readonly OfficeUIResourceId _id;

        public OfficeUIResourceKey(OfficeUIResourceId id)
        {
            _id = id;
        }

        public override Assembly Assembly
        {
            get { return typeof(OfficeUIResourceKey).Assembly; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as OfficeUIResourceKey;
            return other != null && other._id == _id;
        }

        public override int GetHashCode()
        {
            return (int)_id;
        }

        public override string ToString()
        {
            return _id.ToString();
        }
    }
}
