using System;
using System.IO;
using System.Runtime.InteropServices;

using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Represends a stream for ListLabel or one of its variables.
	/// </summary>
	class LlMemoryStream : MemoryStream
	{
		#region Private constructor
		/// <summary>
		/// Private, so every instance is bound to a native stream.
		/// </summary>
		private LlMemoryStream()
		{
		}
		#endregion
		#region internal constructor
		/// <summary>
		/// Initializes new instance of LlMemoryStream.
		/// </summary>
		/// <param name="llStream"></param>
		public LlMemoryStream(ILlStream llStream)
		{
			_LlStream = llStream;
		}
		#endregion

		#region Private variables
		private ILlStream _LlStream;
		#endregion
		#region Public overridden methods and properties
		/// <summary>
		/// This stream does not support seeking.
		/// </summary>
		public override bool CanSeek
		{
			get
			{
				// Reads and writes pass straight to the native stream and leave the MemoryStream
				// buffer unused, so there is no position to seek to.
				return false;
			}
		}
		/// <summary>
		/// Overridden function to read from memory.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public override int Read(byte[] buffer, int offset, int count)
		{
			// An unmanaged buffer of count bytes is allocated per call. Only the numRead bytes the
			// native stream reports are copied into buffer, starting at offset.
			IntPtr ptr = Marshal.AllocHGlobal(count);
			int numRead;
			_LlStream.Read(ptr, count, out numRead);
			Marshal.Copy(ptr, buffer, offset, numRead);
			Marshal.FreeHGlobal(ptr);
			return numRead;
		}
		/// <summary>
		/// Overridden function to read a byte from stream.
		/// </summary>
		/// <returns></returns>
		public override int ReadByte()
		{
			byte[] b = new byte[1];

			// A read of zero bytes is reported as -1, the end-of-stream value Stream callers
			// expect.
			if (Read(b, 0, 1) > 0)
				return b[0];
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// Overridden function to Write to memory.
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="offset"></param>
		/// <param name="count"></param>
		public override void Write(byte[] buffer, int offset, int count)
		{
			// The bytes are copied to unmanaged memory first because the native stream takes a
			// pointer, not a managed array.
			IntPtr ptr = Marshal.AllocHGlobal(count);
			Marshal.Copy(buffer, offset, ptr, count);
			int numWritten;
			_LlStream.Write(ptr, count, out numWritten);
			Marshal.FreeHGlobal(ptr);
		}
		/// <summary>
		/// Overridden function to write a byte to stream.
		/// </summary>
		/// <param name="value"></param>
		public override void WriteByte(byte value)
		{
			byte[] b = new byte[1]{value};
			Write(b, 0, 1);
		}
		#endregion
	}
}
