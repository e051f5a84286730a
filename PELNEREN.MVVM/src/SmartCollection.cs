/*
 * An ObservableCollection that can take many items with one notification. AddRange writes straight
 * to the inner Items list, which raises nothing per item, then announces Count, the indexer and a
 * single Reset change. Reset replaces all contents the same way.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace PELNEREN.MVVM
{
	public class SmartCollection<T> : ObservableCollection<T>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmartCollection()
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmartCollection(IEnumerable<T> collection) : base(collection)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmartCollection(List<T> list) : base(list)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void AddRange(IEnumerable<T> range)
		{
			// Throws if this runs inside a CollectionChanged handler while other handlers listen,
			// as ObservableCollection's own changes do.
			CheckReentrancy();
			foreach (var item in range)
				Items.Add(item);
			// One change for the whole range.
			OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
			// "Item[]" is the name ObservableCollection uses to tell bindings the indexer's values
			// changed.
			OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset(IEnumerable<T> range)
		{
			// The range is read before the items go, so it may be a query over this collection.
			var items = new List<T>(range);
			// Clearing Items raises no event, since the Reset sent by AddRange covers it.
			Items.Clear();
			// AddRange is virtual, so a subclass's override does the refill.
			AddRange(items);
		}
	}
}
