/*
 * Holds the settings for one List & Label export: a target format, where the result goes (a path
 * or a stream), the project (a file name or a stream, plus an optional printer settings stream),
 * and a table of extra export options. ListLabelExportOptions keeps those extra options in a
 * Hashtable keyed by option name. Callers may use raw strings or LlExportOption values, which
 * ExportOptionEnum turns into the same dotted names, so both forms reach the same entry.
 * ExportEnumHelper turns an LlExportTarget into the engine's target name and into a file
 * extension. ExportConfiguration's constructors each fill one output/project combination and leave
 * the other members null; ListLabelExportOptions.Clear calls into the engine only when a parent is
 * set.
 */
using System;
using System.IO;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// Collection class for exposing export options using string keys
    /// </summary>
    public class ListLabelExportOptions
    {
        /// <summary>
        /// The owning ListLabel. It may be null, and then Clear skips the engine call; every
        /// ExportConfiguration constructor here passes null.
        /// </summary>
        private readonly ListLabel _parent;                            //Contains the parent ListLabel
        /// <summary>
        /// Maps option name strings to values. String and enum members both write here under the
        /// same key, so Add(LlExportOption.ExportPath, v) and this["Export.Path"] = v set one
        /// entry. The default Hashtable comparer is case-sensitive, so "XLS.FileFormat" and
        /// "Xls.FileFormat" would be two separate entries.
        /// </summary>
        private readonly System.Collections.Hashtable internalHashtable = new System.Collections.Hashtable();

        /// <summary>
        /// Hidden so the only public way to create an instance is the constructor taking a parent,
        /// even though that constructor accepts null.
        /// </summary>
        private ListLabelExportOptions() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListLabelExportOptions"/> class.
        /// </summary>
        /// <param name="parent">The ListLabel parent object.</param>
        public ListLabelExportOptions(
            ListLabel parent
            )
        {
            // There is no null check: a null parent is allowed and turns Clear into a local-only
            // operation.
            _parent = parent;
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            // This is the only place the class talks to the engine. With a parent set, it first
            // calls LlXSetParameter for the Export extension with three empty strings and then
            // drops the local entries; with a null parent only the table is emptied.
            if (_parent != null)
                _parent.Core.LlXSetParameter(LlExtensionType.Export, string.Empty, string.Empty, string.Empty);
            // Runs in both cases, so afterwards Count is 0 and Keys is empty.
            internalHashtable.Clear();
        }

        /// <summary>
        /// Determines whether a specific value was defined
        /// </summary>
        /// <param name="option">The name.</param>
        public bool Contains(string option)
        {
            // Hashtable.Contains throws ArgumentNullException for a null option. Otherwise the
            // lookup is case-sensitive and sees only keys stored through Add or the indexer.
            return internalHashtable.Contains(option);
        }

        /// <summary>
        /// Determines whether a specific value was defined
        /// </summary>
        /// <param name="option">The option</param>
        public bool Contains(LlExportOption option)
        {
            // An enum value with no case in ExportOptionEnum maps to the empty string, so this
            // then checks for an entry stored under "".
            return Contains(ExportOptionEnum.GetString(option));
        }

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> option.
        /// </summary>
        public string this[string option]
        {
            get
            {
                // For a missing key the Hashtable returns null, and calling ToString on it throws
                // NullReferenceException; the same happens if null was stored as the value. Call
                // Contains first when the option may be absent.
                return internalHashtable[option].ToString();
            }
            set
            {
                // The Hashtable indexer adds a new key or overwrites an existing one, so setting
                // never fails on duplicates. A null key throws ArgumentNullException.
                internalHashtable[option] = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.String"/> option.
        /// </summary>
        public string this[LlExportOption option]
        {
            get
            {
                // Translates the enum to its key string and reuses the string indexer, so an
                // absent option gives the same NullReferenceException.
                return this[ExportOptionEnum.GetString(option)];
            }
            set
            {
                // Stores under the translated key. Enum values without a mapping all land on the
                // empty-string key and overwrite one another.
                this[ExportOptionEnum.GetString(option)] = value;
            }
        }

        /// <summary>
        /// Gets the number of user defined elements
        /// </summary>
        public int Count
        {
            get
            {
                // Counts entries in the local table only, whether they were added by string or by
                // enum.
                return internalHashtable.Count;
            }
        }

        /// <summary>
        /// Gets all string defined values.
        /// </summary>
        public System.Collections.ICollection Keys
        {
            get
            {
                // Returns the Hashtable's own key collection, not a snapshot, so it reflects later
                // changes. Changing the options while enumerating it throws
                // InvalidOperationException.
                return internalHashtable.Keys;
            }
        }

        /// <summary>
        /// Adds a new value.
        /// </summary>
        public void Add(string option, string value)
        {
            // Removing first lets Add overwrite an existing option, because Hashtable.Add alone
            // throws ArgumentException on a duplicate key. The result is the same as the string
            // indexer's setter.
            if (this.Contains(option))
                internalHashtable.Remove(option);
            internalHashtable.Add(option, value);
        }

        /// <summary>
        /// Adds a new value.
        /// </summary>
        public void Add(LlExportOption option, string value)
        {
            // Uses the same translation as the enum indexer. For example,
            // Add(LlExportOption.PdfTitle, "Report") stores "Report" under "PDF.Title".
            Add(ExportOptionEnum.GetString(option), value);
        }

    }
    /// <summary>
    /// Translates LlExportOption values into the dotted option names that ListLabelExportOptions
    /// uses as keys.
    /// </summary>
    static class ExportOptionEnum
    {
        public static string GetString(LlExportOption exportOption)
        {
            // Each case returns a fixed name, and casing differs between keys (for example
            // "PDF.JPEGQuality" versus "Picture.JpegEncoding"). Keep every name exactly as
            // written, because stored keys are compared case-sensitively.
            switch (exportOption)
            {
                case LlExportOption.ExportFile:
                    return "Export.File";
                case LlExportOption.ExportPath:
                    return "Export.Path";
                case LlExportOption.ExportAllInOneFile:
                    return "Export.AllInOneFile";
                case LlExportOption.ExportTarget:
                    return "Export.Target";
                case LlExportOption.ExportQuiet:
                    return "Export.Quiet";
                case LlExportOption.ExportShowResult:
                    return "Export.ShowResult";
                case LlExportOption.ExportShowResultAvailable:
                    return "Export.ShowResultAvailable";
                case LlExportOption.ExportSendAsMail:
                    return "Export.SendAsMail";
                case LlExportOption.ExportSendAsMailAvailable:
                    return "Export.SendAsMailAvailable";
                case LlExportOption.ExportMailBody:
                    return "Export.Mail.Body";
                case LlExportOption.ExportMailSecureConnection:
                    return "Export.Mail.SecureConnection";
                case LlExportOption.ExportMailAttachmentList:
                    return "Export.Mail.AttachmentList";
                case LlExportOption.ExportMailSmtpServerTimeOut:
                    return "Export.Mail.SMTP.ServerTimeOut";
                case LlExportOption.ExportMailSmtpServerAddress:
                    return "Export.Mail.SMTP.ServerAddress";
                case LlExportOption.ExportMailSmtpServerPort:
                    return "Export.Mail.SMTP.ServerPort";
                case LlExportOption.ExportMailSmtpUser:
                    return "Export.Mail.SMTP.User";
                case LlExportOption.ExportMailSmtpPassword:
                    return "Export.Mail.SMTP.Password";
                case LlExportOption.ExportMailSmtpProxyType:
                    return "Export.Mail.SMTP.ProxyType";
                case LlExportOption.ExportMailSmtpProxyAddress:
                    return "Export.Mail.SMTP.ProxyAddress";
                case LlExportOption.ExportMailSmtpProxyPort:
                    return "Export.Mail.SMTP.ProxyPort";
                case LlExportOption.ExportMailSmtpProxyUser:
                    return "Export.Mail.SMTP.ProxyUser";
                case LlExportOption.ExportMailSmtpProxyPassword:
                    return "Export.Mail.SMTP.ProxyPassword";
                case LlExportOption.ExportMailSmtpSenderAddress:
                    return "Export.Mail.SMTP.SenderAddress";
                case LlExportOption.ExportMailSmtpSenderName:
                    return "Export.Mail.SMTP.SenderName";
                case LlExportOption.ExportMailSmtpReplyTo:
                    return "Export.Mail.SMTP.ReplyTo";
                case LlExportOption.ExportMailSmtpFrom:
                    return "Export.Mail.SMTP.From";
                case LlExportOption.ExportMailSmtpPopBeforeSmtp:
                    return "Export.Mail.SMTP.POPBeforeSMTP";
                case LlExportOption.ExportMailSmtpServerUser:
                    return "Export.Mail.SMTP.ServerUser";
                case LlExportOption.ExportMailSmtpServerPassword:
                    return "Export.Mail.SMTP.ServerPassword";
                case LlExportOption.ExportMailTo:
                    return "Export.Mail.To";
                case LlExportOption.ExportMailCc:
                    return "Export.Mail.CC";
                case LlExportOption.ExportMailBcc:
                    return "Export.Mail.BCC";
                case LlExportOption.ExportMailProvider:
                    return "Export.Mail.Provider";
                case LlExportOption.ExportMailSubject:
                    return "Export.Mail.Subject";
                case LlExportOption.ExportMailShowDialog:
                    return "Export.Mail.ShowDialog";
                case LlExportOption.ExportMailSendResultAs:
                    return "Export.Mail.SendResultAs";
                case LlExportOption.ExportSaveAsZip:
                    return "Export.SaveAsZIP";
                case LlExportOption.ExportSaveAsZipAvailable:
                    return "Export.SaveAsZIPAvailable";
                case LlExportOption.ExportZipFile:
                    return "Export.ZIPFile";
                case LlExportOption.ExportZipPath:
                    return "Export.ZIPPath";
                case LlExportOption.ExportOnlyTableData:
                    return "Export.OnlyTableData";
                case LlExportOption.ExportSignResult:
                    return "Export.SignResult";
                case LlExportOption.ExportSignResultAvailable:
                    return "Export.SignResultAvailable";
                case LlExportOption.ExportSignatureProvider:
                    return "Export.SignatureProvider";
                case LlExportOption.ExportSignatureProviderOption:
                    return "Export.SignatureProvider.Option";
                case LlExportOption.ExportSignatureFormat:
                    return "Export.SignatureFormat";
                case LlExportOption.PictureJpegEncoding:
                    return "Picture.JpegEncoding";
                case LlExportOption.PictureFormat:
                    return "Picture.Format";
                case LlExportOption.PictureJpegQuality:
                    return "Picture.JPEGQuality";
                case LlExportOption.PictureBitsPerPixel:
                    return "Picture.BitsPerPixel";
                case LlExportOption.UsePosFrame:
                    return "UsePosFrame";
                case LlExportOption.VerbosityRectangle:
                    return "Verbosity.Rectangle";
                case LlExportOption.VerbosityBarcode:
                    return "Verbosity.Barcode";
                case LlExportOption.VerbosityDrawing:
                    return "Verbosity.Drawing";
                case LlExportOption.VerbosityEllipse:
                    return "Verbosity.Ellipse";
                case LlExportOption.VerbosityLine:
                    return "Verbosity.Line";
                case LlExportOption.VerbosityText:
                    return "Verbosity.Text";
                case LlExportOption.VerbosityTextFrames:
                    return "Verbosity.Text.Frames";
                case LlExportOption.VerbosityRtf:
                    return "Verbosity.RTF";
                case LlExportOption.VerbosityRtfFrames:
                    return "Verbosity.RTF.Frames";
                case LlExportOption.VerbosityTable:
                    return "Verbosity.Table";
                case LlExportOption.VerbosityTableCell:
                    return "Verbosity.Table.Cell";
                case LlExportOption.VerbosityTableFrames:
                    return "Verbosity.Table.Frames";
                case LlExportOption.VerbosityLLXObject:
                    return "Verbosity.LLXObject";
                case LlExportOption.VerbosityLLXObjectHtmlObject:
                    return "Verbosity.LLXObject.HTMLObj";
                case LlExportOption.HtmlTitle:
                    return "HTML.Title";
                case LlExportOption.HtmlFormHeader:
                    return "HTML.FormHeader";
                case LlExportOption.HtmlFormFooter:
                    return "HTML.FormFooter";
                case LlExportOption.LayouterPercentaged:
                    return "Layouter.Percentaged";
                case LlExportOption.LayouterFixedPageHeight:
                    return "Layouter.FixedPageHeight";
                case LlExportOption.PdfTitle:
                    return "PDF.Title";
                case LlExportOption.PdfSubject:
                    return "PDF.Subject";
                case LlExportOption.PdfKeywords:
                    return "PDF.Keywords";
                case LlExportOption.PdfAuthor:
                    return "PDF.Author";
                case LlExportOption.PdfEncryptionEncryptFile:
                    return "PDF.Encryption.EncryptFile";
                case LlExportOption.PdfEncryptionEnablePrinting:
                    return "PDF.Encryption.EnablePrinting";
                case LlExportOption.PdfEncryptionEnableChanging:
                    return "PDF.Encryption.EnableChanging";
                case LlExportOption.PdfEncryptionEnableCopying:
                    return "PDF.Encryption.EnableCopying";
                case LlExportOption.PdfEncryptionLevel:
                    return "PDF.Encryption.Level";
                case LlExportOption.PdfOwnerPassword:
                    return "PDF.OwnerPassword";
                case LlExportOption.PdfUserPassword:
                    return "PDF.UserPassword";
                case LlExportOption.PdfFontMode:
                    return "PDF.FontMode";
                case LlExportOption.PdfExcludedFonts:
                    return "PDF.ExcludedFonts";
                case LlExportOption.PdfCompressStreamMethod:
                    return "PDF.CompressStreamMethod";
                case LlExportOption.PdfJpegQuality:
                    return "PDF.JPEGQuality";
                case LlExportOption.PdfPdfAMode:
                    return "PDF.PDFAMode";
                case LlExportOption.PdfDontStackWorldModifications:
                    return "PDF.DontStackWorldModifications";
                case LlExportOption.Resolution:
                    return "Resolution";
                case LlExportOption.TxtFrameChar:
                    return "TXT.FrameChar";
                case LlExportOption.TxtSeparatorChar:
                    return "TXT.SeparatorChar";
                case LlExportOption.TxtIgnoreGroupLines:
                    return "TXT.IgnoreGroupLines";
                case LlExportOption.TxtIgnoreHeaderFooterLines:
                    return "TXT.IgnoreHeaderFooterLines";
                case LlExportOption.TxtCharset:
                    return "TXT.Charset";
                case LlExportOption.TtyEmulation:
                    return "TTY.Emulation";
                case LlExportOption.TtyDestination:
                    return "TTY.Destination";
                case LlExportOption.TtyDefaultFilename:
                    return "TTY.DefaultFilename";
                case LlExportOption.TtyAdvanceAfterPrint:
                    return "TTY.AdvanceAfterPrint";
                case LlExportOption.TiffCompressionType:
                    return "TIFF.CompressionType";
                case LlExportOption.TiffCompressionQuality:
                    return "TIFF.CompressionQuality";
                case LlExportOption.XlsFontScalingPercentage:
                    return "XLS.FontScalingPercentage";
                case LlExportOption.XlsPrintingZoom:
                    return "XLS.PrintingZoom";
                case LlExportOption.XlsIgnoreGroupLines:
                    return "XLS.IgnoreGroupLines";
                case LlExportOption.XlsIgnoreHeaderFooterLines:
                    return "XLS.IgnoreHeaderFooterLines";
                case LlExportOption.XlsIgnoreLineWrapForDataOnlyExport:
                    return "XLS.IgnoreLinewrapForDataOnlyExport";
                case LlExportOption.XlsConvertNumeric:
                    return "XLS.ConvertNumeric";
                case LlExportOption.XlsAllPagesOneSheet:
                    return "XLS.AllPagesOneSheet";
                case LlExportOption.XlsWorksheetName:
                    return "XLS.WorksheetName";
                case LlExportOption.XmlTitle:
                    return "XML.Title";
                case LlExportOption.XhtmlUseAdvancedCss:
                    return "XHTML.UseAdvancedCSS";
                case LlExportOption.XhtmlToolbarType:
                    return "XHTML.ToolbarType";
                case LlExportOption.XhtmlTitle:
                    return "XHTML.Title";
                case LlExportOption.XhtmlUseSeparateCss:
                    return "XHTML.UseSeparateCSS";
                case LlExportOption.JqmTitle:
                    return "JQM.Title";
                case LlExportOption.JqmCDN:
                    return "JQM.CDN";
                case LlExportOption.JqmListDataFilter:
                    return "JQM.ListDataFilter";
                case LlExportOption.JqmUseDividerLines:
                    return "JQM.UseDividerLines";
                case LlExportOption.JqmBaseTheme:
                    return "JQM.BaseTheme";
                case LlExportOption.JqmHeaderTheme:
                    return "JQM.HeaderTheme";
                case LlExportOption.JqmDividerTheme:
                    return "JQM.DividerTheme";
                case LlExportOption.JqmColumnMode:
                    return "JQM.ColumnMode";
                case LlExportOption.DocxFontScalingPercentage:
                    return "DOCX.FontScalingPercentage";
                case LlExportOption.DocxAllPagesOneFile:
                    return "DOCX.AllPagesOneFile";
                case LlExportOption.DocxCellScalingPercentageWidth:
                    return "DOCX.CellScalingPercentageWidth";
                case LlExportOption.DocxCellScalingPercentageHeight:
                    return "DOCX.CellScalingPercentageHeight";
                case LlExportOption.DocxFloatingTableMode:
                    return "DOCX.FloatingTableMode";
                case LlExportOption.SvgTitle:
                    return "SVG.Title";
                // This key uses the prefix "Xls." while the other Excel options use "XLS.", so a
                // string key must match this exact casing to hit the same entry.
                case LlExportOption.XlsFileFormat:
                    return "Xls.FileFormat";
                case LlExportOption.PdfZUGFeRDXmlPath:
                    return "PDF.ZUGFeRDXmlPath";
                case LlExportOption.PdfZUGFeRDModulePath:
                    return "PDF.ZUGFeRDModulePath";
                // Any value without a case, including a newly added enum member, returns the empty
                // string rather than throwing. Add a case here whenever LlExportOption gains a
                // member that should have its own key.
                default:
                    return string.Empty;
            }
        }
    }
    /// <summary>
    /// Converts an LlExportTarget into the engine's target name and into a default file extension.
    /// The two switches are independent, so both must be updated when a target is added.
    /// </summary>
    static class ExportEnumHelper
    {
        public static string GetString(LlExportTarget exportTarget)
        {
            // The raster and metafile formats share the "PICTURE_" prefix followed by a format
            // suffix; for example, Png gives "PICTURE_PNG" and MultiTiff gives
            // "PICTURE_MULTITIFF".
            switch (exportTarget)
            {
                case LlExportTarget.Pdf:
                    return "PDF";
                case LlExportTarget.Html:
                    return "HTML";
                case LlExportTarget.Rtf:
                    return "RTF";
                case LlExportTarget.Bitmap:
                    return "PICTURE_BMP";
                case LlExportTarget.MetaFile:
                    return "PICTURE_EMF";
                case LlExportTarget.Tiff:
                    return "PICTURE_TIFF";
                case LlExportTarget.MultiTiff:
                    return "PICTURE_MULTITIFF";
                case LlExportTarget.Jpeg:
                    return "PICTURE_JPEG";
                case LlExportTarget.Png:
                    return "PICTURE_PNG";
                case LlExportTarget.Xls:
                // Xls and Xlsx share the name "XLS", so the target name alone cannot tell them
                // apart, while GetExtensionFromExportTarget still returns "xls" or "xlsx".
                case LlExportTarget.Xlsx:
                    return "XLS";
                case LlExportTarget.Docx:
                    return "DOCX";
                case LlExportTarget.Xps:
                    return "XPS";
                case LlExportTarget.Mhtml:
                    return "MHTML";
                case LlExportTarget.Xhtml:
                    return "XHTML";
                case LlExportTarget.Jqm:
                    return "JQM";
                case LlExportTarget.Xml:
                    return "XML";
                case LlExportTarget.Text:
                    return "TXT";
                case LlExportTarget.TextLayout:
                    return "TXT_LAYOUT";
                case LlExportTarget.Tty:
                    return "TTY";
                case LlExportTarget.Preview:
                    return "PRV";
                case LlExportTarget.Svg:
                    return "SVG";
                // Unlisted targets yield the empty string, not an exception.
                default:
                    return string.Empty;
            }
        }

        public static string GetExtensionFromExportTarget(LlExportTarget exportTarget)
        {
            // Several targets share an extension: Html, Xhtml and Jqm give "htm", Tiff and
            // MultiTiff give "tif", and Text and TextLayout give "txt".
            switch (exportTarget)
            {
                case LlExportTarget.Pdf:
                    return "pdf";
                case LlExportTarget.Html:
                case LlExportTarget.Xhtml:
                case LlExportTarget.Jqm:
                    return "htm";
                case LlExportTarget.Rtf:
                    return "rtf";
                case LlExportTarget.Bitmap:
                    return "bmp";
                case LlExportTarget.MetaFile:
                    return "emf";
                case LlExportTarget.Tiff:
                case LlExportTarget.MultiTiff:
                    return "tif";
                case LlExportTarget.Jpeg:
                    return "jpg";
                case LlExportTarget.Png:
                    return "png";
                case LlExportTarget.Xls:
                    return "xls";
                case LlExportTarget.Xlsx:
                    return "xlsx";
                case LlExportTarget.Docx:
                    return "docx";
                case LlExportTarget.Xps:
                    return "xps";
                case LlExportTarget.Mhtml:
                    return "mhtml";
                case LlExportTarget.Xml:
                    return "xml";
                case LlExportTarget.Text:
                case LlExportTarget.TextLayout:
                    return "txt";
                case LlExportTarget.Tty:
                    return "tty";
                // Preview output gets the "ll" extension rather than a document format.
                case LlExportTarget.Preview:
                    return "ll";
                case LlExportTarget.Svg:
                    return "svg";
                // Unlisted targets return the empty string, the same fallback GetString uses.
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// A configuration class to allow more customisation with the
    /// </summary>
    public sealed class ExportConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportConfiguration"/> class.
        /// </summary>
        /// <param name="exportTarget">The export target.</param>
        /// <param name="path">The output path.</param>
        /// <param name="projectFile">The LL project.</param>
        public ExportConfiguration(LlExportTarget exportTarget, string path, string projectFile)
        {
            // Path-based output with a project file name; ExportStream, ProjectFileStream and
            // PrinterSettingsStream stay null.
            ExportTarget = exportTarget;
            Path = path;
            ProjectFile = projectFile;
            // Every constructor starts with ShowResult off and BoxType None. Both are plain
            // settable properties, so callers change them after construction.
            ShowResult = false;
            BoxType = LlBoxType.None;
            // The project type is derived from the project file name through
            // LlCore.GetProjectType, unlike the constructors that take the project as a stream,
            // which fix it to List.
            ProjectType = LlCore.GetProjectType(projectFile);
            // The options table gets no parent, so calling Clear on it only empties the local
            // entries and never reaches the engine.
            ExportOptions = new ListLabelExportOptions(null);
        }

        /// <summary>
        /// Chains to the four-argument constructor with a null printer settings stream.
        /// </summary>
        public ExportConfiguration(LlExportTarget exportTarget, string path, Stream projectFileStream) : this(exportTarget, path, projectFileStream, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportConfiguration"/> class.
        /// Use this c'tor for detach projects (eg. zurded)
        /// </summary>
        /// <param name="exportTarget">The export target.</param>
        /// <param name="path">The output path.</param>
        /// <param name="projectFileStream">The LL project.</param>
        public ExportConfiguration(LlExportTarget exportTarget, string path, Stream projectFileStream, Stream printerSettingsStream)
        {
            // Path-based output with the project read from a stream; ProjectFile and ExportStream
            // stay null.
            ExportTarget = exportTarget;
            Path = path;
            ProjectFileStream = projectFileStream;
            // May be null, as it is when this constructor is reached through the three-argument
            // overload.
            PrinterSettingsStream = printerSettingsStream;
            // The stream is not inspected and the type is set to List, so set ProjectType
            // afterwards if the stream holds another kind of project.
            ProjectType = LlProject.List;
            ShowResult = false;
            BoxType = LlBoxType.None;
            // Each configuration gets its own empty options table, so options added for one export
            // are not seen by another ExportConfiguration.
            ExportOptions = new ListLabelExportOptions(null);
        }

        /// <summary>
        /// Chains to the stream-output, stream-project constructor with no printer settings stream.
        /// </summary>
        public ExportConfiguration(LlExportTarget exportTarget, Stream exportStream, Stream projectFileStream) : this(exportTarget, exportStream, projectFileStream, null)
        {
        }

        /// <summary>
        /// Stream output with a project file name; Path, ProjectFileStream and
        /// PrinterSettingsStream stay null.
        /// </summary>
        public ExportConfiguration(LlExportTarget exportTarget, Stream exportStream, string projectFile)
        {
            ExportTarget = exportTarget;
            ExportStream = exportStream;
            ProjectFile = projectFile;
            // As in the path and file-name constructor, the type comes from the file name rather
            // than being fixed to List.
            ProjectType = LlCore.GetProjectType(projectFile);
            ShowResult = false;
            BoxType = LlBoxType.None;
            ExportOptions = new ListLabelExportOptions(null);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportConfiguration"/> class.
        /// Use this c'tor for detach projects (eg. zurded)
        /// </summary>
        /// <param name="exportTarget">The export target.</param>
        /// <param name="exportStream">The output stream.</param>
        /// <param name="projectFileStream">The LL project.</param>
        public ExportConfiguration(LlExportTarget exportTarget, Stream exportStream, Stream projectFileStream, Stream printerSettingsStream)
        {
            // Both output and project are streams. Path and ProjectFile remain null, so code
            // reading this configuration has to check for the stream forms.
            ExportTarget = exportTarget;
            ExportStream = exportStream;
            ProjectFileStream = projectFileStream;
            PrinterSettingsStream = printerSettingsStream;
            // Fixed to List here as well, whatever the stream contains; change ProjectType after
            // construction for other project kinds.
            ProjectType = LlProject.List;
            ShowResult = false;
            BoxType = LlBoxType.None;
            // Like the other constructors, this creates a parentless options table, so its Clear
            // never calls LlXSetParameter.
            ExportOptions = new ListLabelExportOptions(null);
        }

        #region Properties

        /// <summary>
        /// The export target.
        /// </summary>
        public LlExportTarget ExportTarget { get; set; }

        /// <summary>
        /// The LL project.
        /// </summary>
        public string ProjectFile { get; set; }

        /// <summary>
        /// The output path.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The project stream.
        /// Use this stream for detach LL projects.
        /// </summary>
        public Stream ProjectFileStream { get; set; }

        /// <summary>
        /// The printer settings stream.
        /// Use this stream for detach LL printer settings.
        /// </summary>
        public Stream PrinterSettingsStream { get; set; }

        /// <summary>
        /// The output stream
        /// Use this stream for detach LL projects.
        /// </summary>
        public Stream ExportStream { get; set; }

        /// <summary>
        /// Type of the project like List, LL17 allows a wide range of different project types
        /// </summary>
        public LlProject ProjectType { get; set; }

        /// <summary>
        /// Show result after end of export ?
        /// </summary>
        public bool ShowResult { get; set; }

        /// <summary>
        /// Type of the Box
        /// </summary>
        public LlBoxType BoxType { get; set; }

        /// <summary>
        /// Add more customised export options.
        /// Use the LlExportOption constants like in LlXSetParameter
        /// </summary>
        public ListLabelExportOptions ExportOptions { get; set; }
        #endregion
    }

}
