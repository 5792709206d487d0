using System;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// DefineElementsCallbackEventArgs
    /// </summary>
    public class DefineElementsEventArgs : EventArgs
    {
        #region fields
        /// <summary>
        /// UserData and IsDesignMode are fixed at construction.
        /// </summary>
        private object _UserData;
        private bool _IsDesignMode;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for this class
        /// </summary>
        /// <param name="userData"></param>
        /// <param name="isDesignMode"></param>
        /// <param name="progressPercent"></param>
        /// <param name="isLastRecord"></param>
        /// <param name="resetProjectState"></param>
        public DefineElementsEventArgs(object userData, bool isDesignMode, int progressPercent, bool isLastRecord, bool resetProjectState)
            : base()
        {
            _UserData = userData;
            _IsDesignMode = isDesignMode;
            // The progress, last-record and reset values can be changed by a handler through their
            // setters.
            ProgressPercent = progressPercent;
            IsLastRecord = isLastRecord;
            ResetProjectState = resetProjectState;
        }
        #endregion

        #region methods
        /// <summary>
        /// UserData
        /// </summary>
        public object UserData
        {
            get { return _UserData; }
        }

        /// <summary>
        /// IsDesignMode
        /// </summary>
        public bool IsDesignMode
        {
            get { return _IsDesignMode; }
        }

        /// <summary>
        /// ProgressPercent
        /// </summary>
        public int ProgressPercent { get; set; }

        /// <summary>
        /// IsLastRecord
        /// </summary>
        public bool IsLastRecord { get; set; }

        /// <summary>
        /// ResetProjectState
        /// </summary>
        public bool ResetProjectState { get; set; }
        #endregion
    }
}
