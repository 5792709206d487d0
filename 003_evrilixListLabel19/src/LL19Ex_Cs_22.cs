using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
#pragma warning disable 1591
namespace evrilix.ListLabel19
{
	/// <summary>
	/// Base exception for all List &amp; Label exceptions.
	/// </summary>
	[Serializable()]
	public class ListLabelException : System.Exception
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public ListLabelException() : base() { ; }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message</param>
		public ListLabelException(String message) : base(message) { ; }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">Exception message</param>
		/// <param name="innerException">Inner exception</param>
		public ListLabelException(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Constructor for serialization.
		/// </summary>
		protected ListLabelException(SerializationInfo info, StreamingContext context) : base(info, context) { ; }

		/// <summary>
		/// Gets an Object that references serialized data.
		/// </summary>
		/// <param name="info">Contains serialized object data and provides an extensible mechanism for the 
		/// formatter to save object data.</param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// These keys sit beside the base's own entries. Their names must differ from those
			// base.GetObjectData adds, since SerializationInfo.AddValue throws on a duplicate
			// name.
			info.AddValue("ErrorMessage", this.Message);
			// StackTrace is null for an exception that was never thrown, so the key is then left
			// out.
			if (this.StackTrace != null)
				info.AddValue("StackTrace", this.StackTrace.ToString());
			// The base still writes its own entries, which is what the serialization constructor
			// later restores from.
			base.GetObjectData(info, context);
		}
	}

	/// <summary>
	/// LL Exception: no parent component assigned to host component.
	/// </summary>
	[Serializable()]
	public class NoParentComponentException : ListLabelException
	{
		public NoParentComponentException() : base() { ; }
		public NoParentComponentException(String message) : base(message) { ; }
		public NoParentComponentException(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Each serializable subclass needs this constructor, or deserialization fails. The
		/// ErrorMessage and StackTrace entries are not read back; the base restores the message.
		/// </summary>
		protected NoParentComponentException(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -1, JOb handle wrong
    /// </summary>
	[Serializable()]
	public class LL_Bad_JobHandle_Exception : ListLabelException
	{
		public LL_Bad_JobHandle_Exception() : base() { ; }
		/// <summary>
		/// CheckReturn passes the engine's error text for result code -1 here.
		/// </summary>
		public LL_Bad_JobHandle_Exception(String message) : base(message) { ; }
		public LL_Bad_JobHandle_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		/// <summary>
		/// Needed here for the same reason as in NoParentComponentException, and likewise on every
		/// subclass below.
		/// </summary>
		protected LL_Bad_JobHandle_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -2 (a task is in progress)
    /// </summary>
	[Serializable()]
	public class LL_Task_Active_Exception : ListLabelException
	{
		public LL_Task_Active_Exception() : base() { ; }
		public LL_Task_Active_Exception(String message) : base(message) { ; }
		public LL_Task_Active_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Task_Active_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -3 (wrong object type)
    /// </summary>
	[Serializable()]
	public class LL_Bad_Objecttype_Exception : ListLabelException
	{
		public LL_Bad_Objecttype_Exception() : base() { ; }
		public LL_Bad_Objecttype_Exception(String message) : base(message) { ; }
		public LL_Bad_Objecttype_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Bad_Objecttype_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -4 (print job error)
    /// </summary>
	[Serializable()]
	public class LL_Printing_Job_Exception : ListLabelException
	{
		public LL_Printing_Job_Exception() : base() { ; }
		public LL_Printing_Job_Exception(String message) : base(message) { ; }
		public LL_Printing_Job_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Printing_Job_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -5 (no box)
    /// </summary>
    [Serializable()]
	public class LL_No_Box_Exception : ListLabelException
	{
		public LL_No_Box_Exception() : base() { ; }
		public LL_No_Box_Exception(String message) : base(message) { ; }
		public LL_No_Box_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Box_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -6 (already printing)
    /// </summary>
    [Serializable()]
	public class LL_Already_Printing_Exception : ListLabelException
	{
		public LL_Already_Printing_Exception() : base() { ; }
		public LL_Already_Printing_Exception(String message) : base(message) { ; }
		public LL_Already_Printing_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Already_Printing_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -7 (not printing)
    /// </summary>
    [Serializable()]
	public class LL_Not_Yet_Printing_Exception : ListLabelException
	{
		public LL_Not_Yet_Printing_Exception() : base() { ; }
		public LL_Not_Yet_Printing_Exception(String message) : base(message) { ; }
		public LL_Not_Yet_Printing_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_Not_Yet_Printing_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}

    /// <summary>
    /// LL Exception: retVal = -10 (no project)
    /// </summary>
    [Serializable()]
	public class LL_No_Project_Exception : ListLabelException
	{
		public LL_No_Project_Exception() : base() { ; }
		public LL_No_Project_Exception(String message) : base(message) { ; }
		public LL_No_Project_Exception(String message, Exception innerException) : base(message, innerException) { ; }
		protected LL_No_Project_Exception(SerializationInfo info, StreamingContext context) : base(info, context) { ; }
	}
}
#pragma warning restore 1591
