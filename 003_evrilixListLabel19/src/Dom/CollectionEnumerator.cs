using System.Collections.Generic;
using System.Collections;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Represents a strongly typed enumerator that iterates through a <see cref="DomCollectionBase"/> collection.
	/// </summary>
	/// <typeparam name="T">The type of the elements in the collection.</typeparam>
	public class CollectionEnumerator<T> : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator baseEnumerator;
		private System.Collections.IEnumerable temp;

		/// <summary>
		/// Wraps the collection's non-generic enumerator and casts each element to T on access.
		/// </summary>
		internal CollectionEnumerator(DomCollectionBase mappings)
		{
			this.temp = (System.Collections.IEnumerable)(mappings);
			this.baseEnumerator = temp.GetEnumerator();
		}

		/// <summary>
		/// Gets the element in the collection at the current position of the enumerator.
		/// </summary>
		/// <value>
		/// The element in the collection at the current position of the enumerator.
		/// </value>
		public T Current
		{
			get
			{
				// An element that is not a T throws InvalidCastException here.
				return (T)(this.baseEnumerator.Current);
			}
		}

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return(this.baseEnumerator.Current);
			}
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection
		/// </summary>
		/// <returns>
		/// true if the enumerator was successfully advanced to the next element; false if the enumerator has passed the end of the collection.
		/// </returns>
		public bool MoveNext()
		{
			return(this.baseEnumerator.MoveNext());
		}

		bool System.Collections.IEnumerator.MoveNext()
		{
			return(this.baseEnumerator.MoveNext());
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			this.baseEnumerator.Reset();
		}

		void System.Collections.IEnumerator.Reset()
		{
			this.baseEnumerator.Reset();
		}
	}

}
