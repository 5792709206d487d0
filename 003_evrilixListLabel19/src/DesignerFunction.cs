using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
	/// <summary>
	/// Represents a custom List &amp; Label function in the Designer
	/// </summary>
	[ToolboxBitmap( typeof( resfinder ), "evrilix.ListLabel19.ListLabel.bmp" )]
	[DebuggerDisplay( "Custom List & Label Function ( {FunctionName} )" )]
	[ComVisible( true )]
	[DefaultProperty( "FunctionName" )]
	[DefaultEvent( "EvaluateFunction" )]
	[DesignTimeVisible( true )]
	[ToolboxItem( false )]
	[CLSCompliantAttribute( true )]
	public sealed class DesignerFunction : Component, IDesignerFunction
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerFunction"/> class
		/// </summary>
		public DesignerFunction()
		{
			// The constructor creates all four parameter objects because GetDescr, GetParaTypes
			// and GetParaValueHint read each of them without a null check. The texts "Parameter 1"
			// to "Parameter 4" become the default value hints.
			Parameter1 = new DesignerFunctionParameter( "Parameter 1" );
			Parameter2 = new DesignerFunctionParameter( "Parameter 2" );
			Parameter3 = new DesignerFunctionParameter( "Parameter 3" );
			Parameter4 = new DesignerFunctionParameter( "Parameter 4" );
			// All is also the DefaultValue declared on ResultType, so the designer treats a fresh
			// instance's result type as unchanged.
			ResultType = LlParamType.All;
		}

		#region COM interface marked "noshowinintellisense"
		/// <summary>
		/// Returns 0 without keeping the job handle or the base pointer; nothing in this class
		/// reads them.
		/// </summary>
		int IDesignerFunction.SetLLJob( int hLLJob, int pLLBase )
		{
			return 0;
		}

		/// <summary>
		/// Only option 1 is acted on. Its value is cast straight to LlLanguage and chooses the
		/// labels in GetParameterTypeText. Other options are ignored but still return 0.
		/// </summary>
		int IDesignerFunction.SetOption( int nOption, int nValue )
		{
			// 1 - LanguageID
			if( nOption == 1 )
			{
				Language = ( LlLanguage )nValue;
			}
			return 0;
		}

		/// <summary>
		/// Reports 0 for every option, including option 1, so the language set through SetOption
		/// cannot be read back here.
		/// </summary>
		int IDesignerFunction.GetOption( int nOption, out int pnValue )
		{
			pnValue = 0;
			return 0;
		}
		#endregion


		#region COM interface ILL19DesignerFunction


		/// <summary>
		/// Like every method of this interface here, this returns 0; results travel only through
		/// the out and ref parameters.
		/// </summary>
		int IDesignerFunction.GetName( out string pbsName )
		{
			pbsName = this.FunctionName;

			return 0;
		}

		/// <summary>
		/// Builds "Name(args)\tResult\tDescription". With English labels, name Sum,
		/// MinimalParameters 1, MaximumParameters 2, and both parameters and the result Double,
		/// this gives "Sum({Numeric}, [{Numeric}])\t{Numeric}\t" followed by the description.
		/// </summary>
		int IDesignerFunction.GetDescr( out string pbsDescr )
		{
			// "{{{0}}}" escapes to literal braces around the type text, for example "{Date}".
			string result = String.Format( "{{{0}}}", this.GetParameterTypeText( this.ResultType ) );

			string args = String.Empty;
			// Only the first MaximumParameters slots are listed; with 0 the parentheses stay
			// empty. Slot n is bracketed as optional when MinimalParameters is below n.
			if( MaximumParameters >= 1 )
			{
				if( this.MinimalParameters < 1 )
				{
					// The first slot has no leading separator; every later slot prepends ", ".
					args += String.Format( "[{{{0}}}]", this.GetParameterTypeText( this.Parameter1.Type ) );
				}
				else
				{
					args += String.Format( "{{{0}}}", this.GetParameterTypeText( this.Parameter1.Type ) );
				}
			}
			if( MaximumParameters >= 2 )
			{
				if( this.MinimalParameters < 2 )
				{
					args += String.Format( ", [{{{0}}}]", this.GetParameterTypeText( this.Parameter2.Type ) );
				}
				else
				{
					args += String.Format( ", {{{0}}}", this.GetParameterTypeText( this.Parameter2.Type ) );
				}
			}
			if( MaximumParameters >= 3 )
			{
				if( this.MinimalParameters < 3 )
				{
					args += String.Format( ", [{{{0}}}]", this.GetParameterTypeText( this.Parameter3.Type ) );
				}
				else
				{
					args += String.Format( ", {{{0}}}", this.GetParameterTypeText( this.Parameter3.Type ) );
				}
			}
			if( MaximumParameters >= 4 )
			{
				if( this.MinimalParameters < 4 )
				{
					args += String.Format( ", [{{{0}}}]", this.GetParameterTypeText( this.Parameter4.Type ) );
				}
				else
				{
					args += String.Format( ", {{{0}}}", this.GetParameterTypeText( this.Parameter4.Type ) );
				}
			}

			pbsDescr = String.Format( "{0}({1})\t{2}\t{3}",
				this.FunctionName, args, result, this.Description );

			return 0;
		}

		/// <summary>
		/// The two arrays are index-aligned: 0 all, 1 numeric, 2 date, 3 text, 4 bool, 5 drawing, 6
		/// barcode. Any language other than German gets the English labels.
		/// </summary>
		private string GetParameterTypeText( LlParamType type )
		{
			string[] langP0 = { "Alle", "Numerisch", "Datum", "Text", "Logisch", "Zeichnung", "Barcode" };
			string[] langP1 = { "All", "Numeric", "Date", "String", "Bool", "Drawing", "Barcode" };

			string[] lang = ( Language == LlLanguage.German ) ? langP0 : langP1;

			switch( type )
			{
				case LlParamType.All:
					return lang[0];
				case LlParamType.Barcode:
					return lang[6];
				case LlParamType.Drawing:
					return lang[5];
				case LlParamType.Bool:
					return lang[4];
				case LlParamType.Date:
					return lang[2];
				case LlParamType.Double:
					return lang[1];
				// A combined flag value matches no case, so it falls through to the text label.
				case LlParamType.String:
				default:
					return lang[3];
			}
		}


		/// <summary>
		/// GroupName is reported as the only group.
		/// </summary>
		int IDesignerFunction.GetGroups( out string pbsGroups )
		{
			pbsGroups = this.GroupName;

			return 0;
		}

		/// <summary>
		/// The description for any requested group is GroupName itself; bsGroup is not consulted.
		/// </summary>
		int IDesignerFunction.GetGroupDescr( string bsGroup, out string pbsDescr )
		{
			pbsDescr = this.GroupName;

			return 0;
		}

		/// <summary>
		/// Both values are passed through as stored; their setters limit each of them to 0..4.
		/// </summary>
		int IDesignerFunction.GetParaCount( out int pnMinParas, out int pnMaxParas )
		{
			pnMinParas = this.MinimalParameters;
			pnMaxParas = this.MaximumParameters;

			return 0;
		}

		/// <summary>
		/// The enum values are cast straight to int, so LlParamType members must carry the numeric
		/// codes the caller expects.
		/// </summary>
		int IDesignerFunction.GetParaTypes( out int pnTypeRes, out int pnTypeArg1, out int pnTypeArg2, out int pnTypeArg3, out int pnTypeArg4 )
		{
			pnTypeRes = ( int )this.ResultType;
			pnTypeArg1 = ( int )this.Parameter1.Type;
			pnTypeArg2 = ( int )this.Parameter2.Type;
			pnTypeArg3 = ( int )this.Parameter3.Type;
			pnTypeArg4 = ( int )this.Parameter4.Type;

			return 0;
		}

		int IDesignerFunction.CheckSyntax( ref string pbsError, out int pnTypeRes, out int pnTypeResLL, ref int pnDecs,
			int nArgs, object VarArg1, object VarArg2, object VarArg3, object VarArg4 )
		{
			// The arguments start from the declared ResultType and the caller's pnDecs. A handler
			// that changes nothing therefore accepts the call with those values.
			CheckFunctionSyntaxEventArgs checkSyntaxEventArgs = new CheckFunctionSyntaxEventArgs(
				ResultType, pnDecs, nArgs,
				VarArg1, VarArg2, VarArg3, VarArg4 );

			OnCheckFunctionSyntax( checkSyntaxEventArgs );

			// On success the error string is null rather than ErrorText. The result type is -1
			// only when the check failed.
			pbsError = checkSyntaxEventArgs.IsValid ? null : checkSyntaxEventArgs.ErrorText;
			pnTypeRes = checkSyntaxEventArgs.IsValid ? ( int )checkSyntaxEventArgs.ResultType : -1;
			// The field type is derived even after a failed check, from whatever ResultType the
			// handler left.
			pnTypeResLL = ( int )DesignerFunction.GetLlFieldTypeFromParamType( checkSyntaxEventArgs.ResultType );
			pnDecs = checkSyntaxEventArgs.DecimalPositions;

			return 0;
		}

		int IDesignerFunction.Execute( out object pVarRes, out int pnTypeRes, out int pnTypeResLL, ref int pnDecs,
			int nArgs, object VarArg1, object VarArg2, object VarArg3, object VarArg4 )
		{
			// With no handler attached, ResultValue stays null, so the call yields an empty string
			// under the declared ResultType.
			EvaluateFunctionEventArgs evaluateFunctionEventArgs = new EvaluateFunctionEventArgs(
			  ResultType, pnDecs, nArgs, VarArg1, VarArg2, VarArg3, VarArg4 );

			OnEvaluateFunction( evaluateFunctionEventArgs );

			// Numeric, date and bool results are passed on as the handler's own object. Every
			// other type, including combined flags, is converted with ToString. A null value
			// becomes an empty string in both branches, even for numeric results.
			if( evaluateFunctionEventArgs.ResultType == LlParamType.Double ||
				evaluateFunctionEventArgs.ResultType == LlParamType.Date ||
				evaluateFunctionEventArgs.ResultType == LlParamType.Bool )
			{
				pVarRes = evaluateFunctionEventArgs.ResultValue != null ? evaluateFunctionEventArgs.ResultValue : String.Empty;
			}
			else
			{
				pVarRes = evaluateFunctionEventArgs.ResultValue != null ? evaluateFunctionEventArgs.ResultValue.ToString() : string.Empty;
			}
			pnTypeRes = ( int )evaluateFunctionEventArgs.ResultType;
			pnTypeResLL = ( int )DesignerFunction.GetLlFieldTypeFromParamType( evaluateFunctionEventArgs.ResultType );
			pnDecs = evaluateFunctionEventArgs.DecimalPositions;

			return 0;
		}

		/// <summary>
		/// The checks compare for equality, so All, String and any combined flag value all map to
		/// Text.
		/// </summary>
		private static LlFieldType GetLlFieldTypeFromParamType( LlParamType type )
		{
			if( type == LlParamType.Barcode )
			{
				return LlFieldType.Barcode;
			}

			if( type == LlParamType.Drawing )
			{
				return LlFieldType.Drawing;
			}

			if( type == LlParamType.Bool )
			{
				return LlFieldType.Boolean;
			}

			if( type == LlParamType.Date )
			{
				return LlFieldType.Date;
			}

			if( type == LlParamType.Double )
			{
				return LlFieldType.Numeric;
			}

			return LlFieldType.Text;
		}

		int IDesignerFunction.GetVisibleFlag( out bool pbVisible )
		{
			pbVisible = this.Visible;

			return 0;
		}

		/// <summary>
		/// nPara is zero-based: 0 reads Parameter1's description and 3 reads Parameter4's. Outside
		/// 0..3 the hint stays empty, but the auto-complete event is still raised with that index.
		/// </summary>
		int IDesignerFunction.GetParaValueHint( int nPara, out string pbsHint, out string pbsTabbedList )
		{
			pbsHint = String.Empty;
			if( nPara >= 0 && nPara <= 3 )
			{
				string[] descriptions = new string[ 4 ] { this.Parameter1.Description, this.Parameter2.Description, this.Parameter3.Description, this.Parameter4.Description };
				pbsHint = descriptions[ nPara ];
			}
			ParameterAutoCompleteEventArgs e = new ParameterAutoCompleteEventArgs( nPara );

			OnParameterAutoComplete( e );

			// The values are joined with tabs into one string; an empty list gives an empty
			// string. ToArray with the String type needs every entry to be a string.
			pbsTabbedList = String.Join( "\t", ( string[] )ArrayList.Adapter( e.Values ).ToArray( typeof( String ) ) );
			return 0;
		}
		#endregion


		string m_FunctionName = String.Empty;
		/// <summary>
		/// Gets or sets the name of the function
		/// </summary>
		[DefaultValue( "" )]
		[Category( "Designer" )]
		[Description( "Name of the designer function" )]
		public string FunctionName
		{
			get
			{
				return m_FunctionName;
			}
			set
			{
				m_FunctionName = value;
			}
		}

		string m_Description = String.Empty;
		/// <summary>
		/// Gets or sets the description of the function
		/// </summary>
		[DefaultValue( "" )]
		[Category( "Designer" )]
		[Description( "Description of the designer function" )]
		public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}

		string m_GroupName = String.Empty;
		/// <summary>
		/// Gets or sets the groupname of the function
		/// </summary>
		[DefaultValue( "" )]
		[Category( "Designer" )]
		[Description( "Name of the designer function group" )]
		public string GroupName
		{
			get
			{
				return m_GroupName;
			}
			set
			{
				m_GroupName = value;
			}
		}

		int m_MinimalParameters;
		/// <summary>
		/// Gets or sets the minimal count of parameters
		/// </summary>
		[Category( "Parameters" )]
		[DefaultValue( 0 )]
		[Description( "Minimal count of parameters" )]
		public int MinimalParameters
		{
			get
			{
				return m_MinimalParameters;
			}
			set
			{
				// The accepted range is 0..4 inclusive, one value per parameter slot.
				if( value < 0 || value > 4 )
				{
					throw new LL_Parameter_Exception( "MinimalParameters must be greater or equal than 0 and smaller than 4" );
				}
				m_MinimalParameters = value;
			}
		}

		int m_MaximumParameters;
		/// <summary>
		/// Gets or sets the maximum count of parameters
		/// </summary>
		[Category( "Parameters" )]
		[DefaultValue( 0 )]
		[Description( "Maximum count of parameters" )]
		public int MaximumParameters
		{
			get
			{
				return m_MaximumParameters;
			}
			set
			{
				// This count decides how many slots GetDescr lists.
				if( value < 0 || value > 4 )
				{
					throw new LL_Parameter_Exception( "MaximumParameters must be greater or equal than 0 and smaller than 4" );
				}
				m_MaximumParameters = value;
			}
		}

		/// <summary>
		/// Gets or sets the first parameter (0)
		/// </summary>
		[Category( "Parameters" )]
		[Description( "First function parameter" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DesignerFunctionParameter Parameter1 { get; set; }

		/// <summary>
		/// Gets or sets the second parameter (1)
		/// </summary>
		[Category( "Parameters" )]
		[Description( "Second function parameter" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DesignerFunctionParameter Parameter2 { get; set; }

		/// <summary>
		/// Gets or sets the third parameter (2)
		/// </summary>
		[Category( "Parameters" )]
		[Description( "Third function parameter" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DesignerFunctionParameter Parameter3 { get; set; }

		/// <summary>
		/// Gets or sets the fourth parameter (3)
		/// </summary>
		[Category( "Parameters" )]
		[Description( "Fourth function parameter" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DesignerFunctionParameter Parameter4 { get; set; }

		/// <summary>
		/// Gets or sets the return type of the function
		/// </summary>
		[Category( "Parameters" )]
		[DefaultValue( LlParamType.All )]
		[Description( "Type of the result value" )]
		public LlParamType ResultType { get; set; }

		bool m_Visible = true;

		/// <summary>
		/// Gets or sets a value that determines whether the desiger function is visible or hidden
		/// </summary>
		[Category( "Designer" )]
		[DefaultValue( true )]
		[Description( "Determines whether the function is visible or hidden" )]
		public bool Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				m_Visible = value;
			}
		}

		/// <summary>
		/// This is set only through SetOption with option 1; until then it holds the enum's default
		/// value.
		/// </summary>
		LlLanguage Language;

		#region Event EvaluateFunction
		private EvaluateFunctionHandler FireEvent;

		/// <summary>
		/// Adds a custom method to evaluate a designer function. The method will be called by List &amp; Label design.
		/// </summary>
		/// <remarks>
		/// Returning another <see cref="LlParamType"/> as defined in LlGetResultType results in an empty result value
		/// </remarks>
		[Description( "Event to evaluate the custom designer functions" )]
		[Browsable( true )]
		public event EvaluateFunctionHandler EvaluateFunction
		{
			// Subscribing combines the handler with the current delegate. The result is swapped in
			// only if no other thread changed the field in the meantime; otherwise the loop
			// retries with the newer value, so concurrent subscriptions are not lost.
			add
			{
				EvaluateFunctionHandler FirstHandler;
				EvaluateFunctionHandler currentHandler;
				do
				{
					FirstHandler = this.FireEvent;
					EvaluateFunctionHandler newHandler = ( EvaluateFunctionHandler )Delegate.Combine( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<EvaluateFunctionHandler>( ref this.FireEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
			// Removal uses the same retry loop. Removing a handler that was never added leaves the
			// delegate unchanged.
			remove
			{
				EvaluateFunctionHandler FirstHandler;
				EvaluateFunctionHandler currentHandler;
				do
				{
					FirstHandler = this.FireEvent;
					EvaluateFunctionHandler newHandler = ( EvaluateFunctionHandler )Delegate.Remove( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<EvaluateFunctionHandler>( ref this.FireEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
		}

		/// <summary>
		/// The field is copied to a local first, so an unsubscribe between the null check and the
		/// call cannot turn it null. Without subscribers nothing runs and the arguments keep their
		/// initial values.
		/// </summary>
		private void OnEvaluateFunction( EvaluateFunctionEventArgs e )
		{
			EvaluateFunctionHandler handler = this.FireEvent;
			if( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion

		#region Event CheckSyntax
		private CheckFunctionSyntaxHandler CheckSyntaxEvent;

		/// <summary>
		/// Adds a custom method to check the syntax for the function beeing called. The check is done when the user enters the function arguments.
		/// </summary>
		/// <remarks>
		/// If the syntax check fails, nothing will be inserted.
		/// </remarks>
		[Description( "Syntax check before evaluating the custom designer functions" )]
		[Browsable( true )]
		public event CheckFunctionSyntaxHandler CheckFunctionSyntax
		{
			// This uses the same compare-exchange retry as EvaluateFunction.
			add
			{
				CheckFunctionSyntaxHandler FirstHandler;
				CheckFunctionSyntaxHandler currentHandler;
				do
				{
					FirstHandler = this.CheckSyntaxEvent;
					CheckFunctionSyntaxHandler newHandler = ( CheckFunctionSyntaxHandler )Delegate.Combine( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<CheckFunctionSyntaxHandler>( ref this.CheckSyntaxEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
			// This uses the same compare-exchange retry as EvaluateFunction.
			remove
			{
				CheckFunctionSyntaxHandler FirstHandler;
				CheckFunctionSyntaxHandler currentHandler;
				do
				{
					FirstHandler = this.CheckSyntaxEvent;
					CheckFunctionSyntaxHandler newHandler = ( CheckFunctionSyntaxHandler )Delegate.Remove( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<CheckFunctionSyntaxHandler>( ref this.CheckSyntaxEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
		}

		/// <summary>
		/// Without a handler IsValid stays true, so every call is accepted.
		/// </summary>
		private void OnCheckFunctionSyntax( CheckFunctionSyntaxEventArgs e )
		{
			CheckFunctionSyntaxHandler handler = this.CheckSyntaxEvent;
			if( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion

		#region Event AutoComplete
		private ParameterAutoCompleteHandler AutoCompleteEvent;

		/// <summary>
		/// Adds a custom method to provideauto compete values for a parameter.
		/// </summary>
		[Description( "Provide auto complete values for function parameters" )]
		[Browsable( true )]
		public event ParameterAutoCompleteHandler ParameterAutoComplete
		{
			// This uses the same compare-exchange retry as EvaluateFunction.
			add
			{
				ParameterAutoCompleteHandler FirstHandler;
				ParameterAutoCompleteHandler currentHandler;
				do
				{
					FirstHandler = this.AutoCompleteEvent;
					ParameterAutoCompleteHandler newHandler = ( ParameterAutoCompleteHandler )Delegate.Combine( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<ParameterAutoCompleteHandler>( ref this.AutoCompleteEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
			// This uses the same compare-exchange retry as EvaluateFunction.
			remove
			{
				ParameterAutoCompleteHandler FirstHandler;
				ParameterAutoCompleteHandler currentHandler;
				do
				{
					FirstHandler = this.AutoCompleteEvent;
					ParameterAutoCompleteHandler newHandler = ( ParameterAutoCompleteHandler )Delegate.Remove( FirstHandler, value );
					currentHandler = System.Threading.Interlocked.CompareExchange<ParameterAutoCompleteHandler>( ref this.AutoCompleteEvent, newHandler, FirstHandler );
				}
				while( currentHandler != FirstHandler );
			}
		}

		/// <summary>
		/// Without a handler Values stays empty, and the tabbed list becomes an empty string.
		/// </summary>
		private void OnParameterAutoComplete( ParameterAutoCompleteEventArgs e )
		{
			ParameterAutoCompleteHandler handler = this.AutoCompleteEvent;
			if( handler != null )
			{
				handler( this, e );
			}
		}
		#endregion
	}
	#region Class DesignerFunctionParameter
	/// <summary>
	/// Provides the definition for a custom List &amp; Label parameter
	/// </summary>
	public class DesignerFunctionParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerFunctionParameter" /> class
		/// </summary>
		public DesignerFunctionParameter()
		{
			Type = LlParamType.All;
			Description = String.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerFunctionParameter" /> class
		/// </summary>
		/// <param name="description" type="string">Value for the <see cref="Description" /> property.</param>
		public DesignerFunctionParameter( string description )
		{
			// The description is stored as given, so a null passed here is kept, unlike in the
			// default constructor.
			Type = LlParamType.All;
			Description = description;
		}

		/// <summary>
		/// Gets or sets the value that determines the data type of a parameter
		/// </summary>
		/// <returns>
		/// Data type of the parameter. You can use combined values. 
		/// </returns>
		[DefaultValue( LlParamType.All )]
		[Description( "Type of the parameter" )]
		public LlParamType Type { get; set; }

		/// <summary>
		/// Provides a descriptive text for the parameter
		/// </summary>
		[DefaultValue( "" )]
		[Description( "Description of the parameter" )]
		public string Description { get; set; }
	}
	#endregion

	#region Class EvaluateFunctionEventArgs
	/// <summary>
	/// Provides data for the <see cref="DesignerFunction.EvaluateFunction"/> event.
	/// </summary>
	public class EvaluateFunctionEventArgs : EventArgs
	{
		int _Parameters;
		object _Parameter1;
		object _Parameter2;
		object _Parameter3;
		object _Parameter4;

		/// <summary>
		/// Initializes a new instance of the <see cref="EvaluateFunctionEventArgs"/> class
		/// </summary>
		/// <param name="resultType" type="string">Value for the <see cref="ResultType" /> property.</param>
		/// <param name="decimalPositions" type="string">Value for the <see cref="DecimalPositions" /> property.</param>
		/// <param name="parameters" type="string">Value for the <see cref="Parameters" /> property.</param>
		/// <param name="parameter1" type="string">Value for the <see cref="Parameter1" /> property.</param>
		/// <param name="parameter2" type="string">Value for the <see cref="Parameter2" /> property.</param>
		/// <param name="parameter3" type="string">Value for the <see cref="Parameter3" /> property.</param>
		/// <param name="parameter4" type="string">Value for the <see cref="Parameter4" /> property.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter4" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter3" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter2" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter1" )]
		public EvaluateFunctionEventArgs( LlParamType resultType, int decimalPositions, int parameters, object parameter1, object parameter2, object parameter3, object parameter4 )
		{
			// DecimalPositions starts as the caller's value and is written back after the event,
			// so leaving it alone keeps the caller's setting.
			ResultType = resultType;
			DecimalPositions = decimalPositions;

			// The argument values are read-only; handlers answer only through ResultValue,
			// ResultType and DecimalPositions.
			this._Parameters = parameters;
			this._Parameter1 = parameter1;
			this._Parameter2 = parameter2;
			this._Parameter3 = parameter3;
			this._Parameter4 = parameter4;
		}

		/// <summary>
		/// Gets or sets the return value for the function call
		/// </summary>
		public object ResultValue { get; set; }

		/// <summary>
		/// Gets or sets the type of the return value as an instance of <see cref="LlParamType"></see>
		/// </summary>
		public LlParamType ResultType { get; set; }

		/// <summary>
		/// Gets or sets the count of decimal positions (only used if ResultType is double)
		/// </summary>
		public int DecimalPositions { get; set; }


		/// <summary>
		/// Gets the count of parameters in the syntax function call
		/// </summary>
		public int Parameters
		{
			get
			{
				return _Parameters;
			}
		}

		/// <summary>
		/// Contains the value of the first parameter in the syntax function call
		/// </summary>
		public object Parameter1
		{
			get
			{
				return _Parameter1;
			}
		}

		/// <summary>
		/// Contains the value of the second parameter in the syntax function call
		/// </summary>
		public object Parameter2
		{
			get
			{
				return _Parameter2;
			}
		}

		/// <summary>
		/// Contains the value of the third parameter in the syntax function call
		/// </summary>
		public object Parameter3
		{
			get
			{
				return _Parameter3;
			}
		}

		/// <summary>
		/// Contains the value of the fourth parameter in the syntax function call
		/// </summary>
		public object Parameter4
		{
			get
			{
				return _Parameter4;
			}
		}
	} // EvaluateFunctionEventArgs
	#endregion

	#region Class CheckFunctionSyntaxEventArgs
	/// <summary>
	/// Provides data for the <see cref="DesignerFunction.CheckFunctionSyntax"/> event.
	/// </summary>
	public class CheckFunctionSyntaxEventArgs : EventArgs
	{
		int _Parameters;
		object _Parameter1;
		object _Parameter2;
		object _Parameter3;
		object _Parameter4;

		/// <summary>
		/// Initializes a new instance of the <see cref="CheckFunctionSyntaxEventArgs"/> class
		/// </summary>
		/// <param name="resultType" type="string">Value for the <see cref="ResultType" /> property.</param>
		/// <param name="decimalPositions" type="string">Value for the <see cref="DecimalPositions" /> property.</param>
		/// <param name="parameters" type="string">Value for the <see cref="Parameters" /> property.</param>
		/// <param name="parameter1" type="string">Value for the <see cref="Parameter1" /> property.</param>
		/// <param name="parameter2" type="string">Value for the <see cref="Parameter2" /> property.</param>
		/// <param name="parameter3" type="string">Value for the <see cref="Parameter3" /> property.</param>
		/// <param name="parameter4" type="string">Value for the <see cref="Parameter4" /> property.</param>
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter1" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter2" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter3" )]
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "parameter4" )]
		public CheckFunctionSyntaxEventArgs( LlParamType resultType, int decimalPositions, int parameters, object parameter1, object parameter2, object parameter3, object parameter4 )
		{
			// IsValid starts true, so a handler must actively reject the call. ErrorText is only
			// passed back when IsValid is false.
			IsValid = true;
			ErrorText = String.Empty;

			ResultType = resultType;
			DecimalPositions = decimalPositions;

			this._Parameters = parameters;
			this._Parameter1 = parameter1;
			this._Parameter2 = parameter2;
			this._Parameter3 = parameter3;
			this._Parameter4 = parameter4;
		}

		/// <summary>
		/// Gets or sets a Boolean that determines if the sytnax check is valid. Default value is <b>true</b>. If the value is <b>false</b> the spoecificed text in the <see cref="ErrorText"/> property will be displayed and nothing will be inserted.
		/// </summary>
		public bool IsValid { get; set; }

		/// <summary>
		/// Gets or sets the return message text if <see cref="IsValid"/> is <b>false</b>
		/// </summary>
		public string ErrorText { get; set; }

		/// <summary>
		/// Gets or sets the return value for the type of the function call
		/// </summary>
		public LlParamType ResultType { get; set; }

		/// <summary>
		/// Gets or sets the count of decimal positions (only used if ResultType is double)
		/// </summary>
		public int DecimalPositions { get; set; }

		/// <summary>
		/// Gets the count of parameters in the syntax function call
		/// </summary>
		public int Parameters
		{
			get
			{
				return _Parameters;
			}
		}

		/// <summary>
		/// Contains the value of the first parameter in the syntax function call. Null (C#) respectively Nothing (VB.NET) if no value was supplied.
		/// </summary>
		public object Parameter1
		{
			get
			{
				return _Parameter1;
			}
		}

		/// <summary>
		/// Contains the value of the second parameter in the syntax function call. Null (C#) respectively Nothing (VB.NET) if no value was supplied.
		/// </summary>
		public object Parameter2
		{
			get
			{
				return _Parameter2;
			}
		}

		/// <summary>
		/// Contains the value of the third parameter in the syntax function call. Null (C#) respectively Nothing (VB.NET) if no value was supplied.
		/// </summary>
		public object Parameter3
		{
			get
			{
				return _Parameter3;
			}
		}

		/// <summary>
		/// Contains the value of the fourth parameter in the syntax function call. Null (C#) respectively Nothing (VB.NET) if no value was supplied.
		/// </summary>
		public object Parameter4
		{
			get
			{
				return _Parameter4;
			}
		}
	} // CheckFunctionSyntaxEventArgs
	#endregion

	#region ParameterAutoCompleteEventArgs
	/// <summary>
	/// Defines the arguments to provide auto complete values for function parameters.
	/// </summary>
	public class ParameterAutoCompleteEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterAutoCompleteEventArgs"/> class.
		/// </summary>
		/// <param name="parameterIndex">Value for the <see cref="ParameterIndex"/> property.</param>
		public ParameterAutoCompleteEventArgs( int parameterIndex )
		{
			ParameterIndex = parameterIndex;
			// Values has no setter, so handlers add to this StringCollection, which takes only
			// strings.
			_Values = new StringCollection();
		}

		/// <summary>
		/// Gets the index of the requested argument
		/// </summary>
		/// <remarks>
		/// The value is between [0..3] respectively 0 (first argument) and 3 (fourth argument)
		/// </remarks>
		public int ParameterIndex
		{
			get;
			set;
		}

		IList _Values;

		/// <summary>
		/// Gets or sets the string based auto complete result values
		/// </summary>
		public IList Values
		{
			get
			{
				return _Values;
			}
		}
	} // ParameterAutoCompleteEventArgs
	#endregion
}
