using System;
using System.Collections;

namespace evrilix.ListLabel19
{

	/// <summary>
	/// Contians a list of <see cref="DesignerFunction"/>
	/// </summary>
	public class DesignerFunctionCollection : CollectionBase
  {
    /// <summary>
    /// Gets or sets a <see cref="DesignerFunction"/> at the specified index
    /// </summary>
    public DesignerFunction this[int index]
    {
      get
      {
        // An index past the end throws IndexOutOfRangeException here. A negative index reaches
        // List, which throws ArgumentOutOfRangeException.
        if (index > List.Count - 1)
        {
          throw new IndexOutOfRangeException();
        }
        return ((DesignerFunction)(List[index]));
      }
      set
      {
        // The setter has no check of its own; List rejects out-of-range indices and null values.
        List[index] = value;
      }
    }

    /// <summary>
    /// Adds a <see cref="DesignerFunction"/> to the end of the collection
    /// </summary>
    /// <param name="value"><see cref="DesignerFunction"/> to be added to the end of the collection.</param>
    /// <returns>The position into which the new element was inserted.</returns>
    public int Add(DesignerFunction value)
    {
      // Duplicates are accepted. A null value is rejected by CollectionBase's validation with
      // ArgumentNullException.
      return List.Add(value);
    }

    /// <summary>
    /// Copies the elements of a <see cref="DesignerFunction"/> array to the end of the collection
    /// </summary>
    /// <param name="value">Type safe <see cref="DesignerFunction"/> array whose elements should be added to the end of the collection.</param>
    public void AddRange(DesignerFunction[] value)
    {
      // A null array throws before anything is added. If an element is null, the elements before
      // it stay in the collection.
      for (int i = 0; (i < value.Length); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    /// <summary>
    /// Copies the elements of a <see cref="DesignerFunction"/> collection to the end of the collection.
    /// </summary> 
    /// <param name="value"><see cref="DesignerFunction"/> collection whose elements should be added to the end of the collection.</param>
    public void AddRange(DesignerFunctionCollection value)
    {
      // Elements are added one at a time, so a failure partway keeps those already added.
      for (int i = 0; (i < value.Count); i = (i + 1))
      {
        this.Add(value[i]);
      }
    }

    /// <summary>
    /// Returns a value to indicate whether the <see cref="DesignerFunction"/> exists in the collection
    /// </summary>
    /// <param name="value"><see cref="DesignerFunction"/> to be added to the end of the collection</param>
    /// <returns><b>true</b> if the values exists, otherwise <b>false</b></returns>
    public bool Contains(DesignerFunction value)
    {
      return List.Contains(value);
    }

    /// <summary>
    /// Copies the values to a one-dimensional <see cref="Array"/> instance at the specified index.
    /// </summary>
    /// <param name="array"><see cref="DesignerFunction"/> collection that is the destination of the elements copied from <see cref="CollectionBase"/>.</param>
    /// <param name="index">Represents the zero-based relative index in array at which copying begins.</param>
    public void CopyTo(DesignerFunction[] array, int index)
    {
      List.CopyTo(array, index);
    }

    /// <summary>
    /// Returns the zero-based index of the first occurrence of a value in the collection
    /// </summary>
    /// <param name="value"><see cref="DesignerFunction"/> collection that is the destination of the elements copied from <see cref="CollectionBase"/>.</param>
    /// <returns>The zero-based index of the first occurrence of <see cref="DesignerFunction"/> in the collection, if found, otherwise -1.</returns>
    public int IndexOf(DesignerFunction value)
    {
      // Returns -1 when the value is absent.
      return List.IndexOf(value);
    }

    /// <summary>
    /// Inserts a <see cref="DesignerFunction"/> into the collection at the specified index
    /// </summary>
    /// <param name="index">Represents the index of the point at which to insert <see cref="DesignerFunction"/>.</param>
    /// <param name="value"><see cref="DesignerFunction"/> to be added to the end of the collection</param>
    public void Insert(int index, DesignerFunction value)
    {
      // index may equal Count to append; anything beyond that throws ArgumentOutOfRangeException.
      List.Insert(index, value);
    }

    /// <summary>
    /// Returns an enumerator that can iterate through the collection
    /// </summary>
    /// <returns>A <see cref="DesignerFunctionCollection.DesignerFunctionEnumerator"/> for the entire collection</returns>
    public new DesignerFunctionEnumerator GetEnumerator()
    {
      // This hides CollectionBase.GetEnumerator, so foreach over this type gets a typed Current.
      return new DesignerFunctionEnumerator(this);
    }

    /// <summary>
    /// Removes a member from the collection.
    /// </summary>
    /// <param name="value"><see cref="DesignerFunction"/> to be removed from the collection</param>
    public void Remove(DesignerFunction value)
    {
      // Only the first match is removed. A value that is not in the collection raises
      // ArgumentException from CollectionBase.
      List.Remove(value);
    }



    /// <summary>
    /// Provides the ability to iterate through a collection of type <see cref="DesignerFunctionCollection"/>
    /// </summary>
    public class DesignerFunctionEnumerator : IEnumerator
    {
      private IEnumerator baseEnumerator;
      private IEnumerable temp;

      /// <summary>
      /// Initializes a new instance of the <see cref="DesignerFunctionCollection.DesignerFunctionEnumerator"/> class.
      /// </summary>
      /// <param name="mappings">The collection.</param>
      public DesignerFunctionEnumerator(DesignerFunctionCollection mappings)
      {
        // The cast to IEnumerable reaches CollectionBase's enumerator over the inner list. Calling
        // the hidden typed GetEnumerator instead would only build this class again.
        this.temp = ((IEnumerable)(mappings));
        this.baseEnumerator = temp.GetEnumerator();
      }

      /// <summary>
      /// Gets the current property on the collection.
      /// </summary>
      public DesignerFunction Current
      {
        get
        {
          // Reading Current before MoveNext or after the end throws InvalidOperationException.
          // Changing the collection while enumerating makes the next MoveNext throw.
          return ((DesignerFunction)(baseEnumerator.Current));
        }
      }

      /// <summary>
      /// Gets the current class on the collection.
      /// </summary>
      object IEnumerator.Current
      {
        get
        {
          return baseEnumerator.Current;
        }
      }

      /// <summary>
      /// Moves to the next value on the collection.
      /// </summary>
      /// <returns><b>true</b> if there are more elements, otherwise <b>false</b></returns>
      public bool MoveNext()
      {
        return baseEnumerator.MoveNext();
      }

      /// <summary>
      /// Moves to the next value on the collection.
      /// </summary>
      /// <returns><b>true</b> if there are more elements, otherwise <b>false</b></returns>
      bool IEnumerator.MoveNext()
      {
        return baseEnumerator.MoveNext();
      }

      /// <summary>
      /// Resets the base emumeration interface.
      /// </summary>
      public void Reset()
      {
        baseEnumerator.Reset();
      }

      void IEnumerator.Reset()
      {
        baseEnumerator.Reset();
      }
    }
  }
}
