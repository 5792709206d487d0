using System;
using System.Collections;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Represents a collection of designer objects.
	/// </summary>
	public class DesignerObjectCollection: CollectionBase
	{
		#region Public methods
		/// <summary>
		/// Indexes for designer object.
		/// </summary>
		public DesignerObject this[int index]
		{
			get
			{
				// Only the upper bound is checked here, raising IndexOutOfRangeException. A
				// negative index reaches the inner list, which throws ArgumentOutOfRangeException.
				// The setter relies on the inner list alone.
				if (index > List.Count - 1)
					throw new IndexOutOfRangeException();
				return (DesignerObject)List[index];
			}
			set { List[index] = (object)value; }
		}
		/// <summary>
		/// Adds a designer object to the collection.
		/// </summary>
		/// <param name="value">A DesignerObject to add.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		public int Add(DesignerObject value)
		{
			// Going through List rather than InnerList runs the CollectionBase validation hooks,
			// which reject null.
			return List.Add((object)value);
		}
		/// <summary>
		/// Adds an array of designer objects to the end of the collection.
		/// </summary>
		/// <param name="value">The array of designer objects to be added to the end of the collection.</param>
		public void AddRange(DesignerObject[] value)
		{
			// A null array throws NullReferenceException before anything is added.
			for (int i = 0; (i < value.Length); i = (i + 1))
			{
				this.Add(value[i]);
			}
		}
		/// <summary>
		/// Adds the elements of a DesignerObject collection to the end of the collection.
		/// </summary>
		/// <param name="value">The DesignerObject collection</param>
		public void AddRange(DesignerObjectCollection value)
		{
			// Count is read on every pass, so the bound follows the source's current size.
			for (int i = 0; (i < value.Count); i = (i + 1))
			{
				this.Add(value[i]);
			}
		}

		/// <summary>
		/// Checks whether the specified DesignerObject is contained in the collection.
		/// </summary>
		/// <param name="value">A DesignerObject.</param>
		/// <returns>true if the DesignerObject is found otherwise, false.</returns>
		public bool Contains(DesignerObject value)
		{
			return List.Contains((object)value);
		}
		/// <summary>
		/// Copy the entire collection to a compatible one-dimensional array, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional array that is the destination of the elements copied from the collection.</param>
		/// <param name="index">The index in array at which copying begins.</param>
		public void CopyTo(DesignerObject[] array, int index)
		{
			List.CopyTo(array, index);
		}
		/// <summary>
		/// Returns the index of the first occurrence of the designer object in the collection.
		/// </summary>
		/// <param name="value">A designer object</param>
		/// <returns>The index of the designer object of its not found returns -1.</returns>
		public int IndexOf(DesignerObject value)
		{
			return List.IndexOf((object)value);
		}
		/// <summary>
		/// Inserts an designer object into the collection at the specified position.
		/// </summary>
		/// <param name="index">The position at which to insert the designer object into this collection.</param>
		/// <param name="value">The designer object to insert.</param>
		public void Insert(int index, DesignerObject value)
		{
			List.Insert(index, (object)value);
		}

		/// <summary>
		/// Returns an enumerator that can iterate through the DesignerObjectCollection.
		/// </summary>
		/// <returns></returns>
		public new DesignerObjectEnumerator GetEnumerator()
		{
			// Hides the base GetEnumerator, so a foreach over a DesignerObjectCollection yields
			// DesignerObject items without a cast.
			return new DesignerObjectEnumerator(this);
		}

		/// <summary>
		/// Removes the first occurrence of a specific DesignerObject from the DesignerObjectCollection.
		/// </summary>
		/// <param name="value">A DesignerObject to remove at the collection.</param>
		public void Remove(DesignerObject value)
		{
			List.Remove((object)value);
		}
		#endregion

		#region DesignerObject enumerator
		/// <summary>
		/// Provides functionality to enumerate designer objects.
		/// </summary>
		public class DesignerObjectEnumerator : IEnumerator
		{
			#region Public methods
			/// <summary>
			/// Initializes a new instance of the <see cref="DesignerObjectEnumerator"/> class.
			/// </summary>
			/// <param name="mappings">The <see cref="DesignerObjectCollection"/></param>
			public DesignerObjectEnumerator(DesignerObjectCollection mappings)
			{
				// The cast to IEnumerable reaches the base enumerator. Calling GetEnumerator on
				// the collection type would pick the hiding method above and recurse without end.
				temp = ((IEnumerable)(mappings));
				this.baseEnumerator = temp.GetEnumerator();
			}

			/// <summary>
			/// Current designer object.
			/// </summary>
			public DesignerObject Current
			{
				get
				{
					return (DesignerObject)this.baseEnumerator.Current;
				}
			}

			/// <summary>
			/// Current designer object.
			/// </summary>
			object IEnumerator.Current
			{
				get
				{
					return this.baseEnumerator.Current;
				}
			}
			/// <summary>
			/// Move to next designer object.
			/// </summary>
			/// <returns></returns>
			public bool MoveNext()
			{
				// Changing the collection during enumeration makes the base enumerator throw
				// InvalidOperationException here.
				return this.baseEnumerator.MoveNext();
			}
			/// <summary>
			/// Move to next designer object.
			/// </summary>
			/// <returns></returns>
			bool IEnumerator.MoveNext()
			{
				return this.baseEnumerator.MoveNext();
			}
			/// <summary>
			/// Reset designer object.
			/// </summary> 
			public void Reset()
			{
				baseEnumerator.Reset();
			}
			/// <summary>
			/// Reset designer object.
			/// </summary> 
			void IEnumerator.Reset()
			{
				baseEnumerator.Reset();
			}
			#endregion

			#region Member fields
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			#endregion
		}
		#endregion
	}
}
