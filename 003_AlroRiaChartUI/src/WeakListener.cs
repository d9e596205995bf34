namespace AlroRia.Chart.UI
{
    using System;
    using System.Reflection;

    /// <summary>
    /// An event handler that holds its target weakly: DoIt calls the method on the target while it
    /// lives, and once it is collected calls unregister with the event's sender instead.
    /// </summary>
    internal class WeakListener<TSource, TArgs> where TArgs : EventArgs
    {
        readonly Action<object> unregister;
        readonly WeakReference target;
        readonly MethodInfo method;

        public WeakListener(Action<object> unregister, object target, MethodInfo method)
        {
            this.unregister = unregister;
            this.target = new WeakReference(target);
            this.method = method;
        }

        public void DoIt(object sender, TArgs e)
        {
            object t = target.Target;
            if (t == null)
                unregister((TSource)sender);
            else
                method.Invoke(t, new object[] { e });
        }
    }
}
