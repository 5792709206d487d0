using System;
using System.Windows.Forms;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// VariableHelpTextEventArgs
    /// </summary>
    public class VariableHelpTextEventArgs : EventArgs
    {
        private string _Name;


        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="name"></param>
        public VariableHelpTextEventArgs(string name)
        {
            _Name = name;
            // HelpText starts empty rather than null, so a handler that sets nothing returns an
            // empty text.
            HelpText = "";
        }


        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// HelpText
        /// </summary>
        public string HelpText { get; set; }
    }


    /// <summary>
    /// ExpressionErrorEventArgs
    /// </summary>
    public class ExpressionErrorEventArgs : EventArgs
    {
        private string _ErrorText;

        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="errorText"></param>
        public ExpressionErrorEventArgs(string errorText)
        {
            // The error text is read-only for handlers.
            _ErrorText = errorText;
        }


        /// <summary>
        /// ErrorText
        /// </summary>
        public string ErrorText
        {
            get { return _ErrorText; }
        }
    }

    /// <summary>
    /// EvaluateCallbackEventArgs
    /// </summary>
    public class EvaluateEventArgs : EventArgs
    {
        /// <summary>
        /// Every property here reads and writes straight through to the callback data, so changes
        /// end up in CallbackData.
        /// </summary>
        private LlExtFct _CallbackData;

        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="callbackData"></param>
        public EvaluateEventArgs(LlExtFct callbackData)
        {
            _CallbackData = callbackData;
        }

        /// <summary>
        /// CallbackData
        /// </summary>
        public LlExtFct CallbackData
        {
            get { return _CallbackData; }
        }

        /// <summary>
        /// Contents
        /// </summary>
        public string Contents
        {
            get { return _CallbackData.pszContents; }
        }

        /// <summary>
        /// Evaluate
        /// </summary>
        public bool Evaluate
        {
            get { return _CallbackData.bEvaluate; }
        }

        /// <summary>
        /// NewValue
        /// </summary>
        public string NewValue
        {
            get { return _CallbackData.szNewValue; }
            // The value a handler writes is stored in szNewValue of the callback data.
            set { _CallbackData.szNewValue = value; }
        }

        /// <summary>
        /// HasError
        /// </summary>
        public bool HasError
        {
            get { return _CallbackData.bError; }
            // The error flag and ErrorText both go into the callback data, where the caller can
            // read them back.
            set { _CallbackData.bError = value; }
        }

        /// <summary>
        /// ErrorText
        /// </summary>
        public string ErrorText
        {
            get { return _CallbackData.szError; }
            set { _CallbackData.szError = value; }
        }
    }
}
