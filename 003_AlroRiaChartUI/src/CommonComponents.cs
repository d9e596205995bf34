/*
 * Provides DesignTabKey, a resource key that identifies a chart component by id. ChartComponentKey
 * compares and hashes on its id alone, so the new key built on each call to the getter still
 * matches a resource stored under an earlier key with the same id.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;

    public static class ChartComponents
    {
        public static ResourceKey DesignTabKey
        {
            get
            {
                return new ChartComponentKey(ChartComponentId.DesignTab); 
            }
        }
    }

    internal class ChartComponentKey : ResourceKey
    {
        public ChartComponentKey(ChartComponentId id)
        {
            this.Id = id;
        }

        #region Overrides
        public override System.Reflection.Assembly Assembly
        {
            get
            {
                return this.GetType().Assembly;
            }
        }

        public override int GetHashCode()
        {

            // Hashing only Id keeps GetHashCode consistent with Equals, which dictionary lookups
            // of resources rely on.
            return (this.Id.GetHashCode());
        }

        public override bool Equals(object obj)
        {

            ChartComponentKey componentKey = obj as ChartComponentKey;
            if (componentKey == null)
            {
                return (false);
            }

            return (componentKey.Id == this.Id);
        }

        #endregion // Overrides

        private ChartComponentId Id;
    }

}
