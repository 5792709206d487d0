/*
 * Wraps one record's column values so that the record can answer relation queries. GetChildTable
 * and GetParentRow both split the relation's key column names on tabs and look up each name among
 * this row's columns. The lookup folds case with ToUpperInvariant unless the command set is case
 * sensitive. The matched values are collected in key order and handed to the command set, which
 * builds the related table or row. The column list is shared with the enumerator that created the
 * row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace evrilix.ListLabel19.DataProviders
{
  /// <summary>
  /// Wrapper to give IDataReader rows some meaning.
  /// </summary>
  internal class DataReaderTableRow : ITableRow
  {
    /// <summary>
    /// Held by reference, not copied; with column caching the enumerator overwrites these same
    /// column objects for each later record.
    /// </summary>
    private List<ITableColumn> _columns;
    private string _tableName;
    private bool _supportGetParentRow;
    /// <summary>
    /// May be null, in which case both relation methods throw instead of resolving anything.
    /// </summary>
    private DbCommandSetDataProvider _commandSet;

    public DataReaderTableRow(DbCommandSetDataProvider commandSet, string tableName, List<ITableColumn> columns, bool supportGetParentRow)
    {
      _columns = columns;
      _tableName = tableName;
      _commandSet = commandSet;
      _supportGetParentRow = supportGetParentRow;
    }

    /// <summary>
    /// Reports only the flag given at construction; GetParentRow itself does not check it.
    /// </summary>
    public bool SupportsGetParentRow
    {
      get
      {
        return _supportGetParentRow;
      }
    }

    #region ITableRow Members

    public string TableName
    {
      get
      {
        return _tableName;
      }
    }

    public ReadOnlyCollection<ITableColumn> Columns
    {
      get
      {
        // Read-only view over the shared list, so it reflects later content updates rather than a
        // snapshot.
        return _columns.AsReadOnly();
      }
    }

    public ITable GetChildTable(ITableRelation relation)
    {
      if (relation.ParentTableName != _tableName)
        throw new LL_BadDatabaseStructure_Exception("Child table is not related to current table.");

      if (_commandSet == null)
        throw new LL_BadDatabaseStructure_Exception("To support relations, a command has to be embedded in a DbCommandSetProvider. Use the AddCommand method on an instance of this class.");

      // Compound keys are tab separated, e.g. "OrderID\tLineNo" yields two names whose values are
      // collected in that order.
      String[] parentColumnNames = relation.ParentColumnName.Split('\t');
      int parentColumnCount = 0;

      List<object> parentColumnValues = new List<object>();
      foreach (String parentColumnName in parentColumnNames)
      {
        foreach (ITableColumn column in _columns)
        {
          // Only the first column with a matching name is used, because of the break below.
          if (((_commandSet.CaseSensitive == true) ? column.ColumnName : column.ColumnName.ToUpperInvariant()) == ((_commandSet.CaseSensitive == true) ? parentColumnName : parentColumnName.ToUpperInvariant()))
          {
            parentColumnValues.Add(column.Content);
            break;
          }
        }

        // After each key name the value count must equal the number of names processed; for names
        // "A\tB" with only A present, B leaves the count at 1 against 2 and the exception names B.
        parentColumnCount++;
        if (parentColumnValues.Count != parentColumnCount)
          throw new LL_BadDatabaseStructure_Exception(String.Format("Key column {0} not found in table {1}", parentColumnName, this.TableName));
      }

      return _commandSet.GetChildTable(relation, parentColumnValues.AsReadOnly());
    }

    public ITableRow GetParentRow(ITableRelation relation)
    {
      if (relation.ChildTableName != _tableName)
        throw new LL_BadDatabaseStructure_Exception("Parent table is not related to current table.");

      if (_commandSet == null)
        throw new LL_BadDatabaseStructure_Exception("To support relations, a command has to be embedded in a DbCommandSetProvider. Use the AddCommand method on an instance of this class.");

      // Same lookup as GetChildTable, but using the child-side key columns of the relation.
      String[] childColumnNames = relation.ChildColumnName.Split('\t');
      List<object> childColumnValues = new List<object>();

      int childColumnsCount = 0;
      foreach (String childColumnName in childColumnNames)
      {
        foreach (ITableColumn column in _columns)
        {
          if (((_commandSet.CaseSensitive == true) ? column.ColumnName : column.ColumnName.ToUpperInvariant()) == ((_commandSet.CaseSensitive == true) ? childColumnName : childColumnName.ToUpperInvariant()))
          {
            childColumnValues.Add(column.Content);
            break;
          }
        }

        childColumnsCount++;
        if (childColumnValues.Count != childColumnsCount)
          throw new LL_BadDatabaseStructure_Exception(String.Format("Key column {0} not found in table {1}", childColumnName, this.TableName));
      }

      return _commandSet.GetParentRow(relation, childColumnValues.AsReadOnly());
    }
    #endregion
  }
}
