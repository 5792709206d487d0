/*
 * Reads and writes the file extensions List & Label uses for its three project kinds and three
 * file kinds, through the string options of a parent LlCore. Both public methods first clear the
 * NoNameInTitle flag from the project type. They then map the project and file type pair to one of
 * nine option keys, and any other pair throws ArgumentException. Setting an extension first checks
 * it against all nine current values and refuses a duplicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// This class provides a possibility to access the List &amp; Label file extensions settings.
    /// </summary>
    public sealed class FileExtensions
    {
        /// <summary>
        /// Every read and write goes through this core; it is set only by the internal constructor,
        /// so instances can be created only within this assembly.
        /// </summary>
        private LlCore _parentCore;

        //Disable Implicit Constructor
        private FileExtensions() { }

        /// <summary>
        /// Constructor, that assigns the parent object.
        /// </summary>
        /// <param name="parentCore">Parent core.</param>
        internal FileExtensions(LlCore parentCore) { this._parentCore = parentCore; }

        /// <summary>
        /// This function assigns a file extension for the specifc List &amp; Label project type and file type.
        /// </summary>
        /// <param name="projectType">The List &amp; Label project type. This can either be List&amp;Label, List&amp;Label Card or List&amp;Label Label</param>
        /// <param name="fileType">The List &amp; Label file type. This can either be a project file, a sketch file or a printer settings file</param>
        /// <param name="extension">The new file extension. Note, that this must be a three char extension</param>
        public void SetFileExtension(LlProject projectType, LlFileType fileType, string extension)
        {
            // This check runs before the project and file types are validated, so a taken
            // extension raises LL_FileExists_Exception even when the types are invalid. It covers
            // all nine slots, including the one being set, so writing the value a slot already
            // holds also throws.
            if (FileExtensionExists(extension))
            {
                // The caller has to pick an extension not used by any project kind or file kind on
                // this core.
                throw new LL_FileExists_Exception("File extension is still existing in List & Label. Choose another one.");
            }

            // Clearing the flag lets a combined value match the plain cases: List combined with
            // NoNameInTitle is handled as List.
            if ((projectType & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
            {
                projectType &= ~LlProject.NoNameInTitle;
            }

            // A value that is still not exactly Card, List or Label after the flag is cleared
            // falls to the default branch and throws.
            switch (projectType)
            {
                // Each project kind maps the three file kinds to its own three option keys; the
                // Card, List and Label blocks differ only in their key prefix.
                case LlProject.Card:
                    switch (fileType)
                    {
                        // Project, Sketch and PrinterSettings each have their own key, so one
                        // project kind uses three separate extensions.
                        case LlFileType.Project:
                            _parentCore.LlSetOptionString(LlOptionString.Card_ProjectFileExtension, extension);
                            break;
                        case LlFileType.Sketch:
                            _parentCore.LlSetOptionString(LlOptionString.Card_SketchFileExtension, extension);
                            break;
                        case LlFileType.PrinterSettings:
                            _parentCore.LlSetOptionString(LlOptionString.Card_PrinterSettingsFileExtension, extension);
                            break;
                        // An LlFileType other than Project, Sketch or PrinterSettings throws here,
                        // before any option has been written.
                        default:
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                case LlProject.List:
                    switch (fileType)
                    {
                        case LlFileType.Project:
                            _parentCore.LlSetOptionString(LlOptionString.List_ProjectFileExtension, extension);
                            break;
                        case LlFileType.Sketch:
                            _parentCore.LlSetOptionString(LlOptionString.List_SketchFileExtension, extension);
                            break;
                        case LlFileType.PrinterSettings:
                            _parentCore.LlSetOptionString(LlOptionString.List_PrinterSettingsFileExtension, extension);
                            break;
                        default:
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                case LlProject.Label:
                    switch (fileType)
                    {
                        case LlFileType.Project:
                            _parentCore.LlSetOptionString(LlOptionString.Label_ProjectFileExtension, extension);
                            break;
                        case LlFileType.Sketch:
                            _parentCore.LlSetOptionString(LlOptionString.Label_SketchFileExtension, extension);
                            break;
                        case LlFileType.PrinterSettings:
                            _parentCore.LlSetOptionString(LlOptionString.Label_PrinterSettingsFileExtension, extension);
                            break;
                        default:
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                default:
                    throw new ArgumentException("Invalid List & Label project type.");
            }
        }

        /// <summary>
        /// This function returns the configure file extension for a specific List &amp; label project type.
        /// </summary>
        /// <param name="projectType">The List &amp; Label project type. This can either be List&amp;Label, List&amp;Label Card or List&amp;Label Label</param>
        /// <param name="fileType">The List &amp; Label file type. This can either be a project file, a sketch file or a printer settings file</param>
        public string GetFileExtension(LlProject projectType, LlFileType fileType)
        {
            // Same flag handling as in SetFileExtension, so both methods address the same slot for
            // the same inputs.
            if ((projectType & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
            {
                projectType &= ~LlProject.NoNameInTitle;
            }

            // Assigned in every branch that does not throw, which the compiler requires before the
            // return.
            string result;
            // Example: Label with Sketch reads Label_SketchFileExtension; Label with any other
            // LlFileType value throws.
            switch (projectType)
            {
                case LlProject.Card:
                    switch (fileType)
                    {
                        case LlFileType.Project:
                            // The value is returned as LlGetOptionString gives it, with no check
                            // or change made here.
                            result = _parentCore.LlGetOptionString(LlOptionString.Card_ProjectFileExtension);
                            break;
                        case LlFileType.Sketch:
                            result = _parentCore.LlGetOptionString(LlOptionString.Card_SketchFileExtension);
                            break;
                        case LlFileType.PrinterSettings:
                            result = _parentCore.LlGetOptionString(LlOptionString.Card_PrinterSettingsFileExtension);
                            break;
                        default:
                            // An invalid file type throws here, as in SetFileExtension, rather
                            // than returning an empty string.
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                case LlProject.List:
                    switch (fileType)
                    {
                        case LlFileType.Project:
                            result = _parentCore.LlGetOptionString(LlOptionString.List_ProjectFileExtension);
                            break;
                        case LlFileType.Sketch:
                            result = _parentCore.LlGetOptionString(LlOptionString.List_SketchFileExtension);
                            break;
                        case LlFileType.PrinterSettings:
                            result = _parentCore.LlGetOptionString(LlOptionString.List_PrinterSettingsFileExtension);
                            break;
                        default:
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                case LlProject.Label:
                    switch (fileType)
                    {
                        case LlFileType.Project:
                            result = _parentCore.LlGetOptionString(LlOptionString.Label_ProjectFileExtension);
                            break;
                        case LlFileType.Sketch:
                            result = _parentCore.LlGetOptionString(LlOptionString.Label_SketchFileExtension);
                            break;
                        case LlFileType.PrinterSettings:
                            result = _parentCore.LlGetOptionString(LlOptionString.Label_PrinterSettingsFileExtension);
                            break;
                        default:
                            throw new ArgumentException("Invalid List & Label file type. Have a look at enumeration LlFileType for supported file types.", "fileType");
                    }
                    break;
                default:
                    throw new ArgumentException("Invalid List & Label project type.");
            }

            // Reaching this line means exactly one of the nine keys was read.
            return result;
        }

        //returns true, if the specific file extension is in use already
        private bool FileExtensionExists(string extension)
        {
            // Stays false unless the extension equals one of the nine current values.
            bool found = false;

            // All nine slots are read fresh from the core on each call, so the check sees
            // extensions set by earlier calls.
            List<string> extensions = new List<string> {
                _parentCore.LlGetOptionString(LlOptionString.Label_ProjectFileExtension), 
                _parentCore.LlGetOptionString(LlOptionString.Label_SketchFileExtension),
                _parentCore.LlGetOptionString(LlOptionString.Label_PrinterSettingsFileExtension),

                _parentCore.LlGetOptionString(LlOptionString.List_ProjectFileExtension), 
                _parentCore.LlGetOptionString(LlOptionString.List_SketchFileExtension), 
                _parentCore.LlGetOptionString(LlOptionString.List_PrinterSettingsFileExtension),

                _parentCore.LlGetOptionString(LlOptionString.Card_ProjectFileExtension),
                _parentCore.LlGetOptionString(LlOptionString.Card_SketchFileExtension),
                _parentCore.LlGetOptionString(LlOptionString.Card_PrinterSettingsFileExtension)};

            // List.Contains uses default string equality, which is case-sensitive: with "abc" in
            // use, "ABC" is not found.
            if (extensions.Contains(extension))
            {
                found = true;
            }

            return found;
        }
    }
}
