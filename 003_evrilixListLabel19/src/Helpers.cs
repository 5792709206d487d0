/*
 * Bridges .NET streams and COM IStream in both directions, and limits what a BinaryFormatter may
 * build. StreamWrapper forwards IStream calls to a given Stream. MemoryStreamWrapper is itself a
 * MemoryStream that also answers IStream calls. ComStreamWrapper goes the other way, turning
 * Stream calls into IStream calls. StoredValueBinder resolves each type name handed to it and
 * refuses types outside a short allowed set.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Holds a caller's Stream and answers IStream calls with it; reads, writes, seeks and size
    /// changes all act on that stream and move its position.
    /// </summary>
    [Guid("EB6EE2AB-5FE7-4467-AD4F-52656F8E1854")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    internal class StreamWrapper : IStream
    {

        #region Private properties

        private Stream _originalStream;

        #endregion

        #region constructor

        /// <summary>
        /// A null stream is refused at once, so later members can use the field without a null
        /// check.
        /// </summary>
        public StreamWrapper(Stream stream)
        {
            if (stream != null)
            {
                this._originalStream = stream;
            }
            else
            {
                throw new ArgumentNullException("stream");
            }
        }

        #endregion

        #region IStream Members

        public void Clone(out IStream ppstm)
        {
            throw new NotImplementedException();
        }

        public void Commit(int grfCommitFlags)
        {
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            throw new NotImplementedException();
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        /// <summary>
        /// The COM caller's buffer is filled from its start. The actual count, which may be less
        /// than cb at the end of the stream, is written back only when the caller passed a result
        /// pointer.
        /// </summary>
        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int length = _originalStream.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, length);
        }

        public void Revert()
        {
            throw new NotImplementedException();
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            // The cast relies on the IStream seek origins set, current and end having the same
            // values 0, 1 and 2 as SeekOrigin.Begin, Current and End.
            long pos = _originalStream.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, pos);
        }

        public void SetSize(long libNewSize)
        {
            _originalStream.SetLength(libNewSize);
        }

        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
            // Only the size is filled in; every other STATSTG field keeps its default.
            pstatstg.cbSize = _originalStream.Length;
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            _originalStream.Write(pv, 0, cb);
            // Stream.Write either writes all bytes or throws, so cb is reported as the written
            // count.
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        #endregion
    }

    /// <summary>
    /// Gives the same IStream answers as StreamWrapper, but over its own MemoryStream contents, so
    /// one object can be used as a .NET stream and handed to COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisibleAttribute(true)]
    [Guid("EB6EE2AB-5FE7-4467-AD4F-52656F8E1854")]
    internal class MemoryStreamWrapper : MemoryStream, IStream
    {
        #region IStream Members

        public void Clone(out IStream ppstm)
        {
            throw new NotImplementedException();
        }

        public void Commit(int grfCommitFlags)
        {
        }

        public void CopyTo(IStream pstm, long cb, IntPtr pcbRead, IntPtr pcbWritten)
        {
            throw new NotImplementedException();
        }

        public void LockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void Read(byte[] pv, int cb, IntPtr pcbRead)
        {
            int length = base.Read(pv, 0, cb);
            if (pcbRead != IntPtr.Zero)
                Marshal.WriteInt32(pcbRead, length);
        }

        public void Revert()
        {
            throw new NotImplementedException();
        }

        public void Seek(long dlibMove, int dwOrigin, IntPtr plibNewPosition)
        {
            long pos = base.Seek(dlibMove, (SeekOrigin)dwOrigin);
            if (plibNewPosition != IntPtr.Zero)
                Marshal.WriteInt64(plibNewPosition, pos);
        }

        public void SetSize(long libNewSize)
        {
            throw new NotImplementedException();
        }

        public void Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, int grfStatFlag)
        {
            pstatstg = new System.Runtime.InteropServices.ComTypes.STATSTG();
            pstatstg.cbSize = Length;
        }

        public void UnlockRegion(long libOffset, long cb, int dwLockType)
        {
        }

        public void Write(byte[] pv, int cb, IntPtr pcbWritten)
        {
            base.Write(pv, 0, cb);
            if (pcbWritten != IntPtr.Zero)
                Marshal.WriteInt32(pcbWritten, cb);
        }

        #endregion
    }

    /// <summary>
    /// Exposes a COM IStream as a .NET Stream, the reverse of StreamWrapper. The counts and
    /// positions the IStream reports go through one small unmanaged buffer.
    /// </summary>
    internal class ComStreamWrapper : Stream
    {
        private IStream _originalStream;
        /// <summary>
        /// Eight bytes fit both the 32-bit counts of Read and the 64-bit positions of Seek. The
        /// buffer is shared by all calls on the instance: each call clears it before the COM call
        /// and reads it right after.
        /// </summary>
        private IntPtr _resultBuffer = Marshal.AllocHGlobal(sizeof(long));

        public ComStreamWrapper(IStream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");
            _originalStream = stream;
        }

        public override bool CanRead { get { return true; } }

        public override bool CanSeek { get { return true; } }

        public override bool CanWrite { get { return true; } }

        public override long Length
        {
            get
            {
                System.Runtime.InteropServices.ComTypes.STATSTG statstg;
                // 1 is STATFLAG_NONAME: only the size is wanted.
                _originalStream.Stat(out statstg, 1);
                return statstg.cbSize;
            }
        }

        public override long Position
        {
            // Seeking by 0 from the current position returns the position without moving it.
            get { return Seek(0, SeekOrigin.Current); }
            set { Seek(value, SeekOrigin.Begin); }
        }

        public override void Flush()
        {
            _originalStream.Commit(0);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // IStream reads into the start of its array, so an offset needs a temporary buffer.
            byte[] target = (offset == 0) ? buffer : new byte[count];
            // Clearing first means a COM stream that leaves the count unset yields 0 rather than a
            // stale value.
            Marshal.WriteInt32(_resultBuffer, 0);
            _originalStream.Read(target, count, _resultBuffer);
            int read = Marshal.ReadInt32(_resultBuffer);
            // Example: with offset 10 and count 4, the read goes into a new four-byte array, and
            // only the bytes actually read are copied to buffer[10] onward.
            if (target != buffer)
                Array.Copy(target, 0, buffer, offset, read);
            return read;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            Marshal.WriteInt64(_resultBuffer, 0);
            _originalStream.Seek(offset, (int)origin, _resultBuffer);
            return Marshal.ReadInt64(_resultBuffer);
        }

        public override void SetLength(long value)
        {
            _originalStream.SetSize(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] source = buffer;
            if (offset != 0)
            {
                source = new byte[count];
                Array.Copy(buffer, offset, source, 0, count);
            }
            // The written count that the COM stream reports lands in _resultBuffer but is not read
            // back.
            _originalStream.Write(source, count, _resultBuffer);
        }

        protected override void Dispose(bool disposing)
        {
            // Zeroing the pointer after freeing it makes a second Dispose skip the free.
            if (_resultBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_resultBuffer);
                _resultBuffer = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Lets the BinaryFormatter build only the types a stored value is made of: primitives, enums,
    /// strings, Hashtables and arrays of these, and the types of the assembly that stored it. Any
    /// other type in the stream is refused with a SerializationException.
    /// </summary>
    internal class StoredValueBinder : SerializationBinder
    {
        private Assembly _ownAssembly;

        public StoredValueBinder(Assembly ownAssembly)
        {
            _ownAssembly = ownAssembly;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            // A type from an assembly with the same simple name as the storing assembly is looked
            // up in that assembly itself, ignoring the version and key in the stored name. Any
            // other type is resolved by its assembly-qualified name.
            Type type = new AssemblyName(assemblyName).Name == _ownAssembly.GetName().Name ? _ownAssembly.GetType(typeName) : Type.GetType(typeName + ", " + assemblyName);
            Type elementType = type;
            // Arrays are unwrapped to their innermost element, so string[][] is checked as string
            // and Hashtable[] as Hashtable.
            while (elementType != null && elementType.IsArray)
                elementType = elementType.GetElementType();
            // A type name that cannot be resolved leaves elementType null and is refused as well.
            if (elementType == null || !(elementType.Assembly == _ownAssembly || elementType.IsPrimitive || elementType.IsEnum || elementType == typeof(string) || elementType == typeof(Hashtable)))
                throw new SerializationException("The stored value holds a type that may not be read: " + typeName);
            // The array type itself is returned, not the element type that was checked.
            return type;
        }
    }
}
