using System;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Gives managed code read and write access to a native variant. It never frees the variant; it
    /// only reads it once and writes it back.
    /// </summary>
    internal class NativeVariantWrapper : IDisposable
    {
        #region Private members

        private object _object;
        private IntPtr _variant;
   
        private Boolean disposed = false;

        #endregion

        #region Constructor

        public NativeVariantWrapper(IntPtr variant)
        {
            _variant = variant;

            //if variant is null, there is no need to retrieve an object
            if (variant != IntPtr.Zero)
            {
                // The value is read once here. Object is not refreshed from the variant
                // afterwards.
                _object = Marshal.GetObjectForNativeVariant(variant);
            }
        }

        #endregion

        #region Public members

        /// <summary>
        /// Encapsulates the unmanaged variant object.
        /// </summary>
        public object Object
        {
            get { return _object; }
            set { _object = value; }
        }

        #endregion

        #region Public helper methods

        /// <summary>
        /// Saves the object to the native variant object, which was assigned by the constructor.
        /// </summary>
        public void SaveValue()
        {
            if (_variant != IntPtr.Zero)
            {
                // Overwrites the variant in place with the current Object.
                Marshal.GetNativeVariantForObject(_object, _variant);
            }
        }

        #endregion

        #region IDisposable pattern

        /// <summary>
        /// Implementation of the dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~NativeVariantWrapper()
        {
            Dispose(false);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposed)
            {
                // The value is written back only on an explicit Dispose. The finalizer path leaves
                // the native memory untouched.
                if (disposing)
                {
                    SaveValue();
                }
                disposed = true;
            }
        }


        #endregion
    }
}
