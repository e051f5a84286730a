/*
 * A SmartCollection that overrides AddRange and ClearItems and hides Reset with its own version. A
 * call to Reset through a SmartCollection reference still reaches the base Reset, which then runs
 * this class's AddRange.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PELNEREN.MVVM
{
	public class SmarterCollection<T> : SmartCollection<T>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmarterCollection()
		{ }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmarterCollection(IEnumerable<T> collection)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SmarterCollection(List<T> list)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddRange(IEnumerable<T> range)
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void ClearItems()
		{}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public new void Reset(IEnumerable<T> range)
		{}
	}
}
