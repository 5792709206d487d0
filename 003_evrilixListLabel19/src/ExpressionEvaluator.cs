using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// The expression evaluator class provides high-level methods to evaluate expressions and edit them graphically.
    /// </summary>
    public class ExpressionEvaluator : IDisposable
    {
        /// <summary>
        /// This instance is owned here only when isExistingLL is false. An instance passed in by
        /// the caller is never disposed here.
        /// </summary>
        private ListLabel _LL;
        /// <summary>
        /// Holds the handle from the latest Evaluate call, or IntPtr.Zero when no handle is held.
        /// </summary>
        private IntPtr _expressionHandle;
        private Boolean isExistingLL;
        private Boolean disposed = false;

        /// <summary>
        /// The constructor initializes a new instance of ListLabel and allocates all required resources.
        /// </summary>
        public ExpressionEvaluator() : base()
        {
            _LL = new ListLabel();
            _expressionHandle = IntPtr.Zero;
        }

        /// <summary>
        /// The constructor initializes a new instance of ExpressionEvaluator that shares all ListLabel resources.
        /// </summary>
        /// <param name="LL">ListLabel instance</param>
        public ExpressionEvaluator(ListLabel LL) : base()
        {
            _LL = LL;
            isExistingLL = true;
            _expressionHandle = IntPtr.Zero;
        }

        /// <summary>
        /// The constructor initializes a new instance and copies all variables from a predefined dictionary to the List &amp; Label instance.
        /// </summary>
        /// <param name="LL">ListLabel instance</param>
        /// <param name="variables">Dictionary containing predefined expression variables.</param>
        public ExpressionEvaluator(ListLabel LL, IDictionary variables) : base()
        {
            _LL = LL;
            // _LL must be assigned first because Variables reads through it.
            Variables.AddFromDictionary(variables);
            isExistingLL = true;
            _expressionHandle = IntPtr.Zero;
        }

        /// <summary>
        /// The constructor initializes a new instance of the ListLabel class and copies all values from a dictionary to the List &amp; Label instance.
        /// </summary>
        /// <param name="variables">Dictionary containing predefined expression variables.</param>
        public ExpressionEvaluator(IDictionary variables) : base()
        {
            _LL = new ListLabel();
            Variables.AddFromDictionary(variables);
            _expressionHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Destructor of the class.
        /// </summary>
        ~ExpressionEvaluator()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Gets a reference to the VariableCollection.
        /// </summary>
        public VariableCollection Variables
        {
            get { return _LL.Variables; }
        }

        /// <summary>
        /// This function opens up the expression assistant, that can be used to edit the expression and add a caption to the expression.
        /// </summary>
        /// <param name="defaultExpression">The expression that should be edited initially.</param>
        /// <param name="title">The title of the window.</param>
        /// <param name="returnType">The expected return type of the complete expression.</param>
        public string EditExpression(string defaultExpression, string title, LlFieldType returnType)
        {
            this._LL.UpdateLLXBase();
            string expr = defaultExpression;
            // expr is passed by reference, so the returned string is whatever the dialog leaves in
            // it.
            _LL.Core.LlDlgEditLine(_LL.Core.GetActiveWindow(), ref expr, returnType, title, true);
            return expr;
        }

        /// <summary>
        /// This function opens up the expression assistant, that can be used to edit the expression and add a caption to the expression.
        /// </summary>
        /// <param name="defaultExpression">The expression that should be edited initially.</param>
        /// <param name="title">The title of the window.</param>
        public string EditExpression(string defaultExpression, string title)
        {
            return EditExpression(defaultExpression, title, LlFieldType.Any);
        }

        /// <summary>
        /// Returns a collection with all the identifiers (maybe variables or fields) an expression uses.
        /// </summary>
        /// <param name="expression">The expression to which the identifiers should be extracted.</param>
        /// <param name="orginalName">If the parameter is set to true, the collection returns the original variable names. Otherwise a fabricated name is used.</param>
        public ReadOnlyCollection<string> GetUsedIdentifiers(string expression, Boolean orginalName)
        {
            IntPtr eIdent = this._LL.Core.LlExprParse(expression, true);
            List<string> vars = _LL.Core.LlExprGetUsedVarsExt(eIdent, orginalName);
            if (eIdent != IntPtr.Zero)
            {
                this._LL.Core.LlExprFree(eIdent);
            }
            List<string> unqVars = new List<string>();
            //Remove variables double entries
            foreach (string item in vars)
            {
                // Keeps only the first occurrence, so the order of first use is preserved. For
                // example, a, b, a gives a, b.
                if (!unqVars.Contains(item))
                {
                    unqVars.Add(item);
                }
            }

            return unqVars.AsReadOnly();
        }

        /// <summary>
        /// Returns a collection with all the identifiers (maybe variables or fields) an expression uses.
        /// </summary>
        /// <param name="expression">The expression to which the identifiers should be extracted.</param>
        public ReadOnlyCollection<string> GetUsedIdentifiers(string expression)
        {
            return GetUsedIdentifiers(expression, true);
        }

        /// <summary>
        /// Evaluates an expression using the List &amp; Label expression engine.
        /// </summary>
        /// <remarks>
        /// The method uses the current object and variable values stored in the properties List &amp; Label.Objects and List &amp; Label.Variables.
        /// </remarks>
        /// <param name="expression">The expression that should be evaluated.</param>
        public object Evaluate(string expression)
        {
            this._LL.UpdateLLXBase();
            // Only one evaluated expression handle is held at a time. The previous handle is freed
            // before a new one is stored.
            if (this._expressionHandle != IntPtr.Zero)
            {
                this._LL.Core.LlExprFree(this._expressionHandle);
                this._expressionHandle = IntPtr.Zero;
            }
            // The new handle stays alive after this returns. The next Evaluate or Dispose frees
            // it.
            return _LL.EvaluateExpression(expression, true, out this._expressionHandle);
        }


        /// <summary>
        /// Native handles are released only when disposing is true. When called from the finalizer,
        /// this only marks the instance disposed. Any later call does nothing.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Only free the expression handle, if it was allocated before
                    if (this._expressionHandle != IntPtr.Zero)
                    {
                        this._LL.Core.LlExprFree(this._expressionHandle);
                    }
                    if (!this.isExistingLL)
                    {
                        // Free List & Label resources by calling the Dispose method of the ListLabel object.
                        _LL.Dispose();
                    }
                    else
                    {
                        // A shared ListLabel stays alive for its owner, so only RemoveLLXBase is
                        // called on it.
                        _LL.RemoveLLXBase();
                    }
                }
            }
            this.disposed = true;
        }

        #region IDisposable Members

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // The explicit path has already released everything, so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
