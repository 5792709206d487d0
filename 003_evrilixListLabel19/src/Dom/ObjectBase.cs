using System;

namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Objects that are a base for all other Report objects.
	/// </summary>
	public class ObjectBase : DomItem
	{
		/// <summary>
		/// Asks the collection for a new engine item of the given type at the index, takes its
		/// handle and parent, then inserts this wrapper at the same index, so the wrapper list and
		/// the engine list stay in step.
		/// </summary>
		protected ObjectBase(string objType, CollectionObjectBases objectCollection, int index)
		{
			// This must run first, because every later property access goes through the handle
			// taken from this item.
			DomItem item = objectCollection.NewItem(index, objType);
			domHandle = item.Handle;
			internalParentComponent = item.Parent;

			// Inserted only after the handle is set, so the collection never holds a wrapper
			// without an engine item behind it.
			objectCollection.Insert(index, this);

			// Records the type string used at creation, for example "Line" or "LLX:LlHTMLObject".
			InternalObjectType = objType;
		}

		/// <summary>
		/// Wraps an engine item that already exists; nothing is created or inserted into a
		/// collection.
		/// </summary>
		internal ObjectBase(string objectType, DomItem item)
            : base(item.Parent, item.Handle)
        {
			InternalObjectType = objectType;
		}

		/// <summary>
		/// Sets/retrieves a value that defines the page break pattern before this object. 
		/// </summary>
		public string BreakBefore
		{
            // Returns an empty string when the engine rejects the call or does not know the
            // property, so a caller cannot tell an unset value from one that is unavailable.
            get 
            { 
                try 
                { 
                    return GetProperty("BreakBefore");
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                    return String.Empty; 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty; 
                }
            }

			// Failures are swallowed, so a write to an object type without this property does
			// nothing and raises no error.
			set
			{
                 try 
                { 
                    SetProperty("BreakBefore", value);
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                }
			}
		}

		/// <summary>
		/// Sets/retrieves the item condition (DRL script) for the object.
		/// </summary>
		public string Condition
		{
            // Same fallback as BreakBefore: an invalid operation or an unknown property reads as
            // an empty string.
            get 
            { 
                try 
                { 
                    return GetProperty("Condition");
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                    return String.Empty; 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty; 
                }
            }

			// Write errors of both kinds are ignored, and the value may not be stored.
			set
			{
                 try 
                { 
                    SetProperty("Condition", value);
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                }
			}
		}

		/// <summary>
		/// Sets/retrieves a condition script (DRL) controling when a ProblemEvent should be triggered.
		/// </summary>
		public string IssueCondition
		{
            // Returns an empty string when the property cannot be read for this object.
            get 
            { 
                try 
                { 
                    return GetProperty("IssueCondition");
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                    return String.Empty; 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty; 
                }
            }

			// An unknown property or an invalid operation leaves the value as it was, with no
			// error.
			set
			{
                 try 
                { 
                    SetProperty("IssueCondition", value);
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                }
			}
		}

		/// <summary>
		/// Sets/retrieves a DRL script that determines whether the object is locked for editing.
		/// </summary>
		public string Locked
		{
            // Same empty-string fallback as the other script properties.
            get 
            { 
                try 
                { 
                    return GetProperty("Locked");
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                    return String.Empty; 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                    return String.Empty; 
                }
            }

			// Ignores both engine errors, so setting this property on an object that lacks it has
			// no effect.
			set
			{
                 try 
                { 
                    SetProperty("Locked", value);
                } 
                catch (LL_InvalidOperation_Exception)
                { 
                } 
                catch (LL_UnknownProperty_Exception)
                {
                }
			}
		}

		/// <summary>
		/// Sets/retrieves a PropertyBookmark object that defines bookmark and outline behavior for this object.
		/// </summary>
        public PropertyBookmark Bookmark { get { return new PropertyBookmark(GetObject("Bookmark")); } }

		/// <summary>
		/// Sets/retrieves a PropertyBookmark object that defines bookmark and outline behavior only for the index of this object.
		/// </summary>
		public PropertyBookmark IndexBookmark { get { return new PropertyBookmark(GetObject("IndexBookmark")); } }

		/// <summary>
		/// Sets/retrieves a DRL script that determines whether the object is readonly.
		/// </summary>
		public string ReadOnly { get { return GetProperty("ReadOnly"); } set { SetProperty("ReadOnly", value); } }


		/// <summary>
		/// Specifies the numeric identifier of the object.
		/// </summary>
		internal int Id { get { return Convert.ToInt32(GetProperty("Id")); } }

		/// <summary>
		/// Specifies the numeric identifier of the layer where the object is located.
		/// </summary>
		public int LayerId { get { return Convert.ToInt32(GetProperty("LayerID")); } set { SetProperty("LayerID", value.ToString()); } }

		/// <summary>
		/// Specifies the numeric identifier of the group where the object is located.
		/// </summary>
		public int GroupId { get { return Convert.ToInt32(GetProperty("GroupID")); } set { SetProperty("GroupID", value.ToString()); } }

		/// <summary>
		/// Specifies how the object is linked to forming a sectional report.
		/// </summary>
		internal int LinkId { get { return Convert.ToInt32(GetProperty("LinkID")); } set { SetProperty("LinkID", value.ToString()); } }

		/// <summary>
		/// Specifies a mask used for sectional reports.
		/// </summary>
		internal int LinkMode { get { return Convert.ToInt32(GetProperty("LinkMode")); } set { SetProperty("LinkMode", value.ToString()); } }

		/// <summary>
		/// Sets/retrieves the internal name of the object.
		/// </summary>		
		public string Name{ get{ return GetProperty("Name"); } set{ SetProperty("Name", value); } }

		/// <summary>
		/// Sets/retrieves a boolean flag that determines whether the object is selected in Designer.
		/// </summary>		
		public string Selected{ get{ return GetProperty("Selected"); } set{ SetProperty("Selected", value); } }

		/// <summary>
		/// The type of this object as returned by List &amp; Label.
		/// </summary>		
		internal string ObjectType{ get{ return GetProperty("ObjectType"); } }


		/// <summary>
		/// The subtype of a List &amp; Label extension object, if this is a List &amp; Label extension.
		/// </summary>		
		internal string ObjectTypeLLX
		{
			// Reads the subtype only for extension objects; for any other ObjectType it returns an
			// empty string and never asks the engine.
			get
			{
				// Compared case-sensitively against the exact string "LLX".
				if (this.ObjectType == "LLX")
					return GetProperty("ObjectTypeLLX");
				else
					return String.Empty;
			}
		}


		/// <summary>
		/// Sets/retrieves a PropertyRect object that defines the size of the object.
		/// </summary>				
		public PropertyRect Position{ get{ return new PropertyRect(GetObject("Position")); } }


		/// <summary>
		/// Clears the link to the parent object.
		/// </summary>
		public void Unlink()
		{
			// 0 is written as the link id to mean no parent link.
			this.LinkId = 0;
		}

		/// <summary>
		/// Links this object with another object.
		/// </summary>
		/// <param name="parentObject">The LinkObject this object is linked to. You can use the CollectionObjectBases CollectionObjectBases.LookupId() method to look for objects with specific ids.</param>
		public void LinkTo(ObjectBase parentObject)
		{
			// The parent id is read from the engine on each call; Convert.ToInt32 throws if the
			// stored id is not numeric.
			this.LinkId   = parentObject.Id;
			// Mode 0 leaves every link and size-adaption flag cleared.
			this.LinkMode = 0;
		}

		/// <summary>
		/// Links this object with another object. This method uses implicit positioning.
		/// </summary>
		/// <param name="parentObject">The LinkObject this object is linked to. You can use the CollectionObjectBases CollectionObjectBases.LookupId() method to look for objects with specific ids.</param>
		/// <param name="verticalLinkType">A value of the LlDomVerticalLinkType enumeration that determines how to vertically link this object.</param>
		/// <param name="verticalSizeAdaptionType">A value of the LlDomVerticalSizeAdaptionType enumeration that determines how to vertically adapt sectional report objects.</param>
		public void LinkTo(ObjectBase parentObject, LlDomVerticalLinkType verticalLinkType, LlDomVerticalSizeAdaptionType verticalSizeAdaptionType)
		{
			// Both horizontal options are passed as None, so only the vertical flags end up in the
			// mask.
			LinkTo(parentObject, verticalLinkType, verticalSizeAdaptionType, LlDomHorizontalLinkType.None, LlDomHorizontalSizeAdaptionType.None);
		}

		/// <summary>
		/// Links this object with another object.
		/// </summary>
		/// <param name="parentObject">The LinkObject this object is linked to. You can use the CollectionObjectBases CollectionObjectBases.LookupId() method to look for objects with specific ids.</param>
		/// <param name="verticalLinkType">A value of the LlDomVerticalLinkType enumeration that determines how to vertically link this object.</param>
		/// <param name="verticalSizeAdaptionType">A value of the LlDomVerticalSizeAdaptionType enumeration that determines how to vertically adapt sectional report objects.</param>
		/// <param name="horizontalLinkType">A value of the LlDomHorizontalLinkType enumeration that determines how to horizontally link this object.</param>
		/// <param name="horizontalSizeAdaptionType">A value of the LlDomHorizontalSizeAdaptionType enumeration that determines how to horizontally adapt sectional report objects.</param>
		public void LinkTo(ObjectBase parentObject, LlDomVerticalLinkType verticalLinkType, LlDomVerticalSizeAdaptionType verticalSizeAdaptionType, 
			LlDomHorizontalLinkType horizontalLinkType, LlDomHorizontalSizeAdaptionType horizontalSizeAdaptionType)
		{
			// The id is written before the mode, so a failure while building the mode still leaves
			// the new link id in place.
			this.LinkId = parentObject.Id;

			// Combines the four enumeration values with bitwise OR into one mask, so each
			// enumeration has to occupy its own bits; overlapping values would merge into one
			// setting.
			this.LinkMode = (int)verticalLinkType
				| (int)verticalSizeAdaptionType
				| (int)horizontalLinkType
				| (int)horizontalSizeAdaptionType;
		}

		/// <summary>
		/// Links this object with another object.
		/// </summary>
		/// <param name="parentObject">The LinkObject this object is linked to. You can use the CollectionObjectBases CollectionObjectBases.LookupId() method to look for objects with specific ids.</param>
		/// <param name="linkMode">An integer value which is combined from values of the LlLinkMode enumeration and determines how to link this object.</param>
		public void LinkTo(ObjectBase parentObject, int linkMode)
		{
			// The caller's mask is stored unchecked, so it must already combine valid flag values.
			this.LinkId = parentObject.Id;
			this.LinkMode = linkMode;
		}

	}


	/// <summary>
	/// Objects that are a used to draw lines.
	/// </summary>
	public class ObjectLine : ObjectBase
	{
		/// <summary>
		/// Each subclass passes its own fixed engine type string to the base constructor.
		/// </summary>
		internal ObjectLine(DomItem item) : base("Line", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectLine object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectLine(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectLine object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectLine(CollectionObjectBases objectCollection, int index) : base("Line", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves the shape color.
		/// </summary>
		public string Color{ get{ return GetProperty("Color"); } set{ SetProperty("Color", value); } }

		/// <summary>
		/// Sets/retrieves the direction of the line
		/// </summary>
		public string LineDirection{ get{ return GetProperty("LineDirection"); } set{ SetProperty("LineDirection", value); } }

		/// <summary>
		/// Sets/retrieves the type of the line.
		/// </summary>
		public string LineType{ get{ return GetProperty("LineType"); } set{ SetProperty("LineType", value); } }

		/// <summary>
		/// Sets/retrieves the width of the line.
		/// </summary>
		public string Width { get { return GetProperty("Width"); } set { SetProperty("Width", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to draw rectangles.
	/// </summary>
	public class ObjectRectangle : ObjectBase
	{
		internal ObjectRectangle(DomItem item) : base("Rectangle", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectRectangle object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectRectangle(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectRectangle object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectRectangle(CollectionObjectBases objectCollection, int index) : base("Rectangle", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves the rounding of the rectangles corners in twips.
		/// </summary>
		public string Rounding { get { return GetProperty("Rounding"); } set { SetProperty("Rounding", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFillingExt object that defines the filling properties.
		/// </summary>
		public PropertyFillingExt Filling { get { return new PropertyFillingExt(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRectangleFrame object that defines the frame properties.
		/// </summary>
		public PropertyRectangleFrame Frame { get { return new PropertyRectangleFrame(GetObject("Frame")); } }

		/// <summary>
		/// Sets/retrieves a PropertyShadow object that defines the shadow properties.
		/// </summary>
		public PropertyShadow Shadow { get { return new PropertyShadow(GetObject("Shadow")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to draw ellipses.
	/// </summary>
	public class ObjectEllipse : ObjectBase
	{
		internal ObjectEllipse(DomItem item) : base("Ellipse", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectEllipse object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectEllipse(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectEllipse object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectEllipse(CollectionObjectBases objectCollection, int index) : base("Ellipse", objectCollection, index)
		{
		}

		/// <summary>
		/// Determines whether the ellipse is to be drawn as a circle.
		/// </summary>
		public string Circle { get { return GetProperty("Circle"); } set { SetProperty("Circle", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFillingExt object that defines the filling properties.
		/// </summary>
		public PropertyFillingExt Filling { get { return new PropertyFillingExt(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRectangleFrame object that defines the frame properties.
		/// </summary>
		public PropertyRectangleFrame Frame { get { return new PropertyRectangleFrame(GetObject("Frame")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to display drawings.
	/// </summary>
	public class ObjectDrawing : ObjectBase
	{
		internal ObjectDrawing(DomItem item) : base("Drawing", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectDrawing object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectDrawing(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectDrawing object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectDrawing(CollectionObjectBases objectCollection, int index) : base("Drawing", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }

		/// <summary>
		/// Sets/retrieves a PropertyDrawingContents object that defines the drawing in the object.
		/// </summary>		
		public PropertyDrawingContents Source { get { return new PropertyDrawingContents(GetObject("Source")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to display text.
	/// </summary>
	public class ObjectText : ObjectBase
	{
		/// <summary>
		/// See <see cref="Paragraphs"/> for more information.
		/// </summary>
		private CollectionParagraphs paragraphCollection;

		/// <summary>
		/// The cached paragraph collection starts empty and is filled on first access to
		/// Paragraphs.
		/// </summary>
		internal ObjectText(DomItem item) : base("Text", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectText object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectText(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectText object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectText(CollectionObjectBases objectCollection, int index) : base("Text", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves a value indicating whether the text is allowed to flow across page boundaries.
		/// </summary>
		public string AllowPageBreak { get { return GetProperty("AllowPageBreak"); } set { SetProperty("AllowPageBreak", value); } }

		/// <summary>
		/// Sets/retrieves a value indicating whether the text is aligned at its bottom.
		/// </summary>
		public string BottomAligned { get { return GetProperty("BottomAligned"); } set { SetProperty("BottomAligned", value); } }

		/// <summary>
		/// Returns a CollectionParagraphs CollectionParagraphs object that contains all the paragraphs in this text object and defines their contents.
		/// </summary>		
        public CollectionParagraphs Paragraphs { 
			// Builds the collection lazily, once per wrapper, and returns the same instance
			// afterwards.
			get
			{
				if (paragraphCollection == null)
				{
					paragraphCollection = new CollectionParagraphs(GetObject("Paragraphs"));
					// Fills the collection from the engine before the first return, so callers
					// never see an unfilled list.
					paragraphCollection.InitializeList();
				}
				
				return paragraphCollection;
			}
		}

		/// <summary>
		/// Sets/retrieves the writing direction for reading and printing.
		/// </summary>
		public string Direction { get { return GetProperty("Direction"); } set { SetProperty("Direction", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFilling object that defines the filling properties.
		/// </summary>
		public PropertyFilling Filling { get { return new PropertyFilling(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to display bar codes.
	/// </summary>
	public class ObjectBarcode : ObjectBase
	{
		internal ObjectBarcode(DomItem item) : base("Barcode", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectBarcode object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectBarcode(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectBarcode object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectBarcode(CollectionObjectBases objectCollection, int index) : base("Barcode", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves the ratio of the bar widths.
		/// </summary>
		public string BarRatio { get { return GetProperty("BarRatio"); } set { SetProperty("BarRatio", value); } }

		/// <summary>
		/// Sets/retrieves the color of the bar codes bars and background.
		/// </summary>
		public string BarColor { get { return GetProperty("BarColor"); } set { SetProperty("BarColor", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFixedBarOptions object that contains some specific properties for barcodes to automatically resize to a fixed size.
		/// </summary>
		public PropertyFixedBarOptions FixedBarOptions { get { return new PropertyFixedBarOptions(GetObject("FixedBarOptions")); } }

		/// <summary>
		/// Sets/retrieves the writing direction for printing.
		/// </summary>
		public string Direction { get { return GetProperty("Direction"); } set { SetProperty("Direction", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFontExt object that defines the font properties of the barcode text if WithText is set to true.
		/// </summary>
		public PropertyFontExt Font { get { return new PropertyFontExt(GetObject("Font")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }

		/// <summary>
		/// Sets/retrieves a PropertyBarcodeSource object that defines the bar code in the object.
		/// </summary>		
		public PropertyBarcodeSource Source { get { return new PropertyBarcodeSource(GetObject("Source")); } }

		/// <summary>
		/// Sets/retrieves a value indicating whether List &amp; Label should ignore the size of the object and draw the bar code with its default size.
		/// </summary>
		public string UseDefSize { get { return GetProperty("UseDefSize"); } set { SetProperty("UseDefSize", value); } }

		/// <summary>
		/// Sets/retrieves a value indicating whether List &amp; Label should draw the bar codes text.
		/// </summary>
		public string WithText { get { return GetProperty("WithText"); } set { SetProperty("WithText", value); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// Objects that are a used to display RTF text.
	/// </summary>
	public class ObjectRtf : ObjectBase
	{
		/// <summary>
		/// The engine type for this class is "RTFText", which differs from the class name.
		/// </summary>
		internal ObjectRtf(DomItem item) : base("RTFText", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectRtf object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectRtf(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectRtf object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectRtf(CollectionObjectBases objectCollection, int index) : base("RTFText", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves a value indicating whether the text is allowed to flow across page boundaries.
		/// </summary>
		public string AllowPageBreak { get { return GetProperty("AllowPageBreak"); } set { SetProperty("AllowPageBreak", value); } }

		/// <summary>
		/// Sets/retrieves the writing direction for reading and printing.
		/// </summary>
		public string Direction { get { return GetProperty("Direction"); } set { SetProperty("Direction", value); } }

		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }


		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRtfSource object that contains the actual RTF data.
		/// </summary>		
		public PropertyRtfSource Source { get { return new PropertyRtfSource(GetObject("Source")); } }


		/// <summary>
		/// Links the source of this object with another objects source.
		/// </summary>
		/// <param name="parentObject">The LinkObject this object is linked to.</param>
		public void SourceLinkTo(ObjectRtf parentObject)
		{
			// Stores the parent's engine id; the general link id and mode are left unchanged.
			this.SourceLinkId = parentObject.Id;
		}

		/// <summary>
		/// Clears the link to the source of the parent object.
		/// </summary>
		public void SourceUnlink()
		{
			// 0 is the id that clears the source link.
			this.SourceLinkId = 0;
		}

		/// <summary>
		/// Specifies the Id of the RTF object whose source is linked to this object.
		/// </summary>
		private int SourceLinkId { set { SetProperty("SourceLinkID", value.ToString()); } }
	}

	/// <summary>
	/// Base class for all input objects.
	/// </summary>
	public abstract class ObjectInputBase : ObjectBase
	{
		/// <summary>
		/// Specifies an ObjectInputBase object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		protected ObjectInputBase(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectInputBase object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		protected ObjectInputBase(CollectionObjectBases objectCollection, int index) : base("Input", objectCollection, index)
		{
		}

		/// <summary>
		/// All input variants share the engine type "Input" and are told apart by the
		/// "InputObjectType" property.
		/// </summary>
		internal ObjectInputBase(DomItem item) : base("Input", item) { }

		/// <summary>
		/// Replaces a plain base copy so that the target can take on the source's input subtype
		/// before properties are copied.
		/// </summary>
		public override void CopyFrom(DomItem source)
		{
			// Any source that is not an input object is rejected before anything is written.
			if (!(source is ObjectInputBase))
				throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");

			// Different input subtypes carry different properties, so the copy goes through a
			// wrapper of the source's subtype.
			if (!Helper.ObjectsAreOfEqualType(this, source))
			{
				ObjectInputBase newThis;

				// Maps the subtype code "0" to "3" onto its wrapper class; the new wrapper shares
				// this object's engine item.
				switch (source.GetProperty("InputObjectType"))
				{
					case "0":
						newThis = new ObjectInputEdit(this);
						break;
					case "1":
						newThis = new ObjectInputCheckbox(this);
						break;
					case "2":
						newThis = new ObjectInputCombobox(this);
						break;
					case "3":
						newThis = new ObjectInputButton(this);
						// The button type is set before the action is read, so the action wrapper
						// reflects a button.
						newThis.SetProperty("InputObjectType", "3");
                        // Be sure to also set the button action type
                        (newThis as ObjectInputButton).Action.ActionType = (source as ObjectInputButton).Action.ActionType;
						break;
					default:
						// Any other code aborts before anything has been copied.
						throw new LL_InvalidOperation_Exception("Invalid InputObjectType");
				}
                // Gives the shared engine item the source's subtype before the copy, so the
                // property set matches the source.
                newThis.SetProperty("InputObjectType", source.GetProperty("InputObjectType"));

				// The new wrapper now has the same type as the source, so this call takes the base
				// copy path and does not recurse again.
				newThis.CopyFrom(source);
				return;
			}

			// Reached only when both objects already have the same type.
			base.CopyFrom(source);
		}

		/// <summary>
		/// Sets/retrieves the tooltip to be displayed when the cursor hovers over an input element.
		/// </summary>
		public string Tooltip { get { return GetProperty("Tooltip"); } set { SetProperty("Tooltip", value); } }
	}

	/// <summary>
	/// Objects that are a used to display input edits.
	/// </summary>
	public class ObjectInputEdit : ObjectInputBase
	{
		internal ObjectInputEdit(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Specifies an ObjectInputEdit object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectInputEdit(CollectionObjectBases objectCollection) : base(objectCollection)
		{
			// Marks the new engine item as an edit; the other input classes set "1", "2" and "3".
			SetProperty("InputObjectType", "0");
		}

		/// <summary>
		/// Specifies an ObjectInputEdit object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectInputEdit(CollectionObjectBases objectCollection, int index) : base(objectCollection, index)
		{
			SetProperty("InputObjectType", "0");
		}


		/// <summary>
		/// Sets/retrieves the horizontal alignment of input values.
		/// </summary>
		public string Alignment { get { return GetProperty("Alignment"); } set { SetProperty("Alignment", value); } }

		/// <summary>
		/// Sets/retrieves the standard value of the input element.
		/// </summary>
		public string DefaultValue { get { return GetProperty("DefaultValueText"); } set { SetProperty("DefaultValueText", value); } }

        /// <summary>
        /// Reports the DefaultValue property as existing, as it is mapped to DefaultValueText.
        /// </summary>
        public override bool PropertyExists(string propertyName)
        {
            // "DefaultValue" counts as existing because the DefaultValue property maps it to
            // "DefaultValueText".
            if(propertyName == "DefaultValue")
                return true;
            return base.PropertyExists(propertyName);
        }

		/// <summary>
		/// Specifies a field name which this object is the input element of.
		/// </summary>
		public string FieldName { get { return GetProperty("FieldName"); } set { SetProperty("FieldName", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFilling object that defines the filling properties.
		/// </summary>
		public PropertyFilling Filling { get { return new PropertyFilling(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFontExt object that defines the font properties of the input values.
		/// </summary>
		public PropertyFontExt Font { get { return new PropertyFontExt(GetObject("Font")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRectangleFrame object that defines the frame properties.
		/// </summary>
		public PropertyRectangleFrame Frame { get { return new PropertyRectangleFrame(GetObject("Frame")); } }

		/// <summary>
		/// Specifies whether an edit's text shall be multiline or single-line.
		/// </summary>
		public string Multiline { get { return GetProperty("Multiline"); } set { SetProperty("Multiline", value); } }

		/// <summary>
		/// Specifies whether input is required in an element.
		/// </summary>
		public string NeedInput { get { return GetProperty("NeedInput"); } set { SetProperty("NeedInput", value); } }

		/// <summary>
		/// Specifies the input verification object for edit fields.
		/// </summary>
		public PropertyInputEditVerification Verification { get { return new PropertyInputEditVerification(GetObject("Verification")); } }



	}

	/// <summary>
	/// Objects that are a used to display input checkboxes.
	/// </summary>
	public class ObjectInputCheckbox : ObjectInputBase
	{
		internal ObjectInputCheckbox(DomItem item)
			: base(item)
		{
		}

		/// <summary>
		/// Specifies an ObjectInputCheckbox object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectInputCheckbox(CollectionObjectBases objectCollection) : base(objectCollection)
		{
			SetProperty("InputObjectType", "1");
		}

		/// <summary>
		/// Specifies an ObjectInputCheckbox object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectInputCheckbox(CollectionObjectBases objectCollection, int index) : base(objectCollection, index)
		{
			SetProperty("InputObjectType", "1");
		}


		/// <summary>
		/// Sets/retrieves the type of the displayed input checkbox.
		/// </summary>
		public string CheckboxType { get { return GetProperty("CheckboxType"); } set { SetProperty("CheckboxType", value); } }

		/// <summary>
		/// Sets/retrieves the standard value of the input element.
		/// </summary>
		public string DefaultValue { get { return GetProperty("DefaultValueBool"); } set { SetProperty("DefaultValueBool", value); } }

		/// <summary>
		/// Specifies a field name which this object is the input element of.
		/// </summary>
		public string FieldName { get { return GetProperty("FieldName"); } set { SetProperty("FieldName", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFilling object that defines the filling properties.
		/// </summary>
		public PropertyFilling Filling { get { return new PropertyFilling(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRectangleFrame object that defines the frame properties.
		/// </summary>
		public PropertyRectangleFrame Frame { get { return new PropertyRectangleFrame(GetObject("Frame")); } }

	}

	/// <summary>
	/// Objects that are a used to display input combo boxes.
	/// </summary>
	public class ObjectInputCombobox : ObjectInputBase
	{
		/// <summary>
		/// Wraps an existing item without setting InputObjectType; the engine's stored value stays
		/// as it is.
		/// </summary>
		internal ObjectInputCombobox(DomItem item) : base(item)
		{
		}

		/// <summary>
		/// Specifies an ObjectInputCombobox object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectInputCombobox(CollectionObjectBases objectCollection) : base(objectCollection)
		{
			SetProperty("InputObjectType", "2");
		}

		/// <summary>
		/// Specifies an ObjectInputCombobox object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectInputCombobox(CollectionObjectBases objectCollection, int index) : base(objectCollection, index)
		{
			SetProperty("InputObjectType", "2");
		}


		/// <summary>
		/// Sets/retrieves the horizontal alignment of input values.
		/// </summary>
		public string Alignment { get { return GetProperty("Alignment"); } set { SetProperty("Alignment", value); } }

		/// <summary>
		/// A list of choice elements and default values.
		/// </summary>
		public string Choices { get { return GetProperty("Choices"); } set { SetProperty("Choices", value); } }

		/// <summary>
		/// Sets/retrieves the standard value of the input element.
		/// </summary>
		public string DefaultValue { get { return GetProperty("DefaultValueText"); } set { SetProperty("DefaultValueText", value); } }

		/// <summary>
		/// Specifies whether the combo box entries list section can be modified.
		/// </summary>
		public string Editable { get { return GetProperty("Editable"); } set { SetProperty("Editable", value); } }

		/// <summary>
		/// Specifies a field name which this object is the input element of.
		/// </summary>
		public string FieldName { get { return GetProperty("FieldName"); } set { SetProperty("FieldName", value); } }

		/// <summary>
		/// Sets/retrieves a PropertyFilling object that defines the filling properties.
		/// </summary>
		public PropertyFilling Filling { get { return new PropertyFilling(GetObject("Filling")); } }

		/// <summary>
		/// Sets/retrieves a PropertyFontExt object that defines the font properties of all entries.
		/// </summary>
		public PropertyFontExt Font { get { return new PropertyFontExt(GetObject("Font")); } }

		/// <summary>
		/// Sets/retrieves a PropertyRectangleFrame object that defines the frame properties.
		/// </summary>
		public PropertyRectangleFrame Frame { get { return new PropertyRectangleFrame(GetObject("Frame")); } }

		/// <summary>
		/// Specifies whether input is required in an element.
		/// </summary>
		public string NeedInput { get { return GetProperty("NeedInput"); } set { SetProperty("NeedInput", value); } }
	}

	/// <summary>
	/// Objects that are a used to display input buttons.
	/// </summary>
	public class ObjectInputButton : ObjectInputBase
	{
        internal ObjectInputButton(DomItem item)
            : base(item)
        {
        }

		/// <summary>
		/// Specifies an ObjectInputButton object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectInputButton(CollectionObjectBases objectCollection) : base(objectCollection)
		{
			SetProperty("InputObjectType", "3");
		}

		/// <summary>
		/// Specifies an ObjectInputButton object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectInputButton(CollectionObjectBases objectCollection, int index) : base(objectCollection, index)
		{
			SetProperty("InputObjectType", "3");
		}

		/// <summary>
		/// Called by the Designer when the internal functionality of an object should be exposed.
		/// </summary>
		internal override void GenerateCode(System.CodeDom.CodeMemberMethod method, string prefix, System.Collections.Hashtable objectNames)
		{
			// Emits statements that rebuild this button, treating the action specially because its
			// runtime type depends on ActionType.
			string objectName = "";

			// A variable for the action is declared only when ActionType is not "0".
			if (this.Action.ActionType != "0")
			{
				objectName = ListLabelCodeDomHelper.GetObjectName(this.Action, ref objectNames, true);

				System.CodeDom.CodeVariableDeclarationStatement v =
					ListLabelCodeDomHelper.DeclareVariables(this.Action.GetType().ToString(), objectName, prefix + ".Action", null);
				method.Statements.Add(v);
			}
						
			// Walks the public properties by reflection: nested DOM items generate their own code,
			// and read-write values are written directly.
			System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();

			foreach (System.Reflection.PropertyInfo property in properties)
			{
				if (property.PropertyType.IsSubclassOf(typeof(DomItem)))
				{
					DomItem item = (DomItem)property.GetValue(this, null);

					// The action is skipped here because the cast statements below write its
					// properties.
					if (item != null && !(item is PropertyInputButtonActionBase))
						item.GenerateCode(method, prefix + "." + property.Name, objectNames);
				}
				else if (property.CanWrite && property.CanRead)
				{
					object currentValue;

					try
					{
						currentValue = property.GetValue(this, null);
					}
					catch (System.Reflection.TargetInvocationException)
					{
						// A string property whose getter throws is skipped; any other type passes
						// the exception on.
						if (property.PropertyType == typeof(string))
							continue;

						throw;
					}

					ListLabelCodeDomHelper.WriteValue(method, property, currentValue, prefix);
				}
			}

			// Looked up again because the block above may not have run when ActionType is "0".
			objectName = ListLabelCodeDomHelper.GetObjectName(this.Action, ref objectNames, true);

			// Generate the cast to access the extended interface properties
			System.CodeDom.CodePropertyReferenceExpression pre;
			System.CodeDom.CodeCastExpression cce;
            System.CodeDom.CodePropertyReferenceExpression pre2;
            System.CodeDom.CodeVariableReferenceExpression vre;
            System.CodeDom.CodeTypeReference ctr;
            System.CodeDom.CodePrimitiveExpression pe;

			System.Reflection.PropertyInfo[] properties2 = this.Action.GetType().GetProperties();

			foreach (System.Reflection.PropertyInfo property2 in properties2)
			{
				// Writes only settable action properties whose current value is not null, reading
				// each value twice.
				if (property2.CanWrite && property2.GetValue(this.Action, null) != null)
				{
					pre = new System.CodeDom.CodePropertyReferenceExpression();
					pre.PropertyName = property2.Name.ToString();

					cce = new System.CodeDom.CodeCastExpression();
                    pre2 = new System.CodeDom.CodePropertyReferenceExpression();
                    pre2.PropertyName = "Action";

                    vre = new System.CodeDom.CodeVariableReferenceExpression();
                    vre.VariableName = prefix;
                    pre2.TargetObject = vre;

                    cce.Expression = pre2;

					// The cast uses the action's ToString text as the target type name.
					ctr = new System.CodeDom.CodeTypeReference(this.Action.ToString());
					cce.TargetType = ctr;
					pre.TargetObject = cce;

					pe = new System.CodeDom.CodePrimitiveExpression();
					// Every value is emitted as a string literal, whatever the property type.
					pe.Value = property2.GetValue(this.Action, null).ToString();

					ListLabelCodeDomHelper.WriteValue(method, pre, pe);
				}
			}
		}

		/// <summary>
		/// Specifies the chapters input button related actions.
		/// </summary>
		public PropertyInputButtonActionBase Action { get { return Helper.SafeButtonActionCast(new PropertyInputButtonActionBase(GetObject("Button"))); } }

		/// <summary>
		/// Sets/retrieves a PropertyFontExt object that defines the font properties.
		/// </summary>
		public PropertyFontExt Font { get { return new PropertyFontExt(GetObject("Font")); } }

		/// <summary>
		/// Sets/retrieves the button text.
		/// </summary>
		public string Text { get { return GetProperty("Text"); } set { SetProperty("Text", value); } }

	}

	/// <summary>
	/// Objects that are a used to display html.
	/// </summary>
	public class ObjectHtml : ObjectBase
	{
        /// <summary>
        /// HTML objects are extension objects, so the type carries the "LLX:" prefix.
        /// </summary>
        internal ObjectHtml(DomItem item)
            : base("LLX:LlHTMLObject", item)
        {
        }

		/// <summary>
		/// Specifies an ObjectHtml object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectHtml(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectHtml object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
        public ObjectHtml(CollectionObjectBases objectCollection, int index) : base("LLX:LlHTMLObject", objectCollection, index)
		{
		}

		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }


		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }

		/// <summary>
		/// Specifies the html code inside the html object (element HTML objects only).
		/// </summary>
		public string Contents { get { return GetProperty("Contents"); } set { SetProperty("Contents", value); } }

		/// <summary>
		/// Specifies the type of html data (element HTML objects only).
		/// </summary>
		public string ContentType { get { return GetProperty("ContentType"); } set { SetProperty("ContentType", value); } }

		/// <summary>
		/// Which value defines where the html control should fit the object size (element HTML objects only).
		/// </summary>
		public string FitToObject { get { return GetProperty("FitToObject"); } set { SetProperty("FitToObject", value); } }
	}

    /// <summary>
    /// Objects that are a report container.
    /// </summary>
    public class ObjectReportContainer : ObjectBase
    {
        /// <summary>
        /// See <see cref="SubItems"/> for more information.
        /// </summary>
        private CollectionSubItemBases subItemCollection;

        internal ObjectReportContainer(DomItem item)
            : base("ReportContainer", item)
        {
        }

        /// <summary>
        /// Specifies an ObjectReportContainer object in the specified collection at the specified index.
        /// </summary>
        /// <param name="objectCollection">The object collection where this object should be created.</param>
        public ObjectReportContainer(CollectionObjectBases objectCollection)
            : this(objectCollection, objectCollection.Count)
        {
        }

        /// <summary>
        /// Specifies an ObjectReportContainer object in the specified collection at the specified index.
        /// </summary>
        /// <param name="objectCollection">The object collection where this object should be created.</param>
        /// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
        public ObjectReportContainer(CollectionObjectBases objectCollection, int index)
            : base("ReportContainer", objectCollection, index)
        {
        }

        /// <summary>
        /// Sets/retrieves a PropertyFontExt object that defines the default font properties.
        /// </summary>
        public PropertyFontExt DefaultFont { get { return new PropertyFontExt(GetObject("DefaultFont")); } }

        /// <summary>
        /// Sets/retrieves a PropertyFillingExt object that defines the filling properties.
        /// </summary>
        public PropertyFillingExt Filling { get { return new PropertyFillingExt(GetObject("Filling")); } }

        /// <summary>
        /// Returns a CollectionSubItemBases CollectionSubItemBases object that contains all the sub items of this container.
        /// </summary>
        public CollectionSubItemBases SubItems
        {
            get
            {
                // Built and filled on first access, then cached in the same way as the paragraph
                // collection of text objects.
                if (this.subItemCollection == null)
                {
                    this.subItemCollection = new CollectionSubItemBases(this.GetObject("SubItems"));
                    this.subItemCollection.InitializeList();
                }
                return this.subItemCollection;
            }
        }

        /// <summary>
        /// Sets/retrieves a PropertyDefaultColumns object that defines the properties of the default column in this container.
        /// </summary>
        public PropertyDefaultColumns DefaultColumns { get { return new PropertyDefaultColumns(GetObject("DefaultColumns")); } }
    }

	/// <summary>
	/// Objects that are a used to display XML images and templates.
	/// </summary>
	public class ObjectTemplate : ObjectBase
	{
		internal ObjectTemplate(DomItem item)
            : base("Template", item)
        {
		}

		/// <summary>
		/// Specifies an ObjectTemplate object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectTemplate(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectTemplate object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectTemplate(CollectionObjectBases objectCollection, int index) : base("Template", objectCollection, index)
		{
		}

		/// <summary>
		/// Sets/retrieves the color information for the drawing object.
		/// </summary>
		public string ColorFade
		{
			get { return GetProperty("ColorFade"); }
			set { SetProperty("ColorFade", value); }
		}


		/// <summary>
		/// Sets/retrieves a value whether the image is resized isotropically.
		/// </summary>
		public string Isotropic
		{
			get { return GetProperty("Isotropic"); }
			set { SetProperty("Isotropic", value); }
		}


		/// <summary>
		/// Sets/retrieves a PropertyDrawingFileInfo object that contains information about the source file of the drawing.
		/// </summary>
		public PropertyDrawingFileInfo FileInfo { get { return new PropertyDrawingFileInfo(GetObject("FileInfo")); } }


		/// <summary>
		/// Defines whether the image is printed on preview.
		/// </summary>
		public string ShowOnPreview { get { return GetProperty("ShowOnPreview"); } set { SetProperty("ShowOnPreview", value); } }
    }

	/// <summary>
	/// Objects that are a used to display cross tabulation.
	/// </summary>
	public class ObjectCrosstab : ObjectBase
	{
		internal ObjectCrosstab(DomItem item) : base("Crosstab", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectCrosstab object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectCrosstab(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectCrosstab object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectCrosstab(CollectionObjectBases objectCollection, int index) : base("Crosstab", objectCollection, index)
        {
            // When the parent binds a DataSet or DataViewManager with automatic master mode on,
            // the constructor raises error -34. This happens after the object has already been
            // inserted into the collection.
            if (this.Parent.AdvancedDataBinding
                && (this.Parent.DataSource is System.Data.DataSet || this.Parent.DataSource is System.Data.DataViewManager)
                && this.Parent.AutoMasterMode != LlAutoMasterMode.None)
            {
                LLException.CheckReturn(-34);
            }
        }
                

		/// <summary>
		/// Sets/retrieves a PropertyFrame object that defines the frame properties.
		/// </summary>
		public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }
		
		/// <summary>
		/// Sets/retrieves a PropertyCrosstabDefinition object that defines the contents of the cross tabulation.
		/// </summary>
		public PropertyCrosstabDefinition Definition { get { return new PropertyCrosstabDefinition(GetObject("Definition")); } }
	}

	/// <summary>
	/// Objects that are used to display charts.
	/// </summary>
	public class ObjectChart : ObjectBase
	{
		internal ObjectChart(DomItem item) : base("Chart", item)
		{
		}

		/// <summary>
		/// Specifies an ObjectChart object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ObjectChart(CollectionObjectBases objectCollection) : this(objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an ObjectChart object in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ObjectChart(CollectionObjectBases objectCollection, int index) : base("Chart", objectCollection, index)
		{
		}

        /// <summary>
        /// Specifies an ObjectChart object in the specified collection at the specified index.
        /// </summary>
        /// <param name="chartType">The type of the chart. Some chart types need chart element descriptions. See LlChartType for more information.</param>
        /// <param name="itemCollection">The object collection where this object should be created.</param>
        /// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
        public ObjectChart(LlChartType chartType, CollectionObjectBases itemCollection, int index) : base("Chart", itemCollection, index)
		{
			// Runs after the base constructor has created and inserted the item, so Definition can
			// already be read.
			Helper.AdjustChartDefinitionSettings(chartType, this.Definition);
		}


        /// <summary>
        /// Sets/retrieves a PropertyChartDefinition object that defines the contents of the chart.
        /// </summary>
        public PropertyChartDefinition Definition { get { return new PropertyChartDefinition(GetObject("Definition")); } }

        /// <summary>
        /// Sets/retrieves a PropertyFrame object that defines the frame properties.
        /// </summary>
        public PropertyFrame Frame { get { return new PropertyFrame(GetObject("Frame")); } }


		/// <summary>
		/// Determines whether this object will be rendered as an image or as graphics primitives when being rendered in the output formats HTML, RTF or PDF.
		/// </summary>
		public string ExportAsPicture { get { return GetProperty("ExportAsPicture"); } set { SetProperty("ExportAsPicture", value); } }
	}

	/// <summary>
	/// An object defined in the extension chapter.
	/// </summary>
	public class ExtensionObject : ObjectBase
	{
		/// <summary>
		/// Prefixes the name with "LLX:"; a name such as "X" gives the type "LLX:X".
		/// </summary>
		internal ExtensionObject(string objectName, DomItem item)
			: base("LLX:" + objectName, item)
        {
        }

		/// <summary>
		/// Specifies an extension object of the type with the specified name in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectName">The name of the requested extension object.</param>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		public ExtensionObject(string objectName, CollectionObjectBases objectCollection) : this(objectName, objectCollection, objectCollection.Count) { }

		/// <summary>
		/// Specifies an extension object of the type with the specified name in the specified collection at the specified index.
		/// </summary>
		/// <param name="objectName">The name of the requested extension object.</param>
		/// <param name="objectCollection">The object collection where this object should be created.</param>
		/// <param name="index">The index within the specified collection where the new object should be inserted. The first item has index 0.</param>
		public ExtensionObject(string objectName, CollectionObjectBases objectCollection, int index) : base("LLX:" + objectName, objectCollection, index)
		{
		}
	}
}
