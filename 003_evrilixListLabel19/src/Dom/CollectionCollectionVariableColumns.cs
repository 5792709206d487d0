using System;

using evrilix.ListLabel19;
using evrilix.ListLabel19.Dom;

namespace evrilix.ListLabel19.Dom
{
    /// <remarks />
    public class CollectionVariableColumn : DomItem
    {
        /// <summary>
        /// Wraps an existing DOM sub-object without inserting anything.
        /// </summary>
        internal CollectionVariableColumn(DomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Creates the DOM sub-object and then inserts this wrapper at the same index, keeping both
        /// lists aligned.
        /// </summary>
        protected void Initialize(CollectionCollectionVariableColumns collectionCollectionVarColumns, int index)
        {
            DomItem di = collectionCollectionVarColumns.NewItem(index, "");
            domHandle = di.Handle;
            internalParentComponent = di.Parent;
            collectionCollectionVarColumns.Insert(index, this);
        }

        /// <overloads>Initializes a new instance.</overloads>
        /// <summary>
        /// Initializes a new instance of this object and binds it to the given <see cref="CollectionCollectionVariableColumns" />.
        /// </summary>
        /// <remarks>
        /// Using this constructor, the item is added to the end of the collection.
        /// </remarks>
        /// <param name="collectionCollectionVarColumns">The collection this item will be added to.</param>
        public CollectionVariableColumn(CollectionCollectionVariableColumns collectionCollectionVarColumns)
            : base(collectionCollectionVarColumns.DomItem.Parent, IntPtr.Zero)
        {
            // Appends at the end.
            Initialize(collectionCollectionVarColumns, collectionCollectionVarColumns.Count);
        }


        /// <summary>
        /// Initializes a new instance of this object and binds it to the given <see cref="CollectionCollectionVariableColumns" /> at the given index.
        /// </summary>
        /// <param name="collectionCollectionVarColumns">The collection this item will be added to.</param>
        /// <param name="index">The target index in the collection.</param>
        public CollectionVariableColumn(CollectionCollectionVariableColumns collectionCollectionVarColumns, int index)
            : base(collectionCollectionVarColumns.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(collectionCollectionVarColumns, index);
        }

        /// <remarks />
        public string NamePostfix
        {
            get { return GetProperty("NamePostfix"); }
            set { SetProperty("NamePostfix", value); }
        }

        /// <remarks />
        public string Result
        {
            get { return GetProperty("Result"); }
            set { SetProperty("Result", value); }
        }

    }
}

namespace evrilix.ListLabel19.Dom
{
    /// <remarks/>
    public class CollectionCollectionVariableColumns : DomCollectionBase
    {
        private CollectionVariable _parent;
        internal CollectionCollectionVariableColumns(DomItem item, CollectionVariable parent) : base(item)
        {
            _parent = parent;
        }

        internal override void InitializeList()
        {
            // Clear calls RemoveAt, which also deletes DOM sub-objects. When there are managed
            // entries, DOM items are deleted before count is read.
            Clear();
            int count = DomItem.ItemCount;
            for (int i = 0; i < count; i++)
            {
                Insert(i, new CollectionVariableColumn(DomItem[i]));
            }
        }

        /// <summary>
        /// Returns the item with the specified index of the collection.
        /// </summary>
        /// <param name="index">The index of the item to return.</param>
        /// <returns>The item with the specified index of the collection.</returns>
        public new CollectionVariableColumn this[int index]
        {
            get { return (CollectionVariableColumn)List[index]; }
        }


        /// <summary>
        /// A collection enumerator instance for this <see cref="CollectionCollectionVariableColumns" />.
        /// </summary>
        /// <returns>A collection enumerator instance for this collection.</returns>
        public new CollectionEnumerator<CollectionVariableColumn> GetEnumerator()
        {
            return new CollectionEnumerator<CollectionVariableColumn>(this);
        }

        /// <summary>
        /// Creates and adds a new item to this Collection.
        /// </summary>
        /// <param name="NamePostfix">Sets the value for the 'NamePostfix' property of the new item.</param>
        /// <returns>Returns the item added to the collection.</returns>
        public CollectionVariableColumn AddNew(string NamePostfix)
        {
            // NamePostfix is set after the item has been inserted into the collection.
            return new CollectionVariableColumn(this)
            {
                NamePostfix = NamePostfix,
            };
        }

        internal CollectionVariableColumn AddNewUnconditional(string NamePostfix)
        {
            return new CollectionVariableColumn(this)
            {
                NamePostfix = NamePostfix,
            };
        }
    }

}
