using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel19.DesignerExtensions
{                                                                               
    /// <summary>
	/// IDesignerObjectNotifySink.
	/// </summary>
	[Guid("3cbae4f5-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] 
    public interface IDesignerObjectNotifySink
    {
	
		/// <summary>
		///	The designer notifies the object to update itself and the view. 
        /// </summary>
        /// <param name="nFlags">
        ///	Contains flags that specify, what the designer expects the object to do.
        /// Can be a combination of some of the following values:<br/>
        /// UPDATE_UPDATELAYOUTBOX: Recalculate the bounding boxes of all objects in the corresponding layer.<br/>
        /// UPDATE_UPDATEVIEW: Update the drawing area.<br/>
        /// UPDATE_UPDATESTATUS: Update the display information in the designer document status window.<br/>
        /// </param>
        /// <param name="bImmediate">	
        ///	If the flag is set to TRUE,	the object needs to
        ///	update itself and the view at the time of the call. If the flag is set to
        ///	FALSE, the designer asks the object to do the updating later. In this
        ///	case, the object should return from UpdateView() immediately and
        ///	restart the updating operation when SetActive is called the next time.
        ///	Constants	
        /// DOUPDATE_IMMEDIATE
        /// DOUPDATE_ASAP
        /// </param>
        /// <returns>
        /// int
        /// </returns>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int UpdateView(int nFlags, [MarshalAs(UnmanagedType.Bool)]bool bImmediate);

		/// <summary>
		///	The object should activate itself and display appropriate GUI elements.
        /// </summary>
        /// <param name="bActive">
        ///	Determines, if the object should be activated (bActive=TRUE) or be
        ///	deactivated (bActive=FALSE).
        ///	</param>
        ///<returns>
        /// int
        /// </returns>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetActive([MarshalAs(UnmanagedType.Bool)]bool bActive);


		/// <summary>
		///	The designer notifies the object to update a parsing error with
        /// formulas/expressions
        /// </summary>
        /// <param name="bsExpr">
		/// Expression as BSTR
        ///	</param>
        /// <param name="bsErrortext">
		/// Text of Error as BSTR
        ///	</param>
        ///<returns>
        /// int
        /// </returns>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int NotifyParsingError(string bsExpr, string bsErrortext);

	}

	
	/// <summary>
	/// IDesignerProperty.
	/// </summary>
	[Guid("3cbae4fc-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
	public interface IDesignerProperty
	{
		/// <summary>
		///	sets the LL-Interface
        /// </summary>
        /// <param name="jobHandle">
		/// LL-Handle
		/// </param>
        /// <param name="baseInterface">
		/// Pointer to Base IDispatch Interface
		/// <remarks>This is an in/out parameter with shouldn't be touched by the dispatch handler</remarks>
        ///	</param>
        /// <returns>
        /// int
        /// </returns>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetLLJob(int jobHandle, IntPtr baseInterface);

	
		/// <summary>
		///	gets the name of the property
        /// </summary>
        ///	<param name="name">
		///	This is an out parameter, must stay in the dispatch interface.
		///	</param>
		/// <returns>
		/// int
		/// </returns>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int GetName([Out]out string name);


		/// <summary>
		///	sets the property item instance.
        /// </summary>
        /// <param name="propertyItem">
		///	IPropertyItem as TYPE IDispatch. IPropertyItem may be NULL. In this case SetPropertyItem is called before the view is removed.
        ///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.Error)]
		int SetPropertyItem([MarshalAs(UnmanagedType.IUnknown)]object propertyItem);
	
	
		/// <summary>
		///	retrives options from LL
        /// </summary>
        /// <param name="optionName">
		///	Optionname e.g. "currency"
		///	</param>
		/// <param name="value">
		///	pointer to LLOPTIONCurrency structure 
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int GetOption([MarshalAs(UnmanagedType.LPWStr)]string optionName, out object value);

	
		/// <summary>
		///	tells the dispatch handler to notify the value is changed (for ex. after editing value within GUI)
        /// </summary>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int NotifyChanged();


		/// <summary>
		///	tells the dispatch handler to notify the button click (for ex. after editing value within textEditor)
        /// </summary>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int NotifyButtonClicked();
	};


	/// <summary>
	/// IDesignerPropertyItem.
	/// </summary>
	[Guid("3cbae4fd-8880-11d2-96a3-0060086fefd3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IDesignerPropertyItem
	{

		/// <summary>
		///	sets the userdefined control flags (REQUESTTYPE_QUERYKEEPFILENAME, REQUESTTYPE_QUERYMULTIPLE, ... )
        /// </summary>
        /// <param name="flags">
		/// int
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetVisibilityFlags(int flags);


		/// <summary>
		///	sets a new boolean value
        /// </summary>
        /// <param name="value">
		/// boolean as Variant
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetValue(ref object value);
		

		/// <summary>
		///	retrieves the globalProperty-value
        /// </summary>
        /// <param name="result">
		/// True wenn property ist global
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int IsConstant([MarshalAs(UnmanagedType.Bool)]ref bool result);


		/// <summary>
		///	retrieves the property-value
        /// </summary>
		/// <param name="evaluated">
		/// if TRUE, the newly evaluated object expression is returned, otherwise the last evaluation.
		///	</param>
        /// <param name="value">
		/// pointer to a variant with the corresponding value
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetValue([MarshalAs(UnmanagedType.Bool)]bool evaluated, [Out] out object value);
	

		/// <summary>
		///	sets the whether the property-item is enabled or not
        /// </summary>
		/// <param name="enabled">
		/// BOOL Enabled
		///	</param>
		/// <returns>
		/// int
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetEnabled([MarshalAs(UnmanagedType.Bool)]bool enabled);
	}


	/// <summary>
	/// IPropertyEnumeration.
	/// </summary>
	[Guid("3cbae4fb-8880-11d2-96a3-0060086fefd3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IPropertyEnumeration
	{
		/// <summary>
		///	Next
        /// </summary>
		/// <param name="size">
		/// int
		///	</param>
		/// <param name="properties">
		/// SAFEARRAY properties
		///	</param>
		/// <param name="count">
		/// int count
		///	</param>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Next(int size,					
			[Out][MarshalAs(UnmanagedType.IUnknown)]out object properties,
			out int count);


		/// <summary>
		///	Skip
        /// </summary>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Skip(int value);
	

		/// <summary>
		///	Reset
        /// </summary>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Reset();


		/// <summary>
		///	Clone
        /// </summary>
		/// <returns>
		/// IPropertyEnumeration
		/// </returns>
		IPropertyEnumeration Clone();
	}
	
	
	/// <summary>
	/// IDictionaryItemsEnumeration.
	/// </summary>
	[Guid("3cbae4fe-8880-11d2-96a3-0060086fefd3")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IDictionaryItemsEnumeration
	{
		/// <summary>
		///	Next
        /// </summary>
		/// <param name="size">
		/// int
		///	</param>
		/// <param name="key">
		/// V_Array key
		///	</param>
		/// <param name="value">
		///	V_Array properties
		///	</param>
		/// <param name="count">
		/// int count
		///	</param>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Next(int size,
			out object key,
			[Out]out string value,			
		    out int count);


		/// <summary>
		///	Skip
        /// </summary>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Skip(int value);

		/// <summary>
		///	Reset
        /// </summary>
		/// <returns>
		/// void
		/// </returns>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		void Reset();
	}
	
	
	/// <summary>
	/// ILlStream.
	/// </summary>
	[Guid("0000000C-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ILlStream
	{
		/// <summary>
		/// This interface carries the standard COM IStream identifier, so the runtime binds its
		/// methods to IStream vtable slots in declaration order, right after the three IUnknown
		/// slots. Read, Write and Seek must stay first and in exactly this order. Inserting,
		/// removing or reordering a method would make every later call land in the wrong native
		/// slot. Only these three slots can be reached through this declaration. Because of
		/// PreserveSig, a failing HRESULT comes back as the int result and is not raised as an
		/// exception, so every caller has to check it. Read copies at most cb bytes into the
		/// unmanaged buffer pv, which the caller allocates, pins and frees; it must hold at least
		/// cb bytes. pcbRead reports how many bytes actually arrived and may be smaller than cb. A
		/// count of zero with a success code means the end of the stream, so loops must stop on
		/// that count rather than on the return value alone.
		/// </summary>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int Read(IntPtr pv, int cb, out int pcbRead);
		/// <summary>
		/// Write takes cb bytes from the caller-owned buffer pv, which must stay valid for the
		/// whole call. pcbWritten gives the number of bytes accepted, and a success result does not
		/// by itself prove that all cb bytes were written. Compare pcbWritten with cb and write the
		/// remaining bytes again when it is short. A cb of zero writes nothing.
		/// </summary>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int Write(IntPtr pv, int cb, out int pcbWritten);	
		/// <summary>
		/// dwOrigin uses the standard stream seek origins: 0 counts from the start, 1 from the
		/// current position and 2 from the end. dlibMove is a signed 64-bit offset, so a negative
		/// value with origin 1 or 2 moves backwards. For example, calling Seek(-4, 2, out pos) on a
		/// 100-byte stream leaves pos at 96. Calling Seek(0, 1, out pos) reads the current position
		/// without moving it. plibNewPosition always receives the absolute position measured from
		/// the start of the stream, whatever origin was used.
		/// </summary>
		[PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
		int Seek(long dlibMove, int dwOrigin, out long plibNewPosition);
	}
}
