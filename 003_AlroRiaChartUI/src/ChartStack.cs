/*
 * Holds two internal chart helpers. ChartStack is the contract for stacked series: values go in
 * per series index, and the stack returns running totals, bounds and overall extremes.
 * ComplexCollection<T> wraps an inner list and raises its own change events. If the inner list
 * sends change notifications, they reach this wrapper through WeakListener objects and are raised
 * again with the wrapper as sender. Subclasses supply enumeration, Count and the indexer, and
 * every other IList member throws NotImplementedException unless overridden.
 */
namespace AlroRia.Chart.UI
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.Contracts;
	using System.Runtime.CompilerServices;

	using System.Collections.Specialized;

	using AlroRia.Core.Notification;

	/// <summary>
	/// Defines the base class and common routines for cumulative chart stacks.
	/// </summary>
	internal abstract class ChartStack
	{
		/// <summary>
		/// Adds one value to the stack under the given series.
		/// </summary>
		public abstract void AddValue(NumericValue value, int seriesIndex);
		public abstract double Maximum { get; }
		public abstract double Minimum { get; }

		/// <summary>
		/// Returns the extent of one series' segment within the stack.
		/// </summary>
		public abstract Bounds GetBounds(int seriesIndex);

		public abstract double GetValue(int seriesIndex);
	}

	abstract class ComplexCollection<T> : ViewModelBase, IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		/// <summary>
		/// The wrapped list. Notifications come from it, but reads go through the abstract members.
		/// </summary>
		protected readonly IList<T> _inner;
		readonly WeakListener<INotifyCollectionChanged, NotifyCollectionChangedEventArgs> collectionWeakListener;
		readonly WeakListener<INotifyPropertyChanged, PropertyChangedEventArgs> propertyWeakListener;

		/// <summary>
		/// Raised again from the inner list. Each change also reports Count as changed, so bindings
		/// to Count refresh.
		/// </summary>
		public virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			InvokeCollectionChanged(e);
			InvokePropertyChanged(new PropertyChangedEventArgs("Count"));
		}
		public void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			InvokePropertyChanged(e);
		}

		protected ComplexCollection(IList<T> inner)
		{
			_inner = inner;
			if (inner is INotifyCollectionChanged)
			{
				INotifyCollectionChanged obs = (INotifyCollectionChanged)inner;
				// The method is found by name through reflection on the runtime type. It must stay
				// public and not be overloaded, or GetMethod finds nothing or throws
				// AmbiguousMatchException.
				collectionWeakListener = new WeakListener<INotifyCollectionChanged, NotifyCollectionChangedEventArgs>(
					unregister, this, GetType().GetMethod("OnCollectionChanged"));
				// The inner list references the listener's DoIt, not this wrapper directly.
				obs.CollectionChanged += collectionWeakListener.DoIt;
			}
			if (inner is INotifyPropertyChanged)
			{
				INotifyPropertyChanged obs = (INotifyPropertyChanged)inner;
				propertyWeakListener = new WeakListener<INotifyPropertyChanged, PropertyChangedEventArgs>(
					unregister, this, GetType().GetMethod("OnPropertyChanged"));
				obs.PropertyChanged += propertyWeakListener.DoIt;
			}

		}

		#region IList implementation
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public virtual bool IsReadOnly
		{
			get { throw new System.NotImplementedException(); }
		}

		public virtual void Add(T item)
		{
			throw new System.NotImplementedException();
		}

		public virtual void Clear()
		{
			throw new System.NotImplementedException();
		}

		public abstract IEnumerator<T> GetEnumerator();

		public virtual event NotifyCollectionChangedEventHandler CollectionChanged;
		/// <summary>
		/// Hides the base class event. InvokePropertyChanged raises this one.
		/// </summary>
		public new virtual event PropertyChangedEventHandler PropertyChanged;

		public abstract int Count { get; }

		public virtual bool Contains(T item)
		{
			throw new System.NotImplementedException();
		}

		public virtual void CopyTo(T[] array, int arrayIndex)
		{
			throw new System.NotImplementedException();
		}

		public virtual bool Remove(T item)
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// Given to both listeners as their unregister callback, it detaches only the
		/// collection-changed handler.
		/// </summary>
		void unregister(object obj)
		{
			var notifyCollectionChanged = (INotifyCollectionChanged)_inner;
			notifyCollectionChanged.CollectionChanged -= collectionWeakListener.DoIt;
		}


		public virtual int IndexOf(T item)
		{
			throw new System.NotImplementedException();
		}

		public virtual void Insert(int index, T item)
		{
			throw new System.NotImplementedException();
		}

		public virtual void RemoveAt(int index)
		{
			throw new System.NotImplementedException();
		}

		public abstract T this[int index]
		{
			get;
			set;
		}

		protected void InvokeCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			var handler = CollectionChanged;
			if (handler != null)
				handler(this, e);
		}

		protected void InvokePropertyChanged(PropertyChangedEventArgs e)
		{
			var handler = PropertyChanged;
			if (handler != null)
				handler(this, e);
		}
		#endregion
	}
}
