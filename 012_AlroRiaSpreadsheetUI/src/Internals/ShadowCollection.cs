using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// A collection of items made one for one from the items of a source collection, following
	/// the source as items are added, removed, replaced or moved.
	/// </summary>
	internal class ShadowCollection<TSource, TTarget> : ObservableCollection<TTarget>
	{
		private readonly ObservableCollection<TSource> _source;
		private readonly Func<TSource, TTarget> _factory;

		public ShadowCollection(ObservableCollection<TSource> source, Func<TSource, TTarget> factory)
		{
			_source = source;
			_factory = factory;
			Reset();
			source.CollectionChanged += OnSourceChanged;
		}

		private void Reset()
		{
			Clear();
			foreach (var item in _source)
				Add(_factory(item));
		}

		private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					for (int i = 0; i < e.NewItems.Count; i++)
						Insert(e.NewStartingIndex + i, _factory((TSource)e.NewItems[i]));
					break;
				case NotifyCollectionChangedAction.Remove:
					for (int i = 0; i < e.OldItems.Count; i++)
						RemoveAt(e.OldStartingIndex);
					break;
				case NotifyCollectionChangedAction.Replace:
					this[e.NewStartingIndex] = _factory((TSource)e.NewItems[0]);
					break;
				case NotifyCollectionChangedAction.Move:
					Move(e.OldStartingIndex, e.NewStartingIndex);
					break;
				default:
					Reset();
					break;
			}
		}
	}
}
