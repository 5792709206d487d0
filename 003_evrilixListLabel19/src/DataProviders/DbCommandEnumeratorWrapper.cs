/*
 * Runs a database command and exposes its result records one at a time as table rows. The
 * constructor lets the command set adjust the command, logs the SQL and its parameters when
 * logging is active, and then executes a reader. If the connection is already open and not in
 * memory, the command is cloned and executed on the clone's connection instead. MoveNext advances
 * the reader. Current wraps the reader's current record, rebuilding the column list unless column
 * caching lets it be refilled in place. Dispose pops the command, cancelling it if configured, and
 * closes the reader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace evrilix.ListLabel19.DataProviders
{
  /// <summary>
  /// Wrapper to make IDbReader appear as an enumerable object.
  /// </summary>
  internal class DbCommandEnumeratorWrapper : IEnumerator<ITableRow>
  {
    private string _tableName;
    private DbCommandSetDataProvider _commandSet;
    private List<ITableColumn> _columns = null;
    /// <summary>
    /// Both stacks receive exactly one entry in the constructor; Current and MoveNext peek at it
    /// and Dispose pops it.
    /// </summary>
    private Stack<IDataReader> _readers;
    private Stack<IDbCommand> _commands;
    private bool _supportGetParentRow;
    private DbCommandType _dbCommandType;

    public DbCommandEnumeratorWrapper(DbCommandSetDataProvider commandSet, IDbCommand command, string tableName, bool supportGetParentRow, DbCommandType dbCommandType)
    {
      _tableName = tableName;
      _commandSet = commandSet;
      _supportGetParentRow = supportGetParentRow;
      _readers = new Stack<IDataReader>();
      _commands = new Stack<IDbCommand>();
      _dbCommandType = dbCommandType;

      // Passed by ref, so the command set may replace the command; every later step uses whatever
      // it leaves.
      _commandSet.OnExecuteDbCommand(ref command);

      #region Log SQL statement

      if (LlCore.LoggingActive)
      {
        LlCore.LlDebugOutput(".NET: Executing database command {0}", command.CommandText);

        if (command.Parameters.Count > 0)
        {
          LlCore.LlDebugOutput(1, "Parameters:");
          // foreach casts each parameter to DbParameter, so a parameter collection holding other
          // types throws InvalidCastException.
          foreach (System.Data.Common.DbParameter p in command.Parameters)
            LlCore.LlDebugOutput(string.Format("{0} -> {1}", p.ParameterName, (p.Value != null) ? p.Value.ToString() : "(null)"));
          LlCore.LlDebugOutput(-1, "-----------");
        }
      }

      #endregion

      // An already open connection is left alone for non-in-memory databases by running a clone of
      // the command on its own connection.
      if (command.Connection.State != ConnectionState.Closed && !DbCommandSetDataProviderHelper.IsInMemoryDatabase(command.Connection))
      {
        // create new connection (cf. OleDb)
        IDbCommand clonedCommand = DbCommandSetDataProviderHelper.CloneCommand(command);
        DbCommandSetDataProviderHelper.SafeOpen(clonedCommand.Connection);

        _commands.Push(clonedCommand);
        // CloseConnection makes closing the reader in Dispose also close the cloned connection.
        _readers.Push(clonedCommand.ExecuteReader(CommandBehavior.CloseConnection));
      }
      else
      {
        bool inMemoryDatabase = DbCommandSetDataProviderHelper.IsInMemoryDatabase(command.Connection);
        _commands.Push(command);
        DbCommandSetDataProviderHelper.SafeOpen(command.Connection);

        // In-memory databases run without CloseConnection, so closing the reader leaves their
        // connection open.
        if (inMemoryDatabase == true)
          _readers.Push(command.ExecuteReader());
        else
          _readers.Push(command.ExecuteReader(CommandBehavior.CloseConnection));
      }
    }

    public ITableRow Current
    {
      get
      {
        IDataReader reader = _readers.Peek();

        // Rebuilds on the first call, or on every call when caching is off.
        if (_columns == null || !_commandSet.ColumnCaching)
        {
          _columns = new List<ITableColumn>();

          // If GetName throws, the warning shows the previous field's name, or this placeholder
          // for the first field.
          String columnName = "<error>";
          Type columnType;
          Object columnValue;
          for (int i = 0; i < reader.FieldCount; i++)
          {
            try
            {
              // For ADOMD, a name like "[Date].[Year].MEMBER_CAPTION" becomes "Date.Year".
              if (_dbCommandType == DbCommandType.AdomdCommand)
                columnName = reader.GetName(i).Replace("[", String.Empty).Replace("]", String.Empty).Replace(".MEMBER_CAPTION", String.Empty);
              else
                columnName = reader.GetName(i);

              columnType = reader.GetFieldType(i);
              columnValue = reader[i];
            }
            catch (InvalidOperationException ex)
            {
              // occurs when advancing to empty DataReader: this is a valid state
              LlCore.LlDebugOutput(0, String.Format(CultureInfo.CurrentCulture, "WRN: skipping field {0} due to exception {1}.", columnName, ex.Message));
              // A skipped field gets no column, so the list can be shorter than FieldCount.
              continue;
            }

            _columns.Add(new DataColumnWrapper(new DataColumn(columnName, columnType), columnValue));
          }
        }
        else
        {
          // The cached path overwrites Content by field index; a read that fails stores
          // DBNull.Value.
          for (int i = 0; i < reader.FieldCount; i++)
          {
            try
            {
              (_columns[i] as DataColumnWrapper).Content = reader[i];
            }
            catch (InvalidOperationException)
            {
              (_columns[i] as DataColumnWrapper).Content = DBNull.Value;
            }
          }
        }

        // Each call returns a new row object, but all of them share _columns.
        return new DataReaderTableRow(_commandSet, _tableName, _columns, _supportGetParentRow);
      }
    }

    #region IDisposable Members

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~DbCommandEnumeratorWrapper()
    {
      this.Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (_commandSet.CancelBeforeClose)
          _commands.Pop().Cancel();
        else
          _commands.Pop();
        // Closing the reader also closes the connection when it was opened with CloseConnection.
        _readers.Pop().Close();
      }
    }

    #endregion

    #region IEnumerator Members
    object System.Collections.IEnumerator.Current
    {
      get { return this.Current; }
    }

    public bool MoveNext()
    {
      // As with any data reader, MoveNext must return true before Current is read.
      return _readers.Peek().Read();
    }

    public void Reset()
    {
      // Enumerating again requires creating a new wrapper, which runs the command again.
      throw new NotSupportedException();
    }
    #endregion
  }
}
