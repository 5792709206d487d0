/*
 * Holds the state of each button on a preview control's toolbar as a LlButtonState property, every
 * one starting at Default. Each setter stores the new value and then calls the parent control's
 * RefreshToolbar, so a change applies at once; the getters only read the stored field. The
 * ExpandableObjectConverter lets a property grid show the whole set as one expandable property.
 */
using System.ComponentModel;
using System.Drawing.Design;

namespace evrilix.ListLabel19
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ListLabelPreviewButtons
	{
		// Construction

		public ListLabelPreviewButtons(ListLabelPreviewControl parent)
		{
			// Every setter uses the parent, so it must not be null for any property to be
			// assigned; the constructor itself does not check it.
			m_Parent = parent;
			// The states are written straight to the fields rather than through the properties, so
			// construction makes no RefreshToolbar call.
			m_SearchOptions = LlButtonState.Default;
			m_PrintToFax = LlButtonState.Default;
			m_PrintAllPages = LlButtonState.Default;
			m_GotoFirst = LlButtonState.Default;
			m_SendTo = LlButtonState.Default;
			m_PrintCurrentPage = LlButtonState.Default;
			m_GotoPrev = LlButtonState.Default;
			m_GotoLast = LlButtonState.Default;
			m_Exit = LlButtonState.Default;
			m_SaveAs = LlButtonState.Default;
			m_GotoNext = LlButtonState.Default;
			m_SearchNext = LlButtonState.Default;
			m_ZoomTimes2 = LlButtonState.Default;
			m_ZoomRevert = LlButtonState.Default;
			m_SearchStart = LlButtonState.Default;
			m_ZoomReset = LlButtonState.Default;
			m_SearchText = LlButtonState.Default;
			m_PageRange = LlButtonState.Default;
			m_ZoomCombo = LlButtonState.Default;
			m_SlideshowMode = LlButtonState.Default;
			// _previousFile and _nextFile follow the same pattern as the m_ fields despite their
			// different naming.
			_previousFile = LlButtonState.Default;
			_nextFile = LlButtonState.Default;
		}

		// Properties

		public LlButtonState SearchOptions
		{
			get { return m_SearchOptions; }
			// Assigning the same value again still calls RefreshToolbar, since no comparison with
			// the old state is made.
			set { m_SearchOptions = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState PrintToFax
		{
			get { return m_PrintToFax; }
			set { m_PrintToFax = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState PrintAllPages
		{
			get { return m_PrintAllPages; }
			set { m_PrintAllPages = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState GotoFirst
		{
			get { return m_GotoFirst; }
			set { m_GotoFirst = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SendTo
		{
			get { return m_SendTo; }
			set { m_SendTo = value; m_Parent.RefreshToolbar(); }
		}
		public LlButtonState PrintCurrentPage
		{
			get { return m_PrintCurrentPage; }
			set { m_PrintCurrentPage = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState GotoPrev
		{
			get { return m_GotoPrev; }
			set { m_GotoPrev = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState GotoLast
		{
			get { return m_GotoLast; }
			set { m_GotoLast = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState Exit
		{
			get { return m_Exit; }
			set { m_Exit = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SaveAs
		{
			get { return m_SaveAs; }
			set { m_SaveAs = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState GotoNext
		{
			get { return m_GotoNext; }
			set { m_GotoNext = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SearchNext
		{
			get { return m_SearchNext; }
			set { m_SearchNext = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState ZoomTimes2
		{
			get { return m_ZoomTimes2; }
			set { m_ZoomTimes2 = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState ZoomRevert
		{
			get { return m_ZoomRevert; }
			set { m_ZoomRevert = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SearchStart
		{
			get { return m_SearchStart; }
			set { m_SearchStart = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState ZoomReset
		{
			get { return m_ZoomReset; }
			set { m_ZoomReset = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SearchText
		{
			get { return m_SearchText; }
			set { m_SearchText = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState PageRange
		{
			get { return m_PageRange; }
			set { m_PageRange = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState ZoomCombo
		{
			get { return m_ZoomCombo; }
			set { m_ZoomCombo = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState SlideshowMode
		{
			get { return m_SlideshowMode; }
			set { m_SlideshowMode = value; m_Parent.RefreshToolbar(); }
		}

		/// <summary>
		/// Setting several buttons in a row causes one RefreshToolbar call per assignment.
		/// </summary>
		public LlButtonState PreviousFile
		{
			get { return _previousFile; }
			set { _previousFile = value; m_Parent.RefreshToolbar(); }
		}

		public LlButtonState NextFile
		{
			get { return _nextFile; }
			set { _nextFile = value; m_Parent.RefreshToolbar(); }
		}

		// private fields

		ListLabelPreviewControl m_Parent;
		/// <summary>
		/// Backing fields, one per property; after construction only the setters change them.
		/// </summary>
		LlButtonState m_SearchOptions;
		LlButtonState m_PrintToFax;
		LlButtonState m_PrintAllPages;
		LlButtonState m_GotoFirst;
		LlButtonState m_SendTo;
		LlButtonState m_PrintCurrentPage;
		LlButtonState m_GotoPrev;
		LlButtonState m_GotoLast;
		LlButtonState m_Exit;
		LlButtonState m_SaveAs;
		LlButtonState m_GotoNext;
		LlButtonState m_SearchNext;
		LlButtonState m_ZoomTimes2;
		LlButtonState m_ZoomRevert;
		LlButtonState m_SearchStart;
		LlButtonState m_ZoomReset;
		LlButtonState m_SearchText;
		LlButtonState m_PageRange;
		LlButtonState m_ZoomCombo;
		LlButtonState m_SlideshowMode;
		LlButtonState _previousFile;
		LlButtonState _nextFile;
	}
}
