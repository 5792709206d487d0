/*
 * Wraps a native reporting engine in one managed class. Most methods follow one pattern: read the
 * cached process bitness, call the matching 32-bit or 64-bit native entry point with the
 * instance's job handle, and usually pass the native result through LLException.CheckReturn. The
 * job handle is opened by one of the LlJobOpen variants and stored in m_hJob. It is shared by
 * every instance call and released by LlJobClose when the object is disposed. String results are
 * read into a 16384-character StringBuilder first; when a call answers -44, the code queries the
 * size with a null buffer and calls again. Printing runs in a fixed order: a start method sets
 * m_bPrintingActive and clears the used-identifier caches, print calls end the job on unexpected
 * results, and LlPrintEnd resets the pending file and fixed printer. A project opened from a
 * stream is copied to a temporary file; LlProjectClose copies it back and deletes the temporary
 * files.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;

using System.Diagnostics;
using System.Resources;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using evrilix.ListLabel19.DataProviders;
using evrilix.ListLabel19.Dom;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// This class is the .NET wrapper around the native List & Label DLL.
    /// </summary>
    public sealed class LlCore : IDisposable
    {
        /// <summary>
        /// Indicates the actual process type.
        /// </summary>
        internal enum ProcessType
        {
            ///<summary>
            /// Unknown, should never be thrown on a 32Bit or 64Bit machine.
            ///</summary>
            unknown = 0,
            ///<summary>
            /// Current Process is 32Bit.
            ///</summary>
            pt32Bit = 1,
            ///<summary>
            /// Current Process is 64Bit.
            ///</summary>
            pt64Bit = 2
        }

        /// <summary>The cached process type.</summary>
        private static ProcessType currentProcessType;

        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr xlDLLHandle = IntPtr.Zero;
        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr ocDLLHandle = IntPtr.Zero;
        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr pwDLLHandle = IntPtr.Zero;
        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr bcDLLHandle = IntPtr.Zero;
        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr htDLLHandle = IntPtr.Zero;
        /// <summary>Handle of a preloaded module.</summary>
        private IntPtr mxDLLHandle = IntPtr.Zero;
        /// <summary>The size of buffer provided to native interface methods.</summary>
        private const int _bufferSize = 16384;

        /// <summary>
        /// Handles registration of 32/64 Bit DLLs.
        /// </summary>
        private void PreloadLibraries()
        {
            // Reads the current floating-point control word without changing it (a zero mask
            // alters no bits), so that it can be put back once every module has been loaded.
            int oldFPUSettings = NativeMethods.controlfp(0, 0);  
            // While the modules load, the system does not show an error box for files it cannot
            // find. A module that is absent therefore leaves its handle at IntPtr.Zero and raises
            // no dialog. The previous error mode is kept so it can be restored at the end.
            ErrorModes errorModeOld = NativeMethods.SetErrorMode(ErrorModes.SEM_NOOPENFILEERRORBOX);

            // The process bitness selects which set of module names is loaded. Each of the six
            // handle fields is loaded only while it is still IntPtr.Zero, so calling this method
            // again on the same instance loads nothing that already succeeded.
            if (LlCore.CurrentProcessType == ProcessType.pt32Bit)
            {
                // The 32-bit branch loads one extra module first and does not store its handle;
                // the six slots below are then filled from the 32-bit names.
                NativeMethods.LoadLibrary("cmll19.dll");
                // Each guarded load stores the handle it receives; a failed load stores
                // IntPtr.Zero, so a later call on this instance tries that module again.
                if (xlDLLHandle.Equals(IntPtr.Zero))
                {
                    xlDLLHandle = NativeMethods.LoadLibrary("cmll19xl.dll");
                }
                if (ocDLLHandle.Equals(IntPtr.Zero))
                {
                    ocDLLHandle = NativeMethods.LoadLibrary("cmll19oc.llx");
                }
                if (pwDLLHandle.Equals(IntPtr.Zero))
                {
                    pwDLLHandle = NativeMethods.LoadLibrary("cmll19pw.llx");
                }
                if (bcDLLHandle.Equals(IntPtr.Zero))
                {
                    bcDLLHandle = NativeMethods.LoadLibrary("cmll19bc.llx");
                }
                if (htDLLHandle.Equals(IntPtr.Zero))
                {
                    htDLLHandle = NativeMethods.LoadLibrary("cmll19ht.llx");
                }
                if (mxDLLHandle.Equals(IntPtr.Zero))
                {
                    mxDLLHandle = NativeMethods.LoadLibrary("cmmx19.dll");
                }

            }
            else
            {
                // The 64-bit branch fills the same six handle fields from a parallel set of module
                // names and has no extra first load.
                if (xlDLLHandle.Equals(IntPtr.Zero))
                {
                    xlDLLHandle = NativeMethods.LoadLibrary("cxll19xl.dll");
                }
                if (ocDLLHandle.Equals(IntPtr.Zero))
                {
                    ocDLLHandle = NativeMethods.LoadLibrary("cxll19oc.llx");
                }
                if (pwDLLHandle.Equals(IntPtr.Zero))
                {
                    pwDLLHandle = NativeMethods.LoadLibrary("cxll19pw.llx");
                }
                if (bcDLLHandle.Equals(IntPtr.Zero))
                {
                    bcDLLHandle = NativeMethods.LoadLibrary("cxll19bc.llx");
                }
                if (htDLLHandle.Equals(IntPtr.Zero))
                {
                    htDLLHandle = NativeMethods.LoadLibrary("cxll19ht.llx");
                }
                if (mxDLLHandle.Equals(IntPtr.Zero))
                {
                    mxDLLHandle = NativeMethods.LoadLibrary("cxmx19.dll");
                }
            }
            // Restores the saved error mode and then the control word, undoing both settings made
            // at the start in reverse order. A mask of -1 applies every bit of the saved control
            // word.
            NativeMethods.SetErrorMode(errorModeOld);
            NativeMethods.controlfp(oldFPUSettings, -1);
        }

        /// <summary>
        /// Gets if the current process is 32Bit or 64Bit.
        /// </summary>
        static internal ProcessType CurrentProcessType
        {
            get
            {
                // The bitness is computed once per process and kept in a static field. The field's
                // default, unknown (0), means it has not been computed yet.
                if (currentProcessType != ProcessType.unknown)
                    return currentProcessType;

                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. Any other size
                // throws and caches nothing, so every later read throws again.
                switch (IntPtr.Size)
                {
                    case 4:
                        currentProcessType = ProcessType.pt32Bit;
                        break;
                    case 8:
                        currentProcessType = ProcessType.pt64Bit;
                        break;
                    default:
                        throw new PlatformNotSupportedException("This platform is not supported by List & Label.");
                }
                return currentProcessType;
            }
        }

        /// <summary>
        /// The constructor of the Core class.
        /// </summary>
        public LlCore()
        {
            // This constructor only preloads modules. It sets no parent, opens no job and creates
            // no collections, so m_hJob stays -1 and Variables, Fields and ChartFields return
            // null.
            this.PreloadLibraries();
        }

        /// <summary>
        /// The constructor of the Core class.
        /// </summary>
        /// <param name="parent">The ListLabel component.</param>
        public LlCore(ListLabel parent)
        {
            // The parent is stored before anything else, because the thread registration and the
            // three collection constructors below all read it; a null parent makes the
            // registration call throw.
            m_Parent = parent;
            this.PreloadLibraries();
            // Registers this core with the parent under the managed id of the thread that runs the
            // constructor.
            m_Parent.SetCoreForThreadId(Thread.CurrentThread.ManagedThreadId, this);
            // Each collection is built from the parent component, not from this core.
            m_Fields = new FieldCollection(parent);
            m_Variables = new VariableCollection(parent);
            m_ChartFields = new ChartFieldCollection(parent);
        }

        /// <summary>
        /// Builds a second core from an existing one. It shares the source's parent and copies the
        /// source's job, but it neither preloads modules nor registers itself with the parent by
        /// thread id.
        /// </summary>
        internal LlCore(LlCore coreToClone)
        {
            m_Parent = coreToClone.m_Parent;
            // The copied job handle is stored in m_hJob. The new job then receives a table
            // definition with a null name and a fresh field definition block before the
            // collections are created.
            LlJobOpenCopy(coreToClone.m_hJob);
            LlDbAddTable(null);
            LlDefineFieldStart();

            m_Fields = new FieldCollection(m_Parent);
            m_Variables = new VariableCollection(m_Parent);
            m_ChartFields = new ChartFieldCollection(m_Parent);

            // The case-sensitivity flag is copied by value, so option changes made later on either
            // core do not affect the other one.
            this.varsCaseSensitive = coreToClone.varsCaseSensitive;
        }


        /// <summary>
        /// Static, so the flag is shared by every core in the process. It is refreshed from
        /// LlGetDebug after each job open and after LlSetDebug; LlDebugOutput and
        /// LogExceptionDetails return immediately while it is false.
        /// </summary>
        internal static bool LoggingActive
        {
            get;
            set;
        }

        /// <summary>
        /// Wrapper around LlJobOpen.
        /// </summary>
        /// <param name="language">The UI-Language to be used.</param>
        internal void LlJobOpen(int language)
        {
            // The native result is written to m_hJob before any check, so even a failed open
            // replaces the previous handle value.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    m_hJob = NativeMethods.LlJobOpen32(language);
                    // A result of -101 starts a fallback loop. Each LlLanguage name is parsed back
                    // to its value, in the order Enum.GetNames returns them (sorted by underlying
                    // value), and tried until one open returns something other than -101. If every
                    // language answers -101, that value reaches CheckReturn.
                    if (m_hJob == -101)
                    {
                        foreach (string value in Enum.GetNames(typeof(LlLanguage)))
                        {
                            language = (int)Enum.Parse(typeof(LlLanguage), value);
                            m_hJob = NativeMethods.LlJobOpen32(language);
                            if (m_hJob != -101)
                            {
                                break;
                            }
                        }
                    }
                    // CheckReturn sees the final handle, whether it came from the first attempt or
                    // from the fallback loop.
                    LLException.CheckReturn(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    // Same first attempt and -101 language fallback as the 32-bit branch, using
                    // the 64-bit entry point.
                    m_hJob = NativeMethods.LlJobOpen64(language);
                    if (m_hJob == -101)
                    {
                        foreach (string value in Enum.GetNames(typeof(LlLanguage)))
                        {
                            language = (int)Enum.Parse(typeof(LlLanguage), value);
                            m_hJob = NativeMethods.LlJobOpen64(language);
                            if (m_hJob != -101)
                            {
                                break;
                            }
                        }
                    }
                    LLException.CheckReturn(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Logging is re-read from the native debug setting on every successful open, which
            // overwrites the static flag for all cores.
            LoggingActive = (LlGetDebug() != 0);
        }

        /// <summary>
        /// Wrapper around LlJobOpenCopy.
        /// </summary>
        /// <param name="language">The job handle to copy.</param>
        internal void LlJobOpenCopy(int language)
        {
            // The argument is passed unchanged to the native copy call, and the new handle
            // replaces m_hJob before it is checked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    m_hJob = NativeMethods.LlJobOpenCopy32(language);
                    // On -101 the same language loop as LlJobOpen runs, but each language value is
                    // passed to the copy call as its only argument.
                    if (m_hJob == -101)
                    {
                        foreach (string value in Enum.GetNames(typeof(LlLanguage)))
                        {
                            language = (int)Enum.Parse(typeof(LlLanguage), value);
                            m_hJob = NativeMethods.LlJobOpenCopy32(language);
                            if (m_hJob != -101)
                            {
                                break;
                            }
                        }
                    }
                    LLException.CheckReturn(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    m_hJob = NativeMethods.LlJobOpenCopy64(language);
                    if (m_hJob == -101)
                    {
                        foreach (string value in Enum.GetNames(typeof(LlLanguage)))
                        {
                            language = (int)Enum.Parse(typeof(LlLanguage), value);
                            m_hJob = NativeMethods.LlJobOpenCopy64(language);
                            if (m_hJob != -101)
                            {
                                break;
                            }
                        }
                    }
                    LLException.CheckReturn(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // As in LlJobOpen, a successful copy refreshes the shared logging flag.
            LoggingActive = (LlGetDebug() != 0);
        }

        /// <summary>
        /// Wrapper around LlJobOpenLCID.
        /// </summary>
        /// <param name="LCID">The country id used to retrieve default language settings from.</param>
        internal void LlJobOpenLCID(int LCID)
        {
            // The LCID result is not passed to CheckReturn, and the logging flag is not refreshed
            // on this path.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    m_hJob = NativeMethods.LlJobOpenLCID32(LCID);
                    break;
                case ProcessType.pt64Bit:
                    m_hJob = NativeMethods.LlJobOpenLCID64(LCID);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Only -101 is handled. It falls back to LlJobOpen(-1), which applies its own language
            // loop and check and overwrites m_hJob again.
            if (m_hJob == -101)
            {
                this.LlJobOpen(-1);
            }
        }

        /// <summary>
        /// Wrapper around LlJobClose.
        /// </summary>
        internal void LlJobClose()
        {
            // The native close result is ignored. m_hJob is reset to -1 afterwards; Dispose tests
            // for that value to decide whether a job is still open.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlJobClose32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlJobClose64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            m_hJob = -1;
        }

        /// <summary>
        /// Wrapper around LlSetDebug.
        /// </summary>
        /// <param name="onOff">Main-Debug switch.</param>
        public static void LlSetDebug(LlDebug onOff)
        {
            // Static, because the debug switch is process-wide and not tied to a job handle. The
            // enum is cast to its int value.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlSetDebug32((int)onOff);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlSetDebug64((int)onOff);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // The logging flag is read back from the native side instead of being derived from the
            // argument. Any nonzero flag combination turns logging on.
            LoggingActive = LlCore.LlGetDebug() != 0;
        }

        /// <summary>
        /// Wrapper around LlGetDebug.</summary>
        static internal int LlGetDebug()
        {
            // Returns the raw native debug flags. Callers in this class treat any nonzero value as
            // logging on.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetDebug32();
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetDebug64();
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Wrapper around LlGetVersion.
        /// </summary>
        /// <param name="cmd">The version type to return. Call LlGetVersion once for each type to get the full version information.</param>
        /// <returns>The value depends on the parameter cmd.</returns>
        public static int LlGetVersion(LlVersion cmd)
        {
            // Static pass-through. The native result is returned without CheckReturn, so callers
            // get whatever number the native side reports for the chosen cmd.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetVersion32((int)cmd);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetVersion64((int)cmd);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Defines a field.</summary>
        /// <param name="name">Field name.</param>
        /// <param name="value">Field value.</param>
        public void LlDefineField(string name, string value)
        {
            // Defines the field on the current job; the native result goes through CheckReturn.
            // Nothing is cached on the managed side.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineField32(m_hJob, name, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineField64(m_hJob, name, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Defines a field and lets us specify the LlField type. </summary>
        /// <param name="name">Field name.</param>
        /// <param name="value">Field value.</param>
        /// <param name="lPara">Indicates the type of field.</param>
        public void LlDefineFieldExt(string name, string value, LlFieldType lPara)
        {
            // The field type is cast to int, and IntPtr.Zero fills the native call's trailing
            // pointer parameter.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineFieldExt32(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineFieldExt64(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Defines a field, lets us specify the LlField type and pass a handle. </summary>
        /// <param name="name">Field name.</param>
        /// <param name="value">Field value.</param>
        /// <param name="lPara">Indicates the type of field.</param>
        public void LlDefineFieldExtHandle(string name, IntPtr value, LlFieldType lPara)
        {
            // Same as LlDefineFieldExt, except the value travels as a raw IntPtr instead of a
            // string.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineFieldExtHandle32(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineFieldExtHandle64(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Starts a new field definition block.</summary>
        public void LlDefineFieldStart()
        {
            // Starts a new field block on the current job. The native result is neither checked
            // nor returned; the cloning constructor also calls this right after copying a job.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlDefineFieldStart32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlDefineFieldStart64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Define a variable that is not related to a table.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <param name="value">Variable value.</param>
        public void LlDefineVariable(string name, string value)
        {
            // Defines a variable on the current job; the native result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariable32(m_hJob, name, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariable64(m_hJob, name, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Define a variable that is not related to a table and let us specify the LlField type.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <param name="value">Variable value.</param>
        /// <param name="lPara">Indicates the type of field.</param>
        public void LlDefineVariableExt(string name, string value, LlFieldType lPara)
        {
            // The type is cast to int, and IntPtr.Zero fills the trailing pointer parameter, as
            // for fields.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariableExt32(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariableExt64(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Define a variable that is not related to a table.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <param name="value">Variable value as a handle.</param>
        /// <param name="lPara">Indicates the type of field.</param>
        public void LlDefineVariableExtHandle(string name, IntPtr value, LlFieldType lPara)
        {
            // Handle variant: the value is passed as IntPtr, with the same type cast and trailing
            // zero pointer as LlDefineVariableExt.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariableExtHandle32(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineVariableExtHandle64(m_hJob, name, value, (int)lPara, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Starts a new variable definition block.</summary>
        public void LlDefineVariableStart()
        {
            // Like LlDefineFieldStart, the native result is ignored.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlDefineVariableStart32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlDefineVariableStart64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Defines a sum variable.
        /// </summary>
        /// <param name="name">Variable name.</param>
        /// <param name="value">Variable value.</param>
        public void LlDefineSumVariable(string name, string value)
        {
            // Sum variables are defined by name and string value; the native result goes through
            // CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSumVariable32(m_hJob, name, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSumVariable64(m_hJob, name, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Opens the designer for the given project.</summary>
        /// <param name="windowHandle">Handle of the parent window.</param>
        /// <param name="title">Designer window title.</param>
        /// <param name="projectType">The type of the project.</param>
        /// <param name="projectFile">The project file.</param>
        public void LlDefineLayout(IntPtr windowHandle, string title, LlProject projectType, string projectFile)
        {
            // Every step before the native call prepares the designer from the parent's settings.
            // The finally block runs whether a step, the designer call or CheckReturn throws.
            try
            {
                // mode begins as the project type's int value and gathers extra bits: 8192 when an
                // inplace designer window exists, 2048 when designing from a stream. With both, a
                // project type value of 1 becomes 1 | 8192 | 2048 = 10241.
                int mode = (int)projectType;
                // Without a parent, the whole preparation block is skipped.
                if (m_Parent != null)
                {
                    // An inplace designer window replaces the caller's window handle for the
                    // native call.
                    if (m_Parent.InplaceDesignerHandle != IntPtr.Zero)
                    {
                        windowHandle = m_Parent.InplaceDesignerHandle;
                        mode |= 8192;
                    }
                    // Designer actions receive consecutive menu ids starting at 10100, in list
                    // order, so three actions get 10100, 10101 and 10102. Each action registers
                    // itself with the parent right after receiving its id.
                    int menuId = 10100;
                    foreach (DesignerAction action in m_Parent.DesignerActions)
                    {
                        action.MenuId = menuId;
                        action.AddAction(m_Parent);
                        menuId++;
                    }
                    // The parent's extension base is refreshed before the designer opens; the
                    // finally block removes it again outside inplace mode.
                    m_Parent.UpdateLLXBase();
                    // When there are prohibited functions, an empty name is sent first and then
                    // each listed name. Read-only objects below use the same empty-name-first
                    // order.
                    if (m_Parent.DesignerWorkspace.ProhibitedFunctions.Count != 0)
                    {
                        m_Parent.Core.LlDesignerProhibitFunction(string.Empty);
                        foreach (string func in m_Parent.DesignerWorkspace.ProhibitedFunctions)
                        {
                            m_Parent.Core.LlDesignerProhibitFunction(func);
                        }
                    }
                    // Only a non-empty read-only list triggers the empty-name call followed by
                    // each object name.
                    if (m_Parent.DesignerWorkspace.ReadOnlyObjects.Count != 0)
                    {
                        m_Parent.Core.LlDesignerProhibitEditingObject(string.Empty);
                        foreach (string objectName in m_Parent.DesignerWorkspace.ReadOnlyObjects)
                        {
                            m_Parent.Core.LlDesignerProhibitEditingObject(objectName);
                        }
                    }
                    // Action 0 is sent every time before any listed prohibited actions, even when
                    // the list is empty.
                    m_Parent.Core.LlDesignerProhibitAction(0);
                    if (m_Parent.DesignerWorkspace.ProhibitedActions.Count != 0)
                    {
                        foreach (LlDesignerAction designerAction in m_Parent.DesignerWorkspace.ProhibitedActions)
                        {
                            m_Parent.Core.LlDesignerProhibitAction(designerAction);
                        }
                    }
                    // Designing from a stream adds mode bit 2048 and prohibits the ProjectPath$
                    // function and six file and project actions. It also sets four job-parameter
                    // options to 0 before the designer opens.
                    if (IsDesigningFromStream)
                    {
                        mode |= 2048;
                        LlDesignerProhibitFunction("ProjectPath$");
                        LlDesignerProhibitAction(LlDesignerAction.FileSaveAs);
                        LlDesignerProhibitAction(LlDesignerAction.FileNew);
                        LlDesignerProhibitAction(LlDesignerAction.FileLRUlist);
                        LlDesignerProhibitAction(LlDesignerAction.FileOpen);
                        LlDesignerProhibitAction(LlDesignerAction.ProjectInclude);
                        LlDesignerProhibitAction(LlDesignerAction.ProjectTableOfContentsAndIndex);
                        LlSetOption(LlOption.DrillDownParameter, 0);
                        LlSetOption(LlOption.ReportParameterJobParameter, 0);
                        LlSetOption(LlOption.ExpandableRegionsJobParameter, 0);
                        LlSetOption(LlOption.InteractiveSortingJobParameter, 0);
                    }
                }
                // Called only for its side effect. It opens the current user's registry subkey,
                // creating it when missing, and its boolean result is discarded.
                IsDeveloperMachine();
                // The parent counts open designers. The decrement happens only on the normal path;
                // the finally block does not touch the counter.
                m_Parent.OpenDesigners += 1;
                switch (LlCore.CurrentProcessType)
                {
                    case ProcessType.pt32Bit:
                        // The job handle, the possibly replaced window handle, the title, the
                        // combined mode and the project file go to the designer; its result goes
                        // through CheckReturn.
                        LLException.CheckReturn(NativeMethods.LlDefineLayout32(m_hJob, windowHandle, title, mode, projectFile));
                        break;
                    case ProcessType.pt64Bit:
                        LLException.CheckReturn(NativeMethods.LlDefineLayout64(m_hJob, windowHandle, title, mode, projectFile));
                        break;
                    default:
                        throw new PlatformNotSupportedException("Platform not supported by List & Label");
                }
                m_Parent.OpenDesigners -= 1;
            }
            finally
            {
                // After the designer returns or throws, the LastFile value is read from the
                // current user's registry key named after this process. When the key or value is
                // missing, the parent's LastProjectFile stays unchanged.
                if (m_Parent != null)
                {
                    string keyPath = String.Format("Software\\evrilix\\CMBTLL\\{0}", Process.GetCurrentProcess().ProcessName);
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                    if (key != null && key.GetValue("LastFile") != null)
                    {
                        m_Parent.LastProjectFile = key.GetValue("LastFile").ToString();
                    }
                }
                // Outside inplace mode, an action with id 0 and empty texts is added, and the
                // extension base set up before the call is removed.
                if (m_Parent != null && m_Parent.InplaceDesignerHandle == IntPtr.Zero)
                {
                    m_Parent.Core.LlDesignerAddAction(0, 0, "", "", "", 0, IntPtr.Zero);
                    m_Parent.RemoveLLXBase();
                }
            }
        }

        /// <summary>Sets the path used for preview files.</summary>
        public void LlPreviewSetTempPath(string path)
        {
            // TempPath is updated before the native call, so it holds the new path even when
            // CheckReturn throws afterwards.
            TempPath = path;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewSetTempPath32(m_hJob, path));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewSetTempPath64(m_hJob, path));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Deletes the preview files of a project.</summary>
        public void LlPreviewDeleteFiles(string projectFile, string path)
        {
            // Deletes the preview files of the given project from the given path; the result goes
            // through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDeleteFiles32(m_hJob, projectFile, path));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDeleteFiles64(m_hJob, projectFile, path));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Displays the preview of a project.</summary>
        public void LlPreviewDisplay(string projectFile, string path, IntPtr windowHandle)
        {
            // Shows the preview of the given project and path under the given window; the result
            // is checked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDisplay32(m_hJob, projectFile, path, windowHandle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDisplay64(m_hJob, projectFile, path, windowHandle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Displays the preview of a project with additional options.</summary>
        public void LlPreviewDisplayEx(string projectFile, string path, IntPtr windowHandle, int nOptions, IntPtr pOptions)
        {
            // Extended preview call. nOptions and pOptions go to the native side unchanged.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDisplayEx32(m_hJob, projectFile, path, windowHandle, nOptions, pOptions));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPreviewDisplayEx64(m_hJob, projectFile, path, windowHandle, nOptions, pOptions));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prints the non-table objects.</summary>
        /// <returns>False if a page break occurred.</returns>
        public bool LlPrint()
        {
            // result starts at 0 and is replaced by the native print result of the current page.
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrint32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrint64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Any result other than 0 and -998 ends an active job before CheckReturn sees it. The
            // job is therefore closed even when an exception follows.
            if (result != 0 && result != -998 && m_bPrintingActive)
            {
                LlPrintEnd(0);
            }
            // The value CheckReturn returns is compared, so only -998 gives false. 0, and any
            // other value CheckReturn lets through, gives true.
            return LLException.CheckReturn(result) != -998;
        }

        /// <summary>Aborts the current print job.</summary>
        public void LlPrintAbort()
        {
            // The abort result is ignored. m_bPrintingActive is not reset here, so a later
            // LlPrintEnd() still calls the native end.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlPrintAbort32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlPrintAbort64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Checks whether the current line fits on the page.</summary>
        public bool LlPrintCheckLineFit()
        {
            // The native boolean is returned directly, with no CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintCheckLineFit32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintCheckLineFit64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Ends the current print job, if one is active.</summary>
        public void LlPrintEnd()
        {
            // The native end is called only while printing is active. The managed state below is
            // cleared in every case, so a second call finds the flag false and skips the native
            // call.
            if (m_bPrintingActive)
            {
                LlPrintEnd(0);
            }
            m_bPrintingActive = false;
            m_FileNamePendingPrint = String.Empty;
            FixedPrinterName = String.Empty;
        }

        /// <summary>Ends the current print job.</summary>
        /// <param name="pages">Number of empty pages to append.</param>
        public void LlPrintEnd(int pages)
        {
            // State is cleared first, so a failing native end still leaves the core marked as not
            // printing, with no pending file and no fixed printer.
            m_bPrintingActive = false;
            m_FileNamePendingPrint = String.Empty;
            FixedPrinterName = String.Empty;
            // The extension base is removed before the native end, and only when a parent exists.
            if (m_Parent != null)
                m_Parent.RemoveLLXBase();
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    // The page count is passed through unchanged; LlPrintEnd() always sends 0.
                    LLException.CheckReturn(NativeMethods.LlPrintEnd32(m_hJob, pages));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintEnd64(m_hJob, pages));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Parent cleanup runs only after CheckReturn has accepted the native result.
            m_Parent.CleanUpAfterPrint();
        }

        /// <summary>Prints a table line.</summary>
        public int LlPrintFields()
        {
            // result starts at 0 and takes the native result for the current table line.
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintFields32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintFields64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // 0, -998 and -996 go back to the caller unchanged without CheckReturn. Any other
            // result, while a job is active, ends the job and then goes through CheckReturn. When
            // no job is active, every result is returned raw.
            if (result != 0 && result != -998 && result != -996 && m_bPrintingActive)
            {
                LlPrintEnd(0);
                return LLException.CheckReturn(result);
            }
            return result;
        }

        /// <summary>Prints the table footer.</summary>
        public int LlPrintFieldsEnd()
        {
            // Footer printing returns its result with the same rules as LlPrintFields.
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintFieldsEnd32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintFieldsEnd64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Same rule as LlPrintFields: only unexpected results during an active job end it
            // before CheckReturn.
            if (result != 0 && result != -998 && result != -996 && m_bPrintingActive)
            {
                LlPrintEnd(0);
                return LLException.CheckReturn(result);
            }
            return result;
        }

        /// <summary>Returns the current page number.</summary>
        public int LlPrintGetCurrentPage()
        {
            // Returns the native page number with no CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetCurrentPage32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetCurrentPage64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the number of items per page.</summary>
        public int LlPrintGetItemsPerPage()
        {
            // Returns the native count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetItemsPerPage32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetItemsPerPage64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the number of items per table.</summary>
        public int LlPrintGetItemsPerTable()
        {
            // Returns the native count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetItemsPerTable32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetItemsPerTable64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the number of remaining items in the table.</summary>
        public int LlPrintGetRemainingItemsPerTable(string field)
        {
            // The field name goes to the native call; the count comes back unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetRemainingItemsPerTable32(m_hJob, field);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetRemainingItemsPerTable64(m_hJob, field);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a print option.</summary>
        public int LlPrintGetOption(LlPrintOption option)
        {
            // Delegates to the static overload with this instance's job handle.
            return LlPrintGetOption(m_hJob, option);
        }

        /// <summary>Returns a print option of the given job.</summary>
        internal static int LlPrintGetOption(int hJob, LlPrintOption option)
        {
            // The static form serves code that holds only a job handle; the option enum is cast to
            // int and the result returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetOption32(hJob, (int)option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetOption64(hJob, (int)option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Retrieves the printer name and port.</summary>
        public void LlPrintGetPrinterInfo(ref string printerName, ref string printerPort)
        {
            // Both buffers start with the caller's current strings and a capacity of 16384. A null
            // argument throws on ToString before any native call.
            StringBuilder name = new StringBuilder(printerName.ToString(), _bufferSize);
            StringBuilder port = new StringBuilder(printerPort.ToString(), _bufferSize);
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintGetPrinterInfo32(m_hJob, name, name.Capacity, port, port.Capacity);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintGetPrinterInfo64(m_hJob, name, name.Capacity, port, port.Capacity);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Both ref arguments are overwritten before CheckReturn, so callers get the buffer
            // contents even when the call then throws.
            printerName = name.ToString();
            printerPort = port.ToString();
            LLException.CheckReturn(result);
        }

        /// <summary>Shows the print options dialog.</summary>
        public void LlPrintOptionsDialog(IntPtr windowHandle, string text)
        {
            // result starts at 0 and receives the dialog's native result.
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintOptionsDialog32(m_hJob, windowHandle, text);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintOptionsDialog64(m_hJob, windowHandle, text);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Any nonzero dialog result ends an active job before CheckReturn.
            if (result != 0 && m_bPrintingActive)
            {
                LlPrintEnd(0);
            }
            LLException.CheckReturn(result);
        }

        /// <summary>Shows the dialog to select the label offset.</summary>
        public void LlPrintSelectOffsetEx(IntPtr windowHandle)
        {
            // Shows the offset dialog for the current job; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSelectOffsetEx32(m_hJob, windowHandle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSelectOffsetEx64(m_hJob, windowHandle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets the text and progress of the progress box.</summary>
        public void LlPrintSetBoxText(string text, int progressPercentage)
        {
            // Processes pending window messages first so the window can repaint during long jobs.
            // A NotImplementedException from DoEvents is swallowed and the native update proceeds.
            try
            {
                Application.DoEvents();
            }
            catch (NotImplementedException)
            {
            }
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintSetBoxText32(m_hJob, text, progressPercentage);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintSetBoxText64(m_hJob, text, progressPercentage);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // As with LlPrintOptionsDialog, any nonzero result ends an active job before
            // CheckReturn.
            if (result != 0 && m_bPrintingActive)
            {
                LlPrintEnd(0);
            }
            LLException.CheckReturn(result);
        }

        /// <summary>Sets a print option.</summary>
        public void LlPrintSetOption(LlPrintOption option, int value)
        {
            // The option enum is cast to int and sent with the value; the result goes through
            // CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOption32(m_hJob, (int)option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOption64(m_hJob, (int)option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a print option.</summary>
        public void LlPrintSetOption(int option, int value)
        {
            // Raw int overload for option numbers that have no enum member; the result goes
            // through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOption32(m_hJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOption64(m_hJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Updates the progress box.</summary>
        public void LlPrintUpdateBox()
        {
            // Refreshes the progress box of the current job; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintUpdateBox32(m_hJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintUpdateBox64(m_hJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Points every region of the current project at FixedPrinterName and clears each region's
        /// device mode string. Project types other than card, label or list throw before anything
        /// is changed.
        /// </summary>
        private void SetFixedPrinterName(LlProject projectType)
        {
            ProjectBase project = null;
            try
            {
                switch (projectType)
                {
                    case LlProject.Card:
                        project = new ProjectCard(m_Parent);
                        break;
                    case LlProject.Label:
                        project = new ProjectLabel(m_Parent);
                        break;
                    case LlProject.List:
                        project = new ProjectList(m_Parent);
                        break;
                    default:
                        throw new LL_InvalidOperation_Exception();
                }
                // Loads the current project state from the parent before any region is edited.
                project.GetFromParent();
                // Automatic property correction is set to 1 around the edits and to 0 afterwards,
                // not to its earlier value. Only the project disposal sits in the finally block,
                // so an exception during the edits leaves the option at 1.
                LlSetOption(LlOption.NoAutoPropertyCorrection, 1);
                foreach (Dom.Region region in project.Regions)
                {
                    // The name is wrapped in single quotes, so a FixedPrinterName of Printer A
                    // becomes the text 'Printer A' including both quotes.
                    region.Device.Name = String.Format("'{0}'", FixedPrinterName);
                    region.Device.Devmode = String.Empty;
                }
                LlSetOption(LlOption.NoAutoPropertyCorrection, 0);
            }
            finally
            {
                // The project is disposed even when an edit throws.
                if (project != null)
                    project.Dispose();
            }
        }

        /// <summary>Starts a print job.</summary>
        public void LlPrintStart(LlProject projectType, string projectFile, LlPrintMode printMode)
        {
            // The extension base is refreshed only when a parent exists.
            if (m_Parent != null)
                m_Parent.UpdateLLXBase();
            // With a fixed printer set, the regions are rewritten both before and after the native
            // start.
            if (!String.IsNullOrEmpty(FixedPrinterName))
                SetFixedPrinterName(projectType);
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    // The trailing 0 fills the native start call's last int parameter.
                    result = NativeMethods.LlPrintStart32(m_hJob, (int)projectType, projectFile, (int)printMode, 0);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintStart64(m_hJob, (int)projectType, projectFile, (int)printMode, 0);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // A failing start clears the pending file name and the fixed printer before
            // CheckReturn, so the next job does not inherit them.
            if (result != 0)
            {
                m_FileNamePendingPrint = String.Empty;
                FixedPrinterName = String.Empty;
            }
            LLException.CheckReturn(result);
            // A successful start applies the fixed printer to the regions a second time.
            if (!String.IsNullOrEmpty(FixedPrinterName))
                SetFixedPrinterName(projectType);
            // Only after a successful start is printing marked active and the three
            // used-identifier caches emptied, so the IsUsed checks query the native side again for
            // the new job.
            m_bPrintingActive = true;
            m_UsedFieldsCache.Clear();
            m_UsedChartFieldsCache.Clear();
            m_UsedVariablesCache.Clear();
        }

        /// <summary>Starts a print job with a progress box.</summary>
        public void LlPrintWithBoxStart(LlProject projectType, string projectFile, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string title)
        {
            // The extension base is refreshed only when a parent exists.
            if (m_Parent != null)
                m_Parent.UpdateLLXBase();
            int box = (int)boxType;
            // Marquee is replaced by a fixed flag value; every other box type is sent as its enum
            // value.
            if (boxType == LlBoxType.Marquee)
                box = unchecked((int)0x80000007);
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintWithBoxStart32(m_hJob, (int)projectType, projectFile, (int)printMode, box, windowHandle, title);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintWithBoxStart64(m_hJob, (int)projectType, projectFile, (int)printMode, box, windowHandle, title);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // LastProjectFile is set to the full path before the result is checked, so a failed
            // start still records the file. FileInfo throws for a null or invalid path.
            if (m_Parent != null)
            {
                FileInfo info = new FileInfo(projectFile);
                m_Parent.LastProjectFile = info.FullName;
            }
            // As in LlPrintStart, a failing start clears the pending file and fixed printer before
            // CheckReturn.
            if (result != 0)
            {
                m_FileNamePendingPrint = String.Empty;
                FixedPrinterName = String.Empty;
            }
            LLException.CheckReturn(result);
            // Unlike LlPrintStart, the fixed printer is applied only once, after the native start.
            if (!String.IsNullOrEmpty(FixedPrinterName))
                SetFixedPrinterName(projectType);
            m_bPrintingActive = true;
            m_UsedFieldsCache.Clear();
            m_UsedChartFieldsCache.Clear();
            m_UsedVariablesCache.Clear();
        }

        /// <summary>Shows the printer setup dialog.</summary>
        public void LlPrinterSetup(IntPtr windowHandle, LlProject projectType, string projectFile)
        {
            // Opens the printer setup for the given project; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrinterSetup32(m_hJob, windowHandle, (int)projectType, projectFile));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrinterSetup64(m_hJob, windowHandle, (int)projectType, projectFile));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Shows the file selection dialog.</summary>
        public void LlSelectFileDlgTitleEx(IntPtr windowHandle, string title, LlProject projectType, ref string projectFile)
        {
            int result;
            // The buffer starts with the caller's project file and has a capacity of 16384; a null
            // argument throws on ToString before the dialog opens.
            StringBuilder file = new StringBuilder(projectFile.ToString(), _bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlSelectFileDlgTitleEx32(m_hJob, windowHandle, title, (int)projectType, file, file.Capacity, IntPtr.Zero);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlSelectFileDlgTitleEx64(m_hJob, windowHandle, title, (int)projectType, file, file.Capacity, IntPtr.Zero);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // projectFile receives the buffer contents before CheckReturn, so a cancelled or
            // failed dialog still writes back whatever the buffer holds.
            projectFile = file.ToString();
            LLException.CheckReturn(result);
        }

        /// <summary>Sets the dialog box mode.</summary>
        public static void LlSetDlgboxMode(int mode)
        {
            // Static, because the dialog mode is not tied to a job; the result is ignored.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlSetDlgboxMode32(mode);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlSetDlgboxMode64(mode);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the dialog box mode.</summary>
        public static int LlGetDlgboxMode()
        {
            // Static read of the dialog mode, returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetDlgboxMode32();
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetDlgboxMode64();
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Parses an expression.</summary>
        public IntPtr LlExprParse(string expression, bool includeFields)
        {
            // Returns the native expression handle without CheckReturn. Handles obtained here are
            // released with LlExprFree.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlExprParse32(m_hJob, expression, includeFields);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlExprParse64(m_hJob, expression, includeFields);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the result type of a parsed expression.</summary>
        public LlExprType LlExprType(IntPtr hExpression)
        {
            // The native result goes through CheckReturn first and is then cast to the enum.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return (LlExprType)LLException.CheckReturn(NativeMethods.LlExprType32(m_hJob, hExpression));
                case ProcessType.pt64Bit:
                    return (LlExprType)LLException.CheckReturn(NativeMethods.LlExprType64(m_hJob, hExpression));
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the last expression error.</summary>
        public string LlExprError()
        {
            // Uses one 16384-character buffer with no -44 retry and ignores the native result.
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlExprError32(m_hJob, result, result.Capacity);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlExprError64(m_hJob, result, result.Capacity);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Frees a parsed expression.</summary>
        public void LlExprFree(IntPtr hExpression)
        {
            // Releases the expression handle; the result is ignored.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlExprFree32(m_hJob, hExpression);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlExprFree64(m_hJob, hExpression);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Evaluates a parsed expression.</summary>
        public string LlExprEvaluate(IntPtr hExpression)
        {
            // size is filled only on the retry path below.
            int size = 0;
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlExprEvaluate32(m_hJob, hExpression, result, result.Capacity);
                    // If the first call answers -44, a call with a null buffer and length 0
                    // returns the needed size. Suppose it is 20000: a builder with capacity 20000
                    // is created and a third call fills it, and only that third result is checked.
                    // Any other first result is checked directly.
                    if (retval == -44)
                    {
                        size = NativeMethods.LlExprEvaluate32(m_hJob, hExpression, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlExprEvaluate32(m_hJob, hExpression, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    // Same -44 retry with the 64-bit entry point. retval is the variable declared
                    // in the 32-bit section, which C# lets the whole switch block share.
                    retval = NativeMethods.LlExprEvaluate64(m_hJob, hExpression, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlExprEvaluate64(m_hJob, hExpression, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlExprEvaluate64(m_hJob, hExpression, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>
        /// Returns the names an expression uses as a list, split on tab characters. orginalName is
        /// forwarded unchanged to every native call.
        /// </summary>
        internal List<string> LlExprGetUsedVarsExt(IntPtr hExpression, bool orginalName)
        {
            int size = 0;
            List<string> items = new List<string>();
            StringBuilder buffer = new StringBuilder(_bufferSize);
            switch (currentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlExprGetUsedVarsExt32(m_hJob, hExpression, buffer, buffer.Capacity, orginalName);
                    // Same -44 size query and retry as LlExprEvaluate.
                    if (retval == -44)
                    {
                        size = NativeMethods.LlExprGetUsedVarsExt32(m_hJob, hExpression, null, 0, orginalName);
                        buffer = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlExprGetUsedVarsExt32(m_hJob, hExpression, buffer, buffer.Capacity, orginalName));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlExprGetUsedVarsExt64(m_hJob, hExpression, buffer, buffer.Capacity, orginalName);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlExprGetUsedVarsExt64(m_hJob, hExpression, null, 0, orginalName);
                        buffer = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlExprGetUsedVarsExt64(m_hJob, hExpression, buffer, buffer.Capacity, orginalName));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // An empty result gives an empty list. Otherwise "A\tB" becomes two entries, and a
            // trailing tab would add one empty entry.
            string buf = buffer.ToString();
            if (string.IsNullOrEmpty(buf))
            {
                return items;
            }
            string[] splitItems = buf.Split(new char[] { '\t' });
            items.AddRange(splitItems);
            return items;
        }

        /// <summary>
        /// Calls the Ext form with orginalName set to true.
        /// </summary>
        internal List<string> LlExprGetUsedVars(IntPtr hExpression)
        {
            List<string> items = LlExprGetUsedVarsExt(hExpression, true);
            return items;
        }

        /// <summary>Evaluates a parsed expression and returns the result as an object.</summary>
        public object LlExprEvaluateVar(IntPtr hExpression)
        {
            // The native call fills the object through a ref parameter. If it writes nothing, null
            // is returned after the check.
            object result = null;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlExprEvaluateVar32(m_hJob, hExpression, ref result, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlExprEvaluateVar64(m_hJob, hExpression, ref result, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>Sets an option.</summary>
        public void LlSetOption(int option, int value)
        {
            // Option 46 also updates the local varsCaseSensitive flag (any positive value means
            // true). This happens before the native call, so the flag changes even when the call
            // fails.
            if (option == 46)
            {
                varsCaseSensitive = value > 0;
            }
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    // The int value is widened to a pointer-sized IntPtr for the native call.
                    LLException.CheckReturn(NativeMethods.LlSetOption32(m_hJob, option, (IntPtr)value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOption64(m_hJob, option, (IntPtr)value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a preview option.</summary>
        public void LlSetPreviewOption(int option, int value)
        {
            // Preview options go to a separate native setter; the value stays an int.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPreviewOption32(m_hJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPreviewOption64(m_hJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Lowest-level option setter. It passes a pointer-sized value and does not touch
        /// varsCaseSensitive, so setting the case option through this overload leaves the local
        /// flag unchanged.
        /// </summary>
        internal void LlSetOption(LlOption option, IntPtr value)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOption32(m_hJob, (int)option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOption64(m_hJob, (int)option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets an option.</summary>
        public void LlSetOption(LlOption option, int value)
        {
            // Updates the local case flag for VarsCaseSensitive, then delegates to the IntPtr
            // overload.
            if (option == LlOption.VarsCaseSensitive)
            {
                varsCaseSensitive = value > 0;
            }
            LlSetOption(option, (IntPtr)value);
        }

        /// <summary>Returns an option.</summary>
        public int LlGetOption(int option)
        {
            // Reads the option for this job; the value is returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetOption32(m_hJob, option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetOption64(m_hJob, option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Static form for callers that hold only a job handle; returned unchecked.
        /// </summary>
        internal static int LlGetOption(int hJob, int option)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetOption32(hJob, option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetOption64(hJob, option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a preview option.</summary>
        public int LlGetPreviewOption(int option)
        {
            // Returns the preview option value unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetPreviewOption32(m_hJob, option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetPreviewOption64(m_hJob, option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns an option.</summary>
        public int LlGetOption(LlOption option)
        {
            // Enum form of the option read, returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlGetOption32(m_hJob, (int)option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlGetOption64(m_hJob, (int)option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a string option.</summary>
        public void LlSetOptionString(LlOptionString option, string value)
        {
            // Sets a string option on the current job; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOptionString32(m_hJob, (int)option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOptionString64(m_hJob, (int)option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a string option.</summary>
        public void LlSetOptionString(int option, string value)
        {
            // Raw int overload for string options that have no enum member.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOptionString32(m_hJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetOptionString64(m_hJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a string option.</summary>
        public string LlGetOptionString(LlOptionString option)
        {
            // Delegates with the enum's int value.
            return LlGetOptionString((int)option);
        }

        /// <summary>Returns a string option.</summary>
        public string LlGetOptionString(int option)
        {
            // Starts with a 16384-character buffer and applies the -44 size query and retry
            // described in LlExprEvaluate.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetOptionString32(m_hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetOptionString32(m_hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetOptionString32(m_hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetOptionString64(m_hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetOptionString64(m_hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetOptionString64(m_hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Sets a print string option.</summary>
        public void LlPrintSetOptionString(LlPrintOptionString option, string value)
        {
            // Print string options are set on the current job; the result goes through
            // CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOptionString32(m_hJob, (int)option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOptionString64(m_hJob, (int)option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a print string option.</summary>
        public void LlPrintSetOptionString(int option, string value)
        {
            // Raw int overload; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOptionString32(m_hJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetOptionString64(m_hJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a print string option.</summary>
        public string LlPrintGetOptionString(LlPrintOptionString option)
        {
            // Delegates with the enum's int value.
            return LlPrintGetOptionString((int)option);
        }

        /// <summary>Returns a print string option.</summary>
        public string LlPrintGetOptionString(int option)
        {
            // Delegates to the static form with this job's handle.
            return LlPrintGetOptionString(m_hJob, option);
        }

        /// <summary>Returns a print string option of the given job.</summary>
        internal static string LlPrintGetOptionString(int hJob, int option)
        {
            // Static form with the usual 16384-character first attempt and -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintGetOptionString32(hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetOptionString32(hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetOptionString32(hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintGetOptionString64(hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetOptionString64(hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetOptionString64(hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>
        /// Raw int form; LlDefineLayout calls it with 0 before applying the listed prohibited
        /// actions.
        /// </summary>
        private void LlDesignerProhibitAction(int menuId)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitAction32(m_hJob, menuId));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitAction64(m_hJob, menuId));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Enum form used for both the workspace list and the stream restrictions; the result goes
        /// through CheckReturn.
        /// </summary>
        private void LlDesignerProhibitAction(LlDesignerAction action)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitAction32(m_hJob, (int)action));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitAction64(m_hJob, (int)action));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Prohibits one designer function by name. LlDefineLayout and LlDlgEditLine first send an
        /// empty name and then each listed function.
        /// </summary>
        private void LlDesignerProhibitFunction(string functionID)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitFunction32(m_hJob, functionID));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitFunction64(m_hJob, functionID));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Enables or disables all objects.</summary>
        public void LlPrintEnableObject(bool enable)
        {
            // Delegates with String.Empty as the object name.
            LlPrintEnableObject(String.Empty, enable);
        }

        /// <summary>Enables or disables an object.</summary>
        public void LlPrintEnableObject(string objectName, bool enable)
        {
            // Passes the object name and flag; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintEnableObject32(m_hJob, objectName, enable));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintEnableObject64(m_hJob, objectName, enable));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets the file extensions for a project type.</summary>
        public void LlSetFileExtensions(LlProject projectType, string projectFileExtension, string printerFileExtension, string sketchFileExtension)
        {
            // The three extensions are passed unchanged for the project type; the result goes
            // through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetFileExtensions32(m_hJob, (int)projectType, projectFileExtension, printerFileExtension, sketchFileExtension));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetFileExtensions64(m_hJob, (int)projectType, projectFileExtension, printerFileExtension, sketchFileExtension));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Checks whether a variable is used in the project.</summary>
        public bool LlPrintIsVariableUsed(string name)
        {
            // First stage: when a project file is pending, the used-identifier list is non-empty
            // and the parent checks identifiers, the answer comes from the managed list without
            // any native call.
            if (!String.IsNullOrEmpty(FileNamePendingPrint) && UsedIdentifiers.Count > 0 && m_Parent.CheckUsedIdentifiers)
            {
                // A name without a trailing asterisk must match a list entry exactly. The
                // comparison is ordinal, and ignores case unless varsCaseSensitive is true.
                if (!name.EndsWith("*"))
                {
                    StringComparison comparison = varsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    return UsedIdentifiers.FindIndex(element => 0 == String.Compare(name, element, comparison)) >= 0;
                }
                // A trailing asterisk makes the name a prefix: "Customer.*" is trimmed to
                // "Customer." and answered by the helper's prefix search.
                return _usedIdentifierHelper.HasIdentifiersStartingWith(name.Remove(name.Length - 1), varsCaseSensitive);
            }
            // Outside a print job, or when the parent does not check identifiers, every name
            // counts as used.
            if (!IsPrinting || !m_Parent.CheckUsedIdentifiers)
            {
                return true;
            }
            // In case-insensitive mode the name is lower-cased, so "Name" and "NAME" share one
            // cache entry.
            if (!varsCaseSensitive)
            {
                name = name.ToLowerInvariant();
            }
            // Each distinct name is asked of the native side at most once per print job, because
            // both start methods clear the cache. Only a native result of exactly 1 counts as
            // used.
            if (!m_UsedVariablesCache.Contains(name))
            {
                bool used;
                switch (LlCore.CurrentProcessType)
                {
                    case ProcessType.pt32Bit:
                        used = NativeMethods.LlPrintIsVariableUsed32(m_hJob, name) == 1;
                        break;
                    case ProcessType.pt64Bit:
                        used = NativeMethods.LlPrintIsVariableUsed64(m_hJob, name) == 1;
                        break;
                    default:
                        throw new PlatformNotSupportedException("Platform not supported by List & Label");
                }
                m_UsedVariablesCache.Add(name, used);
            }
            return (bool)m_UsedVariablesCache[name];
        }

        /// <summary>Checks whether a field is used in the project.</summary>
        public bool LlPrintIsFieldUsed(string name)
        {
            // Same three stages as LlPrintIsVariableUsed: managed list first, then "used" outside
            // printing, then a per-job cache of native answers.
            if (!String.IsNullOrEmpty(FileNamePendingPrint) && UsedIdentifiers.Count > 0 && m_Parent.CheckUsedIdentifiers)
            {
                if (!name.EndsWith("*"))
                {
                    StringComparison comparison = varsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    return UsedIdentifiers.FindIndex(element => 0 == String.Compare(name, element, comparison)) >= 0;
                }
                return _usedIdentifierHelper.HasIdentifiersStartingWith(name.Remove(name.Length - 1), varsCaseSensitive);
            }
            if (!IsPrinting || !m_Parent.CheckUsedIdentifiers)
            {
                return true;
            }
            if (!varsCaseSensitive)
            {
                name = name.ToLowerInvariant();
            }
            // Fields have their own cache, also cleared by both start methods; only a native
            // result of 1 counts as used.
            if (!m_UsedFieldsCache.Contains(name))
            {
                bool used;
                switch (LlCore.CurrentProcessType)
                {
                    case ProcessType.pt32Bit:
                        used = NativeMethods.LlPrintIsFieldUsed32(m_hJob, name) == 1;
                        break;
                    case ProcessType.pt64Bit:
                        used = NativeMethods.LlPrintIsFieldUsed64(m_hJob, name) == 1;
                        break;
                    default:
                        throw new PlatformNotSupportedException("Platform not supported by List & Label");
                }
                m_UsedFieldsCache.Add(name, used);
            }
            return (bool)m_UsedFieldsCache[name];
        }

        /// <summary>Shows the print options dialog with a title.</summary>
        public void LlPrintOptionsDialogTitle(IntPtr windowHandle, string title, string text)
        {
            // result receives the native dialog result.
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlPrintOptionsDialogTitle32(m_hJob, windowHandle, title, text);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlPrintOptionsDialogTitle64(m_hJob, windowHandle, title, text);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Only -99 ends an active job here, whereas LlPrintOptionsDialog ends it on any
            // nonzero result.
            if (result == -99 && m_bPrintingActive)
            {
                LlPrintEnd(0);
            }
            LLException.CheckReturn(result);
        }

        /// <summary>Resets the printer of a project to the default printer.</summary>
        public void LlSetPrinterToDefault(LlProject projectType, string projectFile)
        {
            // Resets the printer for the given project file; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterToDefault32(m_hJob, (int)projectType, projectFile));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterToDefault64(m_hJob, (int)projectType, projectFile));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// The Obsolete attribute only adds a compile-time warning for callers; the method still
        /// calls the native side and checks the result.
        /// </summary>
        [Obsolete("These sort orders are no longer supported. Switching to non-ribbon-UI might help, although we strongly suggest to use databinding or LlDbAddTableSortOrder()")]
        public void LlDefineSortOrderStart()
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSortOrderStart32(m_hJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSortOrderStart64(m_hJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Obsolete like the block start; the identifier and text go to the native call unchanged.
        /// </summary>
        [Obsolete("These sort orders are no longer supported. Switching to non-ribbon-UI might help, although we strongly suggest to use databinding or LlDbAddTableSortOrder()")]
        public void LlDefineSortOrder(string identifier, string text)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSortOrder32(m_hJob, identifier, text));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineSortOrder64(m_hJob, identifier, text));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        [Obsolete("These sort orders are no longer supported. Switching to non-ribbon-UI might help, although we strongly suggest to use databinding or LlPrintDbGetCurrentTableSortOrder()")]
        public string LlPrintGetSortOrder()
        {
            // Obsolete reader with the usual 16384-character first attempt and -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintGetSortOrder32(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetSortOrder32(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetSortOrder32(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintGetSortOrder64(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetSortOrder64(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetSortOrder64(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Adds control support to a window.</summary>
        public static void LlAddCtlSupport(IntPtr windowHandle, LlCtlOption flags, string iniFile)
        {
            // Static and independent of any job; the flags are cast to int with the ini file name.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlAddCtlSupport32(windowHandle, (int)flags, iniFile));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlAddCtlSupport64(windowHandle, (int)flags, iniFile));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the filter expression of the project.</summary>
        public string LlPrintGetFilterExpression()
        {
            // Filter text uses the same -44 size query and retry as LlExprEvaluate.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintGetFilterExpression32(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetFilterExpression32(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetFilterExpression32(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintGetFilterExpression64(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetFilterExpression64(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetFilterExpression64(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Checks whether the current data will match the filter.</summary>
        public bool LlPrintWillMatchFilter()
        {
            // Only a checked result of exactly 1 gives true; 0, or any other value CheckReturn
            // lets through, gives false.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintWillMatchFilter32(m_hJob)) == 1;
                case ProcessType.pt64Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintWillMatchFilter64(m_hJob)) == 1;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Checks whether the last printed data matched the filter.</summary>
        public bool LlPrintDidMatchFilter()
        {
            // Same mapping as LlPrintWillMatchFilter: only a checked 1 means true.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintDidMatchFilter32(m_hJob)) == 1;
                case ProcessType.pt64Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintDidMatchFilter64(m_hJob)) == 1;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the contents of a field.</summary>
        public string LlGetFieldContents(string name)
        {
            // Field contents use the standard first attempt and -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetFieldContents32(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetFieldContents32(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetFieldContents32(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetFieldContents64(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetFieldContents64(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetFieldContents64(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns the contents of a variable.</summary>
        public string LlGetVariableContents(string name)
        {
            // Variable contents use the standard first attempt and -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetVariableContents32(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetVariableContents32(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetVariableContents32(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetVariableContents64(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetVariableContents64(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetVariableContents64(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns the contents of a sum variable.</summary>
        public decimal LlGetSumVariableContents(string name)
        {
            // One fixed buffer with no -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlGetSumVariableContents32(m_hJob, name, result, result.Capacity));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlGetSumVariableContents64(m_hJob, name, result, result.Capacity));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // decimal.Parse uses the current culture. "1,5" gives 1.5 where the comma is the
            // decimal separator and 15 where it groups thousands. An empty result throws
            // FormatException.
            return decimal.Parse(result.ToString());
        }

        /// <summary>Returns the contents of a user variable.</summary>
        public string LlGetUserVariableContents(string name)
        {
            // User variable contents use the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetUserVariableContents32(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetUserVariableContents32(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetUserVariableContents32(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetUserVariableContents64(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetUserVariableContents64(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetUserVariableContents64(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns the type of a variable.</summary>
        public LlFieldType LlGetVariableType(string name)
        {
            // The raw value is checked and then cast, so the returned type is the native integer
            // read as LlFieldType.
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlGetVariableType32(m_hJob, name);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlGetVariableType64(m_hJob, name);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            LLException.CheckReturn(result);
            return (LlFieldType)result;
        }

        /// <summary>Returns the type of a field.</summary>
        public LlFieldType LlGetFieldType(string name)
        {
            // Same check-then-cast as LlGetVariableType.
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlGetFieldType32(m_hJob, name);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlGetFieldType64(m_hJob, name);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            LLException.CheckReturn(result);
            return (LlFieldType)result;
        }

        /// <summary>Retrieves information about a table column.</summary>
        public int LlPrintGetColumnInfo(string objectName, int nCol, ref LlColumn pCol)
        {
            // The column structure is filled through the ref parameter, and the checked result is
            // returned.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintGetColumnInfo32(m_hJob, objectName, nCol, ref pCol));
                case ProcessType.pt64Bit:
                    return LLException.CheckReturn(NativeMethods.LlPrintGetColumnInfo64(m_hJob, objectName, nCol, ref pCol));
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets the directory of the printer default files.</summary>
        public void LlSetPrinterDefaultsDir(string directory)
        {
            // The directory is passed unchanged; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterDefaultsDir32(m_hJob, directory));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterDefaultsDir64(m_hJob, directory));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Creates the sketch file of a project.</summary>
        public void LlCreateSketch(LlProject projectType, string projectFile)
        {
            // Delegates with fetchDataStructure set to true.
            LlCreateSketch(projectType, projectFile, true);
        }

        /// <summary>Creates the sketch file of a project.</summary>
        public void LlCreateSketch(LlProject projectType, string projectFile, bool fetchDataStructure)
        {
            // When requested, InitDataSourceEtc first declares the parent's data structure for the
            // parent's AutoProjectType, which requires a parent.
            if (fetchDataStructure)
                InitDataSourceEtc();
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlCreateSketch32(m_hJob, (int)projectType, projectFile));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlCreateSketch64(m_hJob, (int)projectType, projectFile));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prohibits an action in the viewer.</summary>
        public void LlViewerProhibitAction(int menuID)
        {
            // Raw menu id form; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlViewerProhibitAction32(m_hJob, menuID));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlViewerProhibitAction64(m_hJob, menuID));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prohibits an action in the viewer.</summary>
        public void LlViewerProhibitAction(LlViewerAction action)
        {
            // Enum form of the viewer restriction, cast to int.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlViewerProhibitAction32(m_hJob, (int)action));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlViewerProhibitAction64(m_hJob, (int)action));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Saves or restores the printer configuration.</summary>
        public void LlPrintCopyPrinterConfiguration(string filename, LlPrinterConfiguration function)
        {
            // The function enum selects the operation; the file name is passed unchanged.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintCopyPrinterConfiguration32(m_hJob, filename, (int)function));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintCopyPrinterConfiguration64(m_hJob, filename, (int)function));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Opens a preview storage file.</summary>
        public static IntPtr LlStgsysStorageOpen(string filename, string tempPath, bool readOnly, bool oneJobTranslation)
        {
            // Storage functions are static and take a storage handle instead of the job handle.
            // Opening returns the handle without a check.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysStorageOpen32(filename, tempPath, readOnly, oneJobTranslation);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysStorageOpen64(filename, tempPath, readOnly, oneJobTranslation);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Closes a preview storage.</summary>
        public static void LlStgsysStorageClose(IntPtr hStg)
        {
            // Closing ignores the native result.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlStgsysStorageClose32(hStg);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlStgsysStorageClose64(hStg);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Creates a preview storage file.</summary>
        public static int LlStgsysStorageCreate(string filename, string tempPath)
        {
            // Passes two zero pointers and true with the file names, and returns the checked
            // result.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return LLException.CheckReturn(NativeMethods.LlStgsysStorageCreate32(filename, tempPath, IntPtr.Zero, IntPtr.Zero, true));
                case ProcessType.pt64Bit:
                    return LLException.CheckReturn(NativeMethods.LlStgsysStorageCreate64(filename, tempPath, IntPtr.Zero, IntPtr.Zero, true));
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the API version of a storage.</summary>
        public static int LlStgsysGetAPIVersion(IntPtr hStg)
        {
            // Returns the version unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetAPIVersion32(hStg);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetAPIVersion64(hStg);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the file version of a storage.</summary>
        public static int LlStgsysGetFileVersion(IntPtr hStg)
        {
            // Returns the file version unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetFileVersion32(hStg);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetFileVersion64(hStg);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a file name of a storage.</summary>
        public static string LlStgsysGetFilename(IntPtr hStg, int job, int file)
        {
            // One 16384-character buffer with no -44 retry; the result goes through CheckReturn.
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysGetFilename32(hStg, job, file, result, result.Capacity));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysGetFilename64(hStg, job, file, result, result.Capacity));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns the number of jobs in a storage.</summary>
        public static int LlStgsysGetJobCount(IntPtr hStg)
        {
            // Returns the job count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetJobCount32(hStg);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetJobCount64(hStg);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets the current job of a storage.</summary>
        public static void LlStgsysSetJob(IntPtr hStg, int job)
        {
            // Selects a job within the storage; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetJob32(hStg, job));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetJob64(hStg, job));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the number of pages in a storage.</summary>
        public static int LlStgsysGetPageCount(IntPtr hStg)
        {
            // Returns the page count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetPageCount32(hStg);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetPageCount64(hStg);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a job option of a storage.</summary>
        public static int LlStgsysGetJobOptionValue(IntPtr hStg, LlStgsysOption option)
        {
            // Returns the option value unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetJobOptionValue32(hStg, (int)option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetJobOptionValue64(hStg, (int)option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a page option of a storage.</summary>
        public static int LlStgsysGetPageOptionValue(IntPtr hStg, int pageIndex, LlStgsysOption option)
        {
            // Returns the page option unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetPageOptionValue32(hStg, pageIndex, (int)option);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetPageOptionValue64(hStg, pageIndex, (int)option);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a page string option of a storage.</summary>
        public static string LlStgsysGetPageOptionString(IntPtr hStg, int pageIndex, LlStgsysOption option)
        {
            // The first call fills a 16384-character buffer, and a -44 answer triggers the size
            // query and third call.
            int size = 0;
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlStgsysGetPageOptionString32(hStg, pageIndex, (int)option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlStgsysGetPageOptionString32(hStg, pageIndex, (int)option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlStgsysGetPageOptionString32(hStg, pageIndex, (int)option, result, result.Capacity));
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlStgsysGetPageOptionString64(hStg, pageIndex, (int)option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlStgsysGetPageOptionString64(hStg, pageIndex, (int)option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlStgsysGetPageOptionString64(hStg, pageIndex, (int)option, result, result.Capacity));
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns a job string option of a storage.</summary>
        public static string LlStgsysGetJobOptionStringEx(IntPtr hStg, string pszKey)
        {
            // One fixed buffer with no retry; the result goes through CheckReturn.
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysGetJobOptionStringEx32(hStg, pszKey, result, result.Capacity));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysGetJobOptionStringEx64(hStg, pszKey, result, result.Capacity));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Sets a job string option of a storage.</summary>
        public static void LlStgsysSetJobOptionStringEx(IntPtr hStg, string pszKey, string pszValue)
        {
            // Key and value are passed unchanged; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetJobOptionStringEx32(hStg, pszKey, pszValue));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetJobOptionStringEx64(hStg, pszKey, pszValue));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a page string option of a storage.</summary>
        public static void LlStgsysSetPageOptionString(IntPtr hStg, int pageIndex, LlStgsysOption option, string value)
        {
            // Sets a page string option by index; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetPageOptionString32(hStg, pageIndex, (int)option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysSetPageOptionString64(hStg, pageIndex, (int)option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Appends a storage to another.</summary>
        public static void LlStgsysAppend(IntPtr hStg, IntPtr hStgToAppend)
        {
            // The second storage is appended to the first; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysAppend32(hStg, hStgToAppend));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysAppend64(hStg, hStgToAppend));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Deletes a job of a storage.</summary>
        public static void LlStgsysDeleteJob(IntPtr hStg, int jobIndex)
        {
            // Removes a job by index; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeleteJob32(hStg, jobIndex));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeleteJob64(hStg, jobIndex));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Deletes a page of a storage.</summary>
        public static void LlStgsysDeletePage(IntPtr hStg, int pageIndex)
        {
            // Removes a page by index; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeletePage32(hStg, pageIndex));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeletePage64(hStg, pageIndex));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the metafile of a page.</summary>
        public static int LlStgsysGetPageMetafile(IntPtr hStg, int pageIndex)
        {
            // Returns the metafile value as an int, unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetPageMetafile32(hStg, pageIndex);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetPageMetafile64(hStg, pageIndex);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Destroys a metafile.</summary>
        public static void LlStgsysDestroyMetafile(IntPtr handle)
        {
            // Releases the metafile handle; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDestroyMetafile32(handle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDestroyMetafile64(handle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Draws a page of a storage.</summary>
        public static void LlStgsysDrawPage(IntPtr hStg, IntPtr hDC, IntPtr hPrnDC, bool askPrinter, RECT rect, int pageIndex, bool fit)
        {
            int result;
            IntPtr rectPointer;
            // A rectangle with zero width or zero height is sent as a null pointer. For example,
            // left and right both 0 gives IntPtr.Zero. Otherwise the rectangle is copied into
            // newly allocated unmanaged memory.
            if (rect.left != rect.right && rect.top != rect.bottom)
            {
                rectPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)));
                Marshal.StructureToPtr(rect, rectPointer, false);
            }
            else
            {
                rectPointer = IntPtr.Zero;
            }
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlStgsysDrawPage32(hStg, hDC, hPrnDC, askPrinter, rectPointer, pageIndex, fit, IntPtr.Zero);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlStgsysDrawPage64(hStg, hDC, hPrnDC, askPrinter, rectPointer, pageIndex, fit, IntPtr.Zero);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // FreeHGlobal does nothing for IntPtr.Zero, so freeing is unconditional. It runs
            // before CheckReturn, so a failing draw result does not keep the block allocated.
            Marshal.FreeHGlobal(rectPointer);
            LLException.CheckReturn(result);
        }

        /// <summary>Returns the last error of a storage.</summary>
        public static int LlStgsysGetLastError(IntPtr hStg)
        {
            // Returns the storage error code unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlStgsysGetLastError32(hStg);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlStgsysGetLastError64(hStg);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Deletes the files of a storage.</summary>
        public static void LlStgsysDeleteFiles(IntPtr hStg)
        {
            // Deletes the storage files; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeleteFiles32(hStg));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysDeleteFiles64(hStg));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prints a storage.</summary>
        public static void LlStgsysPrint(IntPtr hStg, string printerName1, string printerName2, int startPageIndex, int endPageIndex, int copies, LlStgsysPrintFlag flags, string message, IntPtr windowHandle)
        {
            // Both printer names, the page range, copies, flags, message and window go to the
            // native call unchanged.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysPrint32(hStg, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysPrint64(hStg, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prints a storage file.</summary>
        public static void LlStgsysStoragePrint(string filename, string tempPath, string printerName1, string printerName2, int startPageIndex, int endPageIndex, int copies, LlStgsysPrintFlag flags, string message, IntPtr windowHandle)
        {
            // File-based form of storage printing; the storage is named by file and temp path
            // instead of a handle.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysStoragePrint32(filename, tempPath, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysStoragePrint64(filename, tempPath, printerName1, printerName2, startPageIndex, endPageIndex, copies, (int)flags, message, windowHandle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Converts a storage to another format.</summary>
        public static void LlStgsysConvert(IntPtr hStg, string destinationFilename, string destinationFormat)
        {
            // Converts to the named format and destination; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysConvert32(hStg, destinationFilename, destinationFormat));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlStgsysConvert64(hStg, destinationFilename, destinationFormat));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Shows the mail configuration dialog.</summary>
        public static void LsMailConfigurationDialog(IntPtr windowHandle, string subkey, LsMailConfigurationFlags flags, LlLanguage language)
        {
            // Flags and language are cast to int and sent with the registry subkey name.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LsMailConfigurationDialog32(windowHandle, subkey, (int)flags, (int)language));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LsMailConfigurationDialog64(windowHandle, subkey, (int)flags, (int)language));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Opens a mail job.</summary>
        public static IntPtr LsMailJobOpen(int language)
        {
            // The mail job handle is returned without any check.
            IntPtr result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LsMailJobOpen32(language);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LsMailJobOpen64(language);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>Closes a mail job.</summary>
        public static void LsMailJobClose(IntPtr hMailJob)
        {
            // Closes the mail job; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LsMailJobClose32(hMailJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LsMailJobClose64(hMailJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a string option of a mail job.</summary>
        public static void LsMailSetOptionString(IntPtr hMailJob, string option, string value)
        {
            // Option name and value are passed unchanged.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LsMailSetOptionString32(hMailJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LsMailSetOptionString64(hMailJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sends a mail job.</summary>
        public static void LsMailSendFile(IntPtr hMailJob)
        {
            // Uses the process's active window as the owner.
            LsMailSendFile(hMailJob, NativeMethods.GetActiveWindow());
        }

        /// <summary>Sends a mail job.</summary>
        public static void LsMailSendFile(IntPtr hMailJob, IntPtr handle)
        {
            // Sends the mail job with the given window; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LsMailSendFile32(hMailJob, handle));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LsMailSendFile64(hMailJob, handle));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Switches the mail debug output.</summary>
        public static void LsSetDebug(bool Enable)
        {
            // The bool is sent as 1 or 0.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LsSetDebug32(Enable ? 1 : 0));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LsSetDebug64(Enable ? 1 : 0));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Writes a formatted debug message.</summary>
        public static void LlDebugOutput(string format, params object[] args)
        {
            // Delegates with indent 0.
            LlDebugOutput(0, format, args);
        }

        /// <summary>Writes a formatted debug message.</summary>
        public static void LlDebugOutput(int indent, string format, params object[] args)
        {
            // String.Format runs before the logging check, so a bad format string throws even
            // while logging is off.
            LlDebugOutput(indent, String.Format(format, args));
        }

        /// <summary>Writes a debug message.</summary>
        public static void LlDebugOutput(int indent, string value)
        {
            // Returns without any native call while the shared logging flag is false.
            if (!LoggingActive)
            {
                return;
            }
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlDebugOutput32(indent, value);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlDebugOutput64(indent, value);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Writes a debug message.</summary>
        public static void LlDebugOutput(int indent, object value)
        {
            // A null value throws on ToString regardless of the logging flag.
            LlDebugOutput(indent, value.ToString());
        }

        /// <summary>Writes a debug message.</summary>
        public static void LlDebugOutput(string value)
        {
            // Delegates with indent 0.
            LlDebugOutput(0, value);
        }

        /// <summary>Writes a debug message.</summary>
        public static void LlDebugOutput(object value)
        {
            // Resolves to the int and object overload with indent 0, so it calls ToString on the
            // value.
            LlDebugOutput(0, value);
        }

        /// <summary>Returns the first variable of the enumeration.</summary>
        public IntPtr LlEnumGetFirstVar(LlFieldType fieldType)
        {
            // Starts a variable enumeration filtered by type; the returned position is unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlEnumGetFirstVar32(m_hJob, (int)fieldType);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlEnumGetFirstVar64(m_hJob, (int)fieldType);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the first field of the enumeration.</summary>
        public IntPtr LlEnumGetFirstField(LlFieldType fieldType)
        {
            // Starts a field enumeration; the returned position is unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlEnumGetFirstField32(m_hJob, (int)fieldType);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlEnumGetFirstField64(m_hJob, (int)fieldType);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the next entry of the enumeration.</summary>
        public IntPtr LlEnumGetNextEntry(IntPtr position, LlFieldType fieldType)
        {
            // Advances from the given position; callers decide when the enumeration ends from the
            // returned handle.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlEnumGetNextEntry32(m_hJob, position, (int)fieldType);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlEnumGetNextEntry64(m_hJob, position, (int)fieldType);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Retrieves an entry of the enumeration.</summary>
        public void LlEnumGetEntry(IntPtr position, ref string name, ref string value, ref IntPtr handle, ref LlFieldType fieldType)
        {
            // Name and value buffers start with the caller's strings and a capacity of 16384; a
            // null argument throws on ToString before the native call.
            StringBuilder nameBuffer = new StringBuilder(name.ToString(), _bufferSize);
            StringBuilder valueBuffer = new StringBuilder(value.ToString(), _bufferSize);
            int type = (int)fieldType;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlEnumGetEntry32(m_hJob, position, nameBuffer, nameBuffer.Capacity, valueBuffer, valueBuffer.Capacity, ref handle, ref type));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlEnumGetEntry64(m_hJob, position, nameBuffer, nameBuffer.Capacity, valueBuffer, valueBuffer.Capacity, ref handle, ref type));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // The type, name and value are written back only after CheckReturn accepts the result.
            // The handle is written directly by the native call through its ref parameter.
            fieldType = (LlFieldType)type;
            name = nameBuffer.ToString();
            value = valueBuffer.ToString();
        }

        /// <summary>Resets the object states.</summary>
        public void LlPrintResetObjectStates()
        {
            // Resets object states for the current job; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintResetObjectStates32(m_hJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintResetObjectStates64(m_hJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a parameter of an extension.</summary>
        public void LlXSetParameter(LlExtensionType extensionType, string extensionName, string name, string value)
        {
            // Extension type cast to int; names and value passed unchanged.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlXSetParameter32(m_hJob, (int)extensionType, extensionName, name, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlXSetParameter64(m_hJob, (int)extensionType, extensionName, name, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns a parameter of an extension.</summary>
        public string LlXGetParameter(LlExtensionType extensionType, string extensionName, string name)
        {
            // Extension parameters use the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlXGetParameter32(m_hJob, (int)extensionType, extensionName, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlXGetParameter32(m_hJob, (int)extensionType, extensionName, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlXGetParameter32(m_hJob, (int)extensionType, extensionName, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlXGetParameter64(m_hJob, (int)extensionType, extensionName, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlXGetParameter64(m_hJob, (int)extensionType, extensionName, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlXGetParameter64(m_hJob, (int)extensionType, extensionName, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Resets the project state.</summary>
        public void LlPrintResetProjectState()
        {
            // Resets project state; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintResetProjectState32(m_hJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintResetProjectState64(m_hJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Starts a new chart field definition block.</summary>
        public void LlDefineChartFieldStart()
        {
            // Starts a chart field block; the result is ignored, as for the other block starts.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlDefineChartFieldStart32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlDefineChartFieldStart64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Defines a chart field.</summary>
        public void LlDefineChartFieldExt(string name, string value, LlFieldType fieldType)
        {
            // The trailing 0 fills the native call's last parameter; the type is cast to int.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineChartFieldExt32(m_hJob, name, value, (int)fieldType, 0));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDefineChartFieldExt64(m_hJob, name, value, (int)fieldType, 0));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Declares a chart row.</summary>
        public void LlPrintDeclareChartRow(LlDeclareChartRow flags)
        {
            // Declares a chart row with the given flags; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintDeclareChartRow32(m_hJob, (int)flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintDeclareChartRow64(m_hJob, (int)flags));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the number of chart objects.</summary>
        public int LlPrintGetChartObjectCount(LlGetChartObjectCount type)
        {
            // Returns the chart object count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetChartObjectCount32(m_hJob, (int)type);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetChartObjectCount64(m_hJob, (int)type);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Checks whether a chart field is used in the project.</summary>
        public bool LlPrintIsChartFieldUsed(string name)
        {
            // Same managed-list stage as LlPrintIsVariableUsed, with exact match or asterisk
            // prefix.
            if (!String.IsNullOrEmpty(FileNamePendingPrint) && UsedIdentifiers.Count > 0 && m_Parent.CheckUsedIdentifiers)
            {
                if (!name.EndsWith("*"))
                {
                    StringComparison comparison = varsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    return UsedIdentifiers.FindIndex(element => 0 == String.Compare(name, element, comparison)) >= 0;
                }
                return _usedIdentifierHelper.HasIdentifiersStartingWith(name.Remove(name.Length - 1), varsCaseSensitive);
            }
            // Unlike the variable and field checks, only IsPrinting is tested here, so the
            // parent's CheckUsedIdentifiers setting does not short-circuit this stage.
            if (!IsPrinting)
            {
                return true;
            }
            if (!varsCaseSensitive)
            {
                name = name.ToLowerInvariant();
            }
            // Chart fields use their own per-job cache; only a native 1 counts as used.
            if (!m_UsedChartFieldsCache.Contains(name))
            {
                bool used;
                switch (LlCore.CurrentProcessType)
                {
                    case ProcessType.pt32Bit:
                        used = NativeMethods.LlPrintIsChartFieldUsed32(m_hJob, name) == 1;
                        break;
                    case ProcessType.pt64Bit:
                        used = NativeMethods.LlPrintIsChartFieldUsed64(m_hJob, name) == 1;
                        break;
                    default:
                        throw new PlatformNotSupportedException("Platform not supported by List & Label");
                }
                m_UsedChartFieldsCache.Add(name, used);
            }
            return (bool)m_UsedChartFieldsCache[name];
        }

        /// <summary>Returns the contents of a chart field.</summary>
        public string LlGetChartFieldContents(string name)
        {
            // Chart field contents use the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetChartFieldContents32(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetChartFieldContents32(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetChartFieldContents32(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetChartFieldContents64(m_hJob, name, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetChartFieldContents64(m_hJob, name, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetChartFieldContents64(m_hJob, name, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Returns the first chart field of the enumeration.</summary>
        public IntPtr LlEnumGetFirstChartField(int flags)
        {
            // Starts a chart field enumeration with raw flags; returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlEnumGetFirstChartField32(m_hJob, flags);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlEnumGetFirstChartField64(m_hJob, flags);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, string printerName)
        {
            // Delegates with the Standard mode.
            LlSetPrinterInPrinterFile(projectType, projectFile, printerName, LlSetPrinterInPrinterFileModes.Standard);
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, string printerName, LlSetPrinterInPrinterFileModes modes)
        {
            // Delegates with AllPages as the printer index.
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerName, modes);
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, string printerName)
        {
            // Delegates with the Standard mode.
            LlSetPrinterInPrinterFile(projectType, projectFile, printerIndex, printerName, LlSetPrinterInPrinterFileModes.Standard);
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, string printerName, LlSetPrinterInPrinterFileModes modes)
        {
            // The mode bits are ORed into the project type, so the native call receives one
            // combined int. No device mode is supplied.
            int type = (int)projectType;
            type |= (int)modes;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterInPrinterFile32(m_hJob, type, projectFile, (int)printerIndex, printerName, IntPtr.Zero));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterInPrinterFile64(m_hJob, type, projectFile, (int)printerIndex, printerName, IntPtr.Zero));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Writes printer settings to a stream.</summary>
        public void LlSetPrinterInPrinterStream(LlProject projectType, PrinterSettings printerSettings, Stream outputStream)
        {
            // The extension comes from the string option that matches the project type; any other
            // type keeps an empty extension.
            string extension = String.Empty;
            switch (projectType)
            {
                case LlProject.Label:
                    extension = LlGetOptionString(LlOptionString.Label_PrinterSettingsFileExtension);
                    break;
                case LlProject.List:
                    extension = LlGetOptionString(LlOptionString.List_PrinterSettingsFileExtension);
                    break;
                case LlProject.Card:
                    extension = LlGetOptionString(LlOptionString.Card_PrinterSettingsFileExtension);
                    break;
            }
            // A temporary file named with the printerstream prefix receives the settings, is
            // copied into the output stream, and the stream is then flushed.
            string tempFile = LlGetTempFileName("printerstream", extension, 0);
            LlSetPrinterInPrinterFile(projectType, tempFile, LlPrinterIndex.AllPages, printerSettings);
            StreamSerializationHelper.FileToStream(tempFile, outputStream, false);
            outputStream.Flush();
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, PrinterSettings printerSettings)
        {
            // Delegates with AllPages and no page settings.
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerSettings);
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            // Delegates with AllPages and the given page settings.
            LlSetPrinterInPrinterFile(projectType, projectFile, LlPrinterIndex.AllPages, printerSettings, pageSettings);
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, PrinterSettings printerSettings)
        {
            // Passes null page settings, so the helper uses the printer's default device mode.
            LlSetPrinterInPrinterFileHelper(projectType, projectFile, printerIndex, printerSettings, null);
        }

        /// <summary>Returns the default printer.</summary>
        public static DEVMODE LlGetDefaultPrinter(ref string printerName)
        {
            // The first call passes null buffers and zero sizes. The native side reports the
            // needed sizes through the ref parameters, and that result is not checked.
            int flags = 0;
            int nameSize = 0;
            int devModeSize = 0;
            DEVMODE devMode = null;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlGetDefaultPrinter32(null, ref nameSize, IntPtr.Zero, ref devModeSize, flags);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlGetDefaultPrinter64(null, ref nameSize, IntPtr.Zero, ref devModeSize, flags);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // Unmanaged memory of the reported device mode size and a name builder of the reported
            // length are allocated for the second, checked call.
            IntPtr devModePointer = Marshal.AllocHGlobal(devModeSize);
            StringBuilder name = new StringBuilder(nameSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlGetDefaultPrinter32(name, ref nameSize, devModePointer, ref devModeSize, flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlGetDefaultPrinter64(name, ref nameSize, devModePointer, ref devModeSize, flags));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            printerName = name.ToString();
            // The device mode is copied into a managed DEVMODE before the unmanaged block is
            // freed.
            devMode = (DEVMODE)Marshal.PtrToStructure(devModePointer, typeof(DEVMODE));
            Marshal.FreeHGlobal(devModePointer);
            return devMode;
        }

        /// <summary>Returns the printer of a printer settings stream.</summary>
        public DEVMODE LlGetPrinterFromPrinterStream(LlProject projectType, Stream printerStream, LlPrinterIndex printerIndex)
        {
            // The stream is copied to a temporary .tmp file, which is then read like any printer
            // settings file.
            string file = StreamSerializationHelper.StreamToFile(printerStream, "printerstream", "tmp", false);
            return LlGetPrinterFromPrinterFile(projectType, file, printerIndex);
        }

        /// <summary>Returns the printer of a printer settings file.</summary>
        public DEVMODE LlGetPrinterFromPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex)
        {
            // Same two-call pattern as LlGetDefaultPrinter, but the size query is also checked.
            int nameSize = 0;
            int devModeSize = 0;
            DEVMODE devMode = null;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlGetPrinterFromPrinterFile32(m_hJob, (int)projectType, projectFile, (int)printerIndex, null, ref nameSize, IntPtr.Zero, ref devModeSize));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlGetPrinterFromPrinterFile64(m_hJob, (int)projectType, projectFile, (int)printerIndex, null, ref nameSize, IntPtr.Zero, ref devModeSize));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            IntPtr devModePointer = Marshal.AllocHGlobal(devModeSize);
            StringBuilder name = new StringBuilder(nameSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlGetPrinterFromPrinterFile32(m_hJob, (int)projectType, projectFile, (int)printerIndex, name, ref nameSize, devModePointer, ref devModeSize));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlGetPrinterFromPrinterFile64(m_hJob, (int)projectType, projectFile, (int)printerIndex, name, ref nameSize, devModePointer, ref devModeSize));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // The name buffer is filled but only the device mode is returned.
            devMode = (DEVMODE)Marshal.PtrToStructure(devModePointer, typeof(DEVMODE));
            Marshal.FreeHGlobal(devModePointer);
            return devMode;
        }

        /// <summary>Sets the printer in a printer settings file.</summary>
        public void LlSetPrinterInPrinterFile(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            // Delegates to the helper with the given page settings.
            LlSetPrinterInPrinterFileHelper(projectType, projectFile, printerIndex, printerSettings, pageSettings);
        }

        /// <summary>Sets the printer in a printer settings file from .NET printer settings.</summary>
        public void LlSetPrinterInPrinterFileHelper(LlProject projectType, string projectFile, LlPrinterIndex printerIndex, PrinterSettings printerSettings, PageSettings pageSettings)
        {
            // GetHdevmode returns a global memory handle holding the device mode, built from the
            // page settings when they are given.
            IntPtr hDevMode;
            if (pageSettings != null)
                hDevMode = printerSettings.GetHdevmode(pageSettings);
            else
                hDevMode = printerSettings.GetHdevmode();
            // The block is locked to get a pointer that the native call can read.
            IntPtr devModePointer = NativeMethods.GlobalLock(hDevMode);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterInPrinterFile32(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerSettings.PrinterName, devModePointer));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetPrinterInPrinterFile64(m_hJob, (int)projectType, projectFile, (int)printerIndex, printerSettings.PrinterName, devModePointer));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // GlobalFree is attempted only when GlobalUnlock returns true. GlobalFree returns a
            // non-null handle when it fails, and that case is only logged.
            if (NativeMethods.GlobalUnlock(hDevMode) && NativeMethods.GlobalFree(hDevMode) != IntPtr.Zero)
            {
                LlDebugOutput(0, ".NET: GlobalFree failed");
            }
        }

        /// <summary>Sets the notification callback.</summary>
        public void LlSetNotificationCallback(LlCallbackHandler callback)
        {
            // The result is ignored. Dispose passes null here before closing the job when the
            // parent has callbacks enabled.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    NativeMethods.LlSetNotificationCallback32(m_hJob, callback);
                    break;
                case ProcessType.pt64Bit:
                    NativeMethods.LlSetNotificationCallback64(m_hJob, callback);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Creates a RTF object.</summary>
        public IntPtr LlRTFCreateObject()
        {
            // Returns the new object handle unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlRTFCreateObject32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlRTFCreateObject64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Connects the editor object to a notification interface; the result goes through
        /// CheckReturn.
        /// </summary>
        internal void LlRTFEditorSetEventSink(IntPtr objectInstance, IntPtr notifyInterface)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFEditorSetEventSink32(m_hJob, objectInstance, notifyInterface));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFEditorSetEventSink64(m_hJob, objectInstance, notifyInterface));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// The native call writes its boolean answer through the ref parameter; the call result
        /// itself goes through CheckReturn.
        /// </summary>
        internal bool LlInplaceDesignerInteraction(InplaceDesignerAction nAction)
        {
            bool result = false;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlInplaceDesignerInteraction32(m_hJob, (int)nAction, IntPtr.Zero, ref result));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlInplaceDesignerInteraction64(m_hJob, (int)nAction, IntPtr.Zero, ref result));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>Deletes a RTF object.</summary>
        public void LlRTFDeleteObject(IntPtr objectInstance)
        {
            // After the object is deleted, the parent's extension base is removed when a parent
            // exists.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFDeleteObject32(m_hJob, objectInstance));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFDeleteObject64(m_hJob, objectInstance));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            if (m_Parent != null)
                m_Parent.RemoveLLXBase();
        }

        /// <summary>Sets the text of a RTF object.</summary>
        public void LlRTFSetText(IntPtr objectInstance, string text)
        {
            // Delegates with flags 0.
            LlRTFSetText(objectInstance, text, 0);
        }

        /// <summary>
        /// Uses the extended native text setter with explicit flags.
        /// </summary>
        internal void LlRTFSetText(IntPtr objectInstance, string text, int flags)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFSetTextEx32(m_hJob, objectInstance, flags, text));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFSetTextEx64(m_hJob, objectInstance, flags, text));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the text of a RTF object.</summary>
        public string LlRTFGetText(IntPtr objectInstance, LlRTFTextMode textMode, LlRTFContentMode contentMode)
        {
            // Plain text sets bit 1 and evaluated content adds bit 2. Plain and evaluated together
            // gives 3; neither gives 0.
            int flags = 0;
            if (textMode == LlRTFTextMode.Plain)
                flags = 1;
            if (contentMode == LlRTFContentMode.Evaluated)
                flags |= 2;
            return LlRTFGetText(objectInstance, flags);
        }

        /// <summary>Returns the text of a RTF object.</summary>
        public string LlRTFGetText(IntPtr objectInstance, int flags)
        {
            // Asks for the text length first, without a check, and allocates one more character
            // than reported before the checked read.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int length = NativeMethods.LlRTFGetTextLength32(m_hJob, objectInstance, flags);
                    StringBuilder text = new StringBuilder(length + 1);
                    LLException.CheckReturn(NativeMethods.LlRTFGetText32(m_hJob, objectInstance, flags, text, text.Capacity));
                    return text.ToString();
                case ProcessType.pt64Bit:
                    length = NativeMethods.LlRTFGetTextLength64(m_hJob, objectInstance, flags);
                    text = new StringBuilder(length + 1);
                    LLException.CheckReturn(NativeMethods.LlRTFGetText64(m_hJob, objectInstance, flags, text, text.Capacity));
                    return text.ToString();
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Opens the editor for a RTF object.</summary>
        public int LlRTFEditObject(IntPtr objectInstance, IntPtr windowHandle, IntPtr hDC, LlProject projectType, bool modal)
        {
            // Declares the data structure for the parent's AutoProjectType before the editor
            // opens. The editor result is returned unchecked.
            InitDataSourceEtc();
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlRTFEditObject32(m_hJob, objectInstance, windowHandle, hDC, (int)projectType, modal);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlRTFEditObject64(m_hJob, objectInstance, windowHandle, hDC, (int)projectType, modal);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Copies the contents of a RTF object to the clipboard.</summary>
        public void LlRTFCopyToClipboard(IntPtr objectInstance)
        {
            // Copies the object's contents; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFCopyToClipboard32(m_hJob, objectInstance));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFCopyToClipboard64(m_hJob, objectInstance));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Displays a RTF object on a device context.</summary>
        public void LlRTFDisplay(IntPtr objectInstance, IntPtr hDC, RECT rect, bool restart, IntPtr state)
        {
            // The rectangle is copied to unmanaged memory for the call and freed afterwards.
            IntPtr rectPointer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)));
            Marshal.StructureToPtr(rect, rectPointer, false);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFDisplay32(m_hJob, objectInstance, hDC, (int)rectPointer, restart, state));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFDisplay64(m_hJob, objectInstance, hDC, (int)rectPointer, restart, state));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            Marshal.FreeHGlobal(rectPointer);
        }

        /// <summary>Prohibits an action in the RTF editor.</summary>
        public void LlRTFEditorProhibitAction(IntPtr objectInstance, int controlID)
        {
            // Raw control id form; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFEditorProhibitAction32(m_hJob, objectInstance, controlID));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlRTFEditorProhibitAction64(m_hJob, objectInstance, controlID));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Invokes an action in the RTF editor.</summary>
        public int LlRTFEditorInvokeAction(IntPtr objectInstance, int controlID)
        {
            // Returns the native result of the action without CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlRTFEditorInvokeAction32(m_hJob, objectInstance, controlID);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlRTFEditorInvokeAction64(m_hJob, objectInstance, controlID);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Prohibits an action in the RTF editor.</summary>
        public void LlRTFEditorProhibitAction(IntPtr objectInstance, LlRTFEditorAction action)
        {
            // Delegates with the enum's int value.
            LlRTFEditorProhibitAction(objectInstance, (int)action);
        }

        /// <summary>
        /// Returns the editor's control window handle unchecked.
        /// </summary>
        internal IntPtr LlRTFEditorGetRTFControlHandle(IntPtr objectInstance)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlRTFEditorGetRTFControlHandle32(m_hJob, objectInstance);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlRTFEditorGetRTFControlHandle64(m_hJob, objectInstance);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Returns the remaining space in a table.</summary>
        public int LlPrintGetRemainingSpacePerTable(string fieldName, int dimension)
        {
            // The dimension is passed unchanged; the value is returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintGetRemainingSpacePerTable32(m_hJob, fieldName, dimension);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintGetRemainingSpacePerTable64(m_hJob, fieldName, dimension);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Set by the stream overload of LlProjectOpen and cleared by LlProjectClose. While it is
        /// set, LlProjectSave writes to the temporary file and rejects a new name.
        /// </summary>
        private StreamPropertyCache StreamPropertyCache
        {
            get;
            set;
        }

        /// <summary>Opens a project from a stream.</summary>
        /// <param name="projectType">The type of the project.</param>
        /// <param name="projectStream">The stream containing the listing defintinion.</param>
        /// <param name="flags">Flags passed to the native call.</param>
        /// <returns>The return value of the native call.</returns>
        public int LlProjectOpen(LlProject projectType, Stream projectStream, int flags)
        {
            // Delegates with no printer settings stream.
            return this.LlProjectOpen(projectType, projectStream, (Stream)null, flags);
        }

        /// <summary>Opens a project from a stream.</summary>
        /// <param name="projectType">The type of the project.</param>
        /// <param name="projectStream">The stream containing the listing defintinion.</param>
        /// <param name="printerSettingsStream">The stream containing the printer settings.</param>
        /// <param name="flags">Flags passed to the native call.</param>
        /// <returns>The return value of the native call.</returns>
        public int LlProjectOpen(LlProject projectType, Stream projectStream, Stream printerSettingsStream, int flags)
        {
            // A null project stream throws before any temporary file is created.
            if (projectStream == null)
            {
                throw new ArgumentNullException("projectStream");
            }
            string printerSettingsFile = "";
            // The project stream is copied to a temporary file with the llstream prefix and the
            // parent's project extension for this type. The printer settings copy, if any, is
            // given the project file name and the printer settings extension.
            string projectFile = StreamSerializationHelper.StreamToFile(projectStream, "llstream", m_Parent.FileExtensions.GetFileExtension(projectType, LlFileType.Project), true);
            if (printerSettingsStream != null)
                printerSettingsFile = StreamSerializationHelper.StreamToFile(printerSettingsStream, projectFile, m_Parent.FileExtensions.GetFileExtension(projectType, LlFileType.PrinterSettings), false);

            // Both temporary files and both original streams are remembered so LlProjectClose can
            // write them back.
            StreamPropertyCache = new StreamPropertyCache()
            { ProjectFile = projectFile, ProjectStream = projectStream, PrinterSettingsFile = printerSettingsFile, PrinterSettingsStream = printerSettingsStream };
            return this.LlProjectOpen(projectType, projectFile, flags);
        }

        /// <summary>
        /// Uses the parent's AutoProjectType, so it requires a parent.
        /// </summary>
        private void InitDataSourceEtc()
        {
            InitDataSourceEtc(m_Parent.AutoProjectType);

        }
        /// <summary>
        /// Declares the parent's data structure to the job, choosing one of three paths by binding
        /// mode and data source type.
        /// </summary>
        private void InitDataSourceEtc(LlProject projectType)
        {
            if (m_Parent != null)
                m_Parent.UpdateLLXBase();

            // Without a data source nothing is declared; the extension base has already been
            // refreshed above.
            if (m_Parent.DataSource == null)
                return;

            IDataProvider provider = m_Parent.GetDataProvider();
            // Advanced binding with a provider and an auto master mode: list projects receive the
            // whole relational structure, and other types are declared from one table.
            if (m_Parent.AdvancedDataBinding && provider != null && m_Parent.AutoMasterMode != LlAutoMasterMode.None)
            {
                if (projectType == LlProject.List)
                {
                    m_Parent.PassDataStructureFromRelationalDataSource(provider);
                    return;
                }
                ITable table;
                // With no DataMember the first table is used; otherwise the table is looked up by
                // name, and a null result throws.
                if (String.IsNullOrEmpty(m_Parent.DataMember))
                    table = provider.Tables[0];
                else
                    table = provider.GetTable(m_Parent.DataMember);
                if (table == null)
                    throw new LL_BadDatabaseStructure_Exception("DataMember table not found in datasource or no table exists at all.");
                // The first row supplies the values when the table has rows; an empty table falls
                // back to its schema row. Both calls pass -1 as the last argument.
                using (IEnumerator<ITableRow> rows = table.Rows.GetEnumerator())
                {
                    if (rows != null && rows.MoveNext())
                        m_Parent.DefineData(provider, rows.Current, -1);
                    else
                        m_Parent.DefineData(provider, table.SchemaRow, -1);
                }
            }
            else if (m_Parent.AdvancedDataBinding && m_Parent.DataSource.GetType().IsGenericType && (m_Parent.DataSource.GetType().GetGenericTypeDefinition().Equals(typeof(List<>)) || m_Parent.DataSource is IEnumerable))
            {
                // For advanced binding over a generic type that is a List or is enumerable, the
                // items are converted into a dataset using the first generic argument as the
                // element type. DataSource is swapped to that dataset for the structure pass and
                // then set back.
                using (var helper = new GenericListHelper())
                {
                    var DS = m_Parent.DataSource;
                    var ds = helper.ReturnDatasetFromEnumInterface(m_Parent.DataSource as IEnumerable, m_Parent.DataSource.GetType().GetGenericArguments()[0], m_Parent.DataMember);
                    m_Parent.DataSource = ds;
                    m_Parent.PassDataStructureFromRelationalDataSource(m_Parent.GetDataProvider());
                    m_Parent.DataSource = DS;
                }
            }
            else
            {
                // Otherwise auto-define mode is switched on, binding is initialised, and variables
                // are declared through the parent's event; list projects also declare fields.
                m_Parent._isAutoDefineMode = true;
                m_Parent.InitDataBinding(true);
                m_Parent.OnAutoDefineVariables(new DefineElementsEventArgs(0, true, 0, false, false));
                if (projectType == LlProject.List)
                    m_Parent.OnAutoDefineFields(new DefineElementsEventArgs(0, true, 0, false, false));
            }
        }

        /// <summary>
        /// This function opens a project file definition that can then be used for further processing, like exporting or printing.
        /// </summary>
        /// <param name="projectType">Indicates the project type.</param>
        /// <param name="projectFile">Name of the project file.</param>
        /// <param name="flags">Flags passed to the native call.</param>
        /// <returns>The return value of the native call.</returns>
        public int LlProjectOpen(LlProject projectType, String projectFile, int flags)
        {
            // The data structure is declared before the native open, so the project is opened
            // against current definitions.
            InitDataSourceEtc(projectType);

            int error;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    error = NativeMethods.LlProjectOpen32(m_hJob, (int)projectType, projectFile, (int)flags);
                    break;
                case ProcessType.pt64Bit:
                    error = NativeMethods.LlProjectOpen64(m_hJob, (int)projectType, projectFile, (int)flags);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // The same value that CheckReturn accepted is returned to the caller.
            LLException.CheckReturn(error);
            return error;
        }

        /// <summary>Saves a project which we loaded with LlProjectOpen.</summary>
        /// <param name="projectFile">Path and file name of project file.</param>
        /// <remarks>
        /// <para>A valid source file must have been loaded using LlProjectOpen.</para>
        /// </remarks>
        public void LlProjectSave(String projectFile)
        {
            // A project opened from a stream cannot be saved under a new name; any non-empty name
            // throws.
            if (StreamPropertyCache != null && !String.IsNullOrEmpty(projectFile))
            {
                throw new LL_InvalidOperation_Exception("Cannot change file name when using a stream as input.");
            }
            int error;
            // A stream project saves to its temporary file; otherwise the given name is used as
            // is.
            string projectFileName = (StreamPropertyCache != null && !String.IsNullOrEmpty(StreamPropertyCache.ProjectFile)) ? StreamPropertyCache.ProjectFile : projectFile;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    error = NativeMethods.LlProjectSave32(m_hJob, projectFileName);
                    break;
                case ProcessType.pt64Bit:
                    error = NativeMethods.LlProjectSave64(m_hJob, projectFileName);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            LLException.CheckReturn(error);
        }

        /// <summary>closes a project which was loaded with LlProjectOpen.</summary>
        /// <remarks>
        /// <para>If the project was opened from a stream, the project and printer settings are written back to their streams and the temporary files are deleted.</para>
        /// </remarks>
        public void LlProjectClose()
        {
            // The native close result is held until the end, so stream write-back and file cleanup
            // happen before CheckReturn can throw.
            int error;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    error = NativeMethods.LlProjectClose32(m_hJob);
                    break;
                case ProcessType.pt64Bit:
                    error = NativeMethods.LlProjectClose64(m_hJob);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }

            // The extension base is removed when a parent exists.
            if (m_Parent != null)
                m_Parent.RemoveLLXBase();
            // The temporary project and printer settings files are copied back into their original
            // streams.
            if (StreamPropertyCache != null)
            {
                if (!String.IsNullOrEmpty(StreamPropertyCache.ProjectFile))
                    StreamSerializationHelper.FileToStream(StreamPropertyCache.ProjectFile, StreamPropertyCache.ProjectStream, false);
                if (!String.IsNullOrEmpty(StreamPropertyCache.PrinterSettingsFile))
                    StreamSerializationHelper.FileToStream(StreamPropertyCache.PrinterSettingsFile, StreamPropertyCache.PrinterSettingsStream, false);
                // Every file sharing the temporary project's base name is deleted.
                // C:\Temp\llstream1.lst becomes the pattern llstream1.* in C:\Temp, which matches
                // any extension.
                string filename = Path.ChangeExtension(StreamPropertyCache.ProjectFile, "*");
                foreach (string file in Directory.GetFiles(Path.GetDirectoryName(filename), Path.GetFileName(filename)))
                    File.Delete(file);
                // Clearing the cache lets LlProjectSave accept file names again.
                StreamPropertyCache = null;
            }
            LLException.CheckReturn(error);
        }

        /// <summary>LlDomGetProject returns the handle of the currently opened project. </summary>
        internal IntPtr LlDomGetProject()
        {
            // The project handle comes back through the ref parameter after CheckReturn.
            IntPtr hProject = (IntPtr)0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetProject32(m_hJob, ref hProject));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetProject64(m_hJob, ref hProject));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return hProject;
        }

        /// <summary>LlDomGetProperty returns the value of the specified property. </summary>
        static internal string LlDomGetProperty(IntPtr domObject, String propertyName)
        {
            // Starts with 1024 characters. A result of 0 returns the text at once. On -44 the
            // builder is grown to the reported size and the call repeated with that size. Any
            // other result goes to CheckReturn and, if that does not throw, an empty string is
            // returned.
            StringBuilder result = new StringBuilder(1024);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlDomGetProperty32(domObject, propertyName, result, 1024);
                    if (retval == 0)
                    {
                        return result.ToString();
                    }
                    if (retval == -44)
                    {
                        retval = NativeMethods.LlDomGetProperty32(domObject, propertyName, null, 0);
                        result.EnsureCapacity(retval);
                        LLException.CheckReturn(NativeMethods.LlDomGetProperty32(domObject, propertyName, result, retval));
                        return result.ToString();
                    }
                    LLException.CheckReturn(retval);
                    return String.Empty;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlDomGetProperty64(domObject, propertyName, result, 1024);
                    if (retval == 0)
                    {
                        return result.ToString();
                    }
                    if (retval == -44)
                    {
                        retval = NativeMethods.LlDomGetProperty64(domObject, propertyName, null, 0);
                        result.EnsureCapacity(retval);
                        LLException.CheckReturn(NativeMethods.LlDomGetProperty64(domObject, propertyName, result, retval));
                        return result.ToString();
                    }
                    LLException.CheckReturn(retval);
                    return String.Empty;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Checks if an object with the specified name exists below the given DOM object. </summary>
        static internal bool ObjectExists(IntPtr domObject, string objectName)
        {
            // Any nonnegative result means the object exists. CheckReturn is not used, so a
            // missing object gives false instead of an exception.
            IntPtr parent = IntPtr.Zero;
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlDomGetObject32(domObject, objectName, ref parent);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlDomGetObject64(domObject, objectName, ref parent);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return (result >= 0);
        }

        /// <summary>Checks if a property with the specified name exists for the given DOM object.</summary>
        static internal bool PropertyExists(IntPtr domObject, string propertyName)
        {
            // A size query with a null buffer; any nonnegative result means the property exists.
            int result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlDomGetProperty32(domObject, propertyName, (StringBuilder)null, 0);
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlDomGetProperty64(domObject, propertyName, (StringBuilder)null, 0);
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return (result >= 0);
        }


        /// <summary>LlDomSetProperty sets the value of the specified property.</summary>
        static internal void LlDomSetProperty(IntPtr domObject, string propertyName, string propertyValue)
        {
            // Sets the property as text; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomSetProperty32(domObject, propertyName, propertyValue));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomSetProperty64(domObject, propertyName, propertyValue));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlDomGetObject returns a handle to the named object below the given DOM object.</summary>
        internal static IntPtr LlDomGetObject(IntPtr domObject, string objectName)
        {
            // The handle comes back through the ref parameter; unlike ObjectExists, a failure goes
            // through CheckReturn.
            IntPtr result = IntPtr.Zero;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetObject32(domObject, objectName, ref result));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetObject64(domObject, objectName, ref result));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>LlDomGetSubObjectCount returns the count of the sub objects of the specified DOM object.</summary>
        internal static int LlDomGetSubObjectCount(IntPtr domObject)
        {
            // The count comes back through the ref parameter after CheckReturn.
            int result = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetSubObjectCount32(domObject, ref result));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetSubObjectCount64(domObject, ref result));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>LlDomGetSubObject returns a reference to a sub object instance.</summary>
        internal static IntPtr LlDomGetSubObject(IntPtr domObject, int index)
        {
            // Returns the sub object at the given index, written through the ref parameter.
            IntPtr result = IntPtr.Zero;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetSubObject32(domObject, index, ref result));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomGetSubObject64(domObject, index, ref result));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>LlDomCreateSubObject creates a subobject of the specified object type.</summary>
        internal static IntPtr LlDomCreateSubObject(IntPtr domObject, int index, string objectType)
        {
            // Creates an object of the named type at the index and returns its handle.
            IntPtr result = IntPtr.Zero;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomCreateSubObject32(domObject, index, objectType, ref result));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomCreateSubObject64(domObject, index, objectType, ref result));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>LlDomDeleteSubObject deletes a subobject.</summary>
        internal static void LlDomDeleteSubObject(IntPtr domObject, int index)
        {
            // Deletes the sub object at the index; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDomDeleteSubObject32(domObject, index));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDomDeleteSubObject64(domObject, index));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Associates a Windows control window with the List &amp; Label preview.</summary>
        /// <param name="controlHandle">Handle to the Windows control window used to preview the List &amp; Label project.</param>
        /// <param name="flags">Control flags.</param>
        public void LlAssociatePreviewControl(IntPtr controlHandle, int flags)
        {
            // Links the control window to the current job's preview; the result goes through
            // CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlAssociatePreviewControl32(m_hJob, controlHandle, flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlAssociatePreviewControl64(m_hJob, controlHandle, flags));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Retrieves the error text for a given error code.</summary>
        /// <param name="errorCode">The return code of a previous List &amp; Label call.</param>
        public static String LlGetErrortext(int errorCode)
        {
            // Static, because error texts do not depend on a job; one 16384-character buffer.
            StringBuilder result = new StringBuilder(_bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlGetErrortext32(errorCode, result, result.Capacity));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlGetErrortext64(errorCode, result, result.Capacity));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Invokes an action.</summary>
        /// <remarks>
        /// <para>The action must have been defined with LlDesignerAddAction before.</para>
        /// </remarks>
        internal void LlDesignerInvokeAction(int menuId)
        {
            // Invokes the action with the given menu id; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerInvokeAction32(m_hJob, menuId));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerInvokeAction64(m_hJob, menuId));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Refreshes the designer workspace.</summary>
        internal void LlDesignerRefreshWorkspace()
        {
            // Refreshes the workspace; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerRefreshWorkspace32(m_hJob));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerRefreshWorkspace64(m_hJob));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Opens a project file in the designer.</summary>
        /// <param name="fileName">Name of the project file.</param>
        /// <param name="flags">Flags passed to the native call.</param>
        /// <returns>true if file could be opened, otherwise false.</returns>
        internal bool LlDesignerFileOpen(string fileName, int flags)
        {
            // Only LL_Expression_Exception becomes false; any other exception from CheckReturn
            // propagates.
            bool result;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    try
                    {
                        LLException.CheckReturn(NativeMethods.LlDesignerFileOpen32(m_hJob, fileName, flags));
                        result = true;
                    }
                    catch (LL_Expression_Exception)
                    {
                        result = false;
                    }
                    break;
                case ProcessType.pt64Bit:
                    try
                    {
                        LLException.CheckReturn(NativeMethods.LlDesignerFileOpen64(m_hJob, fileName, flags));
                        result = true;
                    }
                    catch (LL_Expression_Exception)
                    {
                        result = false;
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result;
        }

        /// <summary>Saves the project in the designer.</summary>
        internal void LlDesignerFileSave(int flags)
        {
            // Saves with the given flags; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerFileSave32(m_hJob, flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerFileSave64(m_hJob, flags));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Adds a new menu entry for the action with the specified ID.
        /// </summary>
        /// <param name="actionID">The id.</param>
        /// <param name="flags">The flags.</param>
        /// <param name="menuText">The menu text.</param>
        /// <param name="menuHierarchy">The menu hierarchy.</param>
        /// <param name="tooltipText">The tooltip text.</param>
        /// <param name="iconId">The icon id.</param>
        /// <param name="voidPointer">Additional pointer passed to the native call.</param>
        internal void LlDesignerAddAction(int actionID, int flags, string menuText, string menuHierarchy, string tooltipText, int iconId, IntPtr voidPointer)
        {
            // All texts, the icon id and the pointer go to the native call unchanged.
            // LlDefineLayout adds id 0 with empty texts after the designer closes.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerAddAction32(m_hJob, actionID, flags, menuText, menuHierarchy, tooltipText, iconId, voidPointer));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerAddAction64(m_hJob, actionID, flags, menuText, menuHierarchy, tooltipText, iconId, voidPointer));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Sets a string option of the designer.</summary>
        internal void LlDesignerSetOptionString(int option, string value)
        {
            // Designer string options go through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerSetOptionString32(m_hJob, option, value));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerSetOptionString64(m_hJob, option, value));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Retrieves a string option of the designer.</summary>
        internal String LlDesignerGetOptionString(int option)
        {
            // Designer string options use the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlDesignerGetOptionString32(m_hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlDesignerGetOptionString32(m_hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlDesignerGetOptionString32(m_hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlDesignerGetOptionString64(m_hJob, option, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlDesignerGetOptionString64(m_hJob, option, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlDesignerGetOptionString64(m_hJob, option, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>
        /// Hidden from property grids and from code completion, but still public and callable.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public String LlUtilsGetResourceString(int resourceID)
        {
            // Resource strings are read with the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlUtilsGetResourceString32(m_hJob, resourceID, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlUtilsGetResourceString32(m_hJob, resourceID, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlUtilsGetResourceString32(m_hJob, resourceID, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlUtilsGetResourceString64(m_hJob, resourceID, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlUtilsGetResourceString64(m_hJob, resourceID, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlUtilsGetResourceString64(m_hJob, resourceID, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        internal string LlGetProjectParameter(string projectFile, string parameter)
        {
            // Reads one parameter of a project file with the standard -44 retry.
            StringBuilder result = new StringBuilder(_bufferSize);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetProjectParameter32(m_hJob, projectFile, parameter, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetProjectParameter32(m_hJob, projectFile, parameter, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetProjectParameter32(m_hJob, projectFile, parameter, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetProjectParameter64(m_hJob, projectFile, parameter, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetProjectParameter64(m_hJob, projectFile, parameter, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetProjectParameter64(m_hJob, projectFile, parameter, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }



        internal static string LlConvertBLOBToString(IntPtr start, int size, bool withCompression)
        {
            // Asks for the size first with a null buffer and uses the answer as capacity without a
            // check; the conversion call is then checked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlConvertBLOBToString32(start, size, null, 0, withCompression);
                    StringBuilder buf = new StringBuilder(retval);
                    LLException.CheckReturn(NativeMethods.LlConvertBLOBToString32(start, size, buf, buf.Capacity, withCompression));
                    return buf.ToString();

                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlConvertBLOBToString64(start, size, null, 0, withCompression);
                    buf = new StringBuilder(retval);
                    LLException.CheckReturn(NativeMethods.LlConvertBLOBToString64(start, size, buf, buf.Capacity, withCompression));
                    return buf.ToString();
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        internal static int LlConvertStringToHGlobal(string text, ref IntPtr handle)
        {
            // Returns the native result unchecked; the handle comes back through the ref
            // parameter.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlConvertStringToHGlobal32(text, ref handle);

                case ProcessType.pt64Bit:
                    return NativeMethods.LlConvertStringToHGlobal64(text, ref handle);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        internal static string LlGetTempFileName(string prefix, string fileExtension, int options)
        {
            // One fixed 1024-character buffer with no retry; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    StringBuilder buf = new StringBuilder(1024);
                    LLException.CheckReturn(NativeMethods.LlGetTempFileName32(prefix, fileExtension, buf, buf.Capacity, options));
                    return buf.ToString();

                case ProcessType.pt64Bit:
                    buf = new StringBuilder(1024);
                    LLException.CheckReturn(NativeMethods.LlGetTempFileName64(prefix, fileExtension, buf, buf.Capacity, options));
                    return buf.ToString();
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlLocAddDesignLCID sets the LCID used by the designer.</summary>
        internal int LlLocAddDesignLCID(int LCID)
        {
            // Returns the native result unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlLocAddDesignLCID32(m_hJob, LCID);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlLocAddDesignLCID64(m_hJob, LCID);
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlLocAddDictionaryEntry adds an entry to the current dictionary.</summary>
        internal int LlLocAddDictionaryEntry(int LCID, string pszKey, string pszValue, LlDictionaryType nType)
        {
            // The dictionary type is cast to int; the result is returned unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlLocAddDictionaryEntry32(m_hJob, LCID, pszKey, pszValue, (int)nType);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlLocAddDictionaryEntry64(m_hJob, LCID, pszKey, pszValue, (int)nType);
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Logs the exception type and message, one level of inner exception, then the stack trace
        /// line by line.
        /// </summary>
        internal static void LogExceptionDetails(Exception ex)
        {
            if (!LlCore.LoggingActive)
            {
                return;
            }
            LlCore.LlDebugOutput(".NET: caught {0} ({1}).", ex.GetType().ToString(), ex.Message);

            if (ex.InnerException != null)
            {
                LlCore.LlDebugOutput(".NET: inner Exception {0} ({1}).", ex.InnerException.GetType().ToString(), ex.InnerException.Message);
            }

            LlCore.LlDebugOutput(".NET: Stack Trace:");

            // StackTrace is null for an exception that was never thrown, and then only the header
            // lines are written.
            string st= ex.StackTrace;
            if (st == null)
              return;
            // Splitting on '\n' alone keeps any '\r' at the end of each line.
            string[] stackTrace = st.Split(new char[] { '\n' });
            foreach (string text in stackTrace)
            {
                LlCore.LlDebugOutput(text);
            }
        }

        /// <summary>
        /// Reads raw option 184 and casts it to the flags enum.
        /// </summary>
        internal LicenseType LicenseType
        {
            get
            {
                return (LicenseType)this.LlGetOption(184);
            }
        }

        /// <summary>
        /// The NoCheck flag returns true at once. Otherwise the value is masked, and only
        /// Professional, Enterprise or Trial return true.
        /// </summary>
        internal bool IsSubscriptionVersion
        {
            get
            {
                LicenseType license = this.LicenseType;
                if (license.HasFlag(LicenseType.NoCheck))
                    return true;

                license &= LicenseType.VersionMask;

                // Logs the masked value, which happens only while logging is active.
                LlCore.LlDebugOutput("LicenseType returned " + license);
                switch (license)
                {
                    case (LicenseType.Professional):
                    case (LicenseType.Enterprise):
                    case (LicenseType.Trial):
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// True when option 16 reports 2 or more.
        /// </summary>
        internal bool NeedsScalingInCallback
        {
            get
            {
                return this.LlGetOption(16) >= 2;
            }
        }

        /// <summary>Checks if the current environment is a developer machine.</summary>
        static internal bool IsDeveloperMachine()
        {
            // CreateSubKey opens the key, creating it if missing, so this check can write to the
            // current user's registry. A non-empty sample directory value means true.
            bool isDevelopermachine = false;

            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\evrilix\CMBTLL");
            if (!string.IsNullOrEmpty(key.GetValue("LL19SampleDir", "").ToString()))
            {
                isDevelopermachine = true;
            }
            return isDevelopermachine;
        }

        /// <summary>Writes the current List & Label job's state to an output stream.</summary>
        /// <param name="stream">Stream where the job State should be stored.</param>
        /// <param name="packed">If set to true, the output is compressed.</param>
        public void LlJobStateSave(Stream stream, bool packed)
        {
            // Declares the data structure first. The stream is wrapped for the native side, and
            // 63u is passed as the flags argument for both save and restore.
            InitDataSourceEtc();
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlJobStateSave32(m_hJob, new StreamWrapper(stream), 63u, packed));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlJobStateSave64(m_hJob, new StreamWrapper(stream), 63u, packed));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Restores List & Label state from a stream.</summary>
        /// <param name="stream">Stream containing previously stored List & Label state.</param>
        public void LlJobStateRestore(Stream stream)
        {
            // Restores from the wrapped stream with the same 63u flags used by LlJobStateSave.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlJobStateRestore32(m_hJob, new StreamWrapper(stream), 63u));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlJobStateRestore64(m_hJob, new StreamWrapper(stream), 63u));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Gets the type of the project referenced by its project file name.
        /// </summary>
        /// <param name="projectFile">Name of the project file.</param>
        /// <returns>The type of the project</returns>
        public static LlProject GetProjectType(string projectFile)
        {
            // Only the first line of the file is read. A missing file gives Unknown.
            LlProject result = LlProject.Unknown;
            string test = String.Empty;
            Boolean retry = false;
            if (File.Exists(projectFile))
            {
                // Up to 10 attempts 100 ms apart when the file is locked. retry becomes true after
                // a successful read and ends the loop; if all ten fail, Unknown is returned.
                for (int i = 0; i < 10 && !retry; i++)
                {
                    try
                    {
                        using (System.IO.FileStream fs = new System.IO.FileStream(projectFile, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                        {
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                            {
                                test = sr.ReadLine();
                            }
                        }
                        retry = true;
                    }
                    catch (IOException)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                if (!retry)
                {
                    return LlProject.Unknown;
                }
                // Keywords are tested in the order card, label, list, ignoring case, and a match
                // counts only after position 0. "[List]" gives List, a line starting with "list"
                // at index 0 gives Unknown, and a line holding both card and list gives Card.
                if (test.IndexOf("card", StringComparison.OrdinalIgnoreCase) > 0)
                {
                    result = LlProject.Card;
                }
                else
                {
                    if (test.IndexOf("label", StringComparison.OrdinalIgnoreCase) > 0)
                    {
                        result = LlProject.Label;
                    }
                    else
                    {
                        if (test.IndexOf("list", StringComparison.OrdinalIgnoreCase) > 0)
                        {
                            result = LlProject.List;
                        }
                        else
                        {
                            result = LlProject.Unknown;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>Gets the internal job handle used by the component.</summary>
        [Browsable(false)]
        [Description("Gets the internal Job-Handle used by the component. Important: Property changes if Language property is changed.")]
        public int Handle
        {
            // -1 while no job is open or after the job was closed.
            get
            {
                return this.m_hJob;
            }
        }

        /// <summary>Returns whether the core is currently printing.</summary>
        [Browsable(false)]
        [Description("Returns if the component is currently printing.")]
        public bool IsPrinting
        {
            // Reflects m_bPrintingActive, set by the start methods and cleared by the end and
            // error paths.
            get
            {
                return this.m_bPrintingActive;
            }
        }
        /// <summary>
        /// LlDefineLayout reads it to add the stream-mode restrictions and mode bit.
        /// </summary>
        internal bool IsDesigningFromStream { get; set; }

        #region Members

        /// <summary>The Destructor.</summary>
        ~LlCore()
        {
            // The finalizer passes false, which skips the collections but still closes an open
            // job.
            Dispose(false);
        }

        /// <summary>The Dispose pattern implementation.</summary>
        /// <param name="disposing">True if called from Dispose(), false if called from the Finalizer.</param>
        internal void Dispose(bool disposing)
        {
            // The collections are disposed on every explicit call, before the m_bDisposed test.
            if (disposing)
            {
                if (m_Fields != null)
                {
                    m_Fields.Dispose();
                }

                if (m_Variables != null)
                {
                    m_Variables.Dispose();
                }

                if (m_ChartFields != null)
                {
                    m_ChartFields.Dispose();
                }
            }

            // The job is closed at most once. When the parent has callbacks enabled, the
            // notification callback is cleared before the close.
            if (!m_bDisposed)
            {
                if (m_hJob != -1)
                {
                    if (this.m_Parent.EnableCallbacks)
                    {
                        this.LlSetNotificationCallback(null);
                    }
                    LlJobClose();
                }
            }
            m_bDisposed = true;
        }

        /// <summary>The Dispose Implementation.</summary>
        public void Dispose()
        {
            // Suppressing finalization prevents a second, finalizer-driven Dispose(false).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion Members

        /// <summary>The variable Collection.</summary>
        public VariableCollection Variables
        {
            // Null when the parameterless constructor was used.
            get
            {
                return m_Variables;
            }
        }

        /// <summary>The Field Collection.</summary>
        public FieldCollection Fields
        {
            // Null when the parameterless constructor was used.
            get
            {
                return m_Fields;
            }
        }

        /// <summary>The Chart Field Collection.</summary>
        public ChartFieldCollection ChartFields
        {
            // Null when the parameterless constructor was used.
            get
            {
                return m_ChartFields;
            }
        }

        /// <summary>The Job Handle.</summary>
        private int m_hJob = -1;

        /// <summary>Flag for an active print job.</summary>
        private bool m_bPrintingActive = false;

        /// <summary>The members are disposed.</summary>
        private bool m_bDisposed = false;
        /// <summary>The field collection.</summary>
        private FieldCollection m_Fields;
        /// <summary>The temp path.</summary>
        internal string TempPath = Path.GetTempPath();

        /// <summary>The variable collection.</summary>
        private VariableCollection m_Variables;
        /// <summary>
        /// Created by the parent-taking and cloning constructors and disposed by Dispose(true).
        /// </summary>
        private ChartFieldCollection m_ChartFields;
        /// <summary>The parent component.</summary>
        public ListLabel m_Parent;

        /// <summary>
        /// A managed list of relation names; this class only exposes it and never reads or clears
        /// it.
        /// </summary>
        private StringCollection _visitedRelations = new StringCollection();
        /// <summary>
        /// Returns the same instance each time, so callers share one collection.
        /// </summary>
        internal StringCollection VisitedRelations
        {
            get { return _visitedRelations; }
        }

        /// <summary>
        /// Null until FileNamePendingPrint assigns a list.
        /// </summary>
        private List<string> m_UsedIdentifiers = null;

        /// <summary>
        /// Gets or sets (internal) value that indicates the used identifiers for the current project.
        /// </summary>
        /// <value>The identifiers used in the project.</value>
        private List<string> UsedIdentifiers
        {
            get
            {
                return m_UsedIdentifiers;
            }
            set
            {
                // Every assignment also builds a new helper over a read-only view of the same
                // list, so later Clear calls on the list are visible to the helper too.
                m_UsedIdentifiers = value;
                _usedIdentifierHelper = new UsedIdentifierHelper(value.AsReadOnly());
            }
        }

        /// <summary>
        /// Answers the asterisk-prefix queries in the three IsUsed checks.
        /// </summary>
        private UsedIdentifierHelper _usedIdentifierHelper = null;

        #region Caching und Performance Variablen
        /// <summary>The cache for the used fields.</summary>
        private Hashtable m_UsedFieldsCache = new Hashtable();

        /// <summary>The cache for the used chart fields.</summary>
        private Hashtable m_UsedChartFieldsCache = new Hashtable();

        /// <summary>The cache for the used variables.</summary>
        private Hashtable m_UsedVariablesCache = new Hashtable();

        /// <summary>
        /// Determines if a table exists in the datbindung and thus it's worth to print tables.
        /// </summary>
        /// <param name="tableName">The name of the table.</param>
        /// <returns>True if table exists in datasource.</returns>
        internal bool UsedIdentifiersContainTable(string tableName)
        {
            // Only the table name is lower-cased here; list entries are already lower-cased by
            // LlGetUsedIdentifiers unless case is preserved.
            if (!varsCaseSensitive)
            {
                tableName = tableName.ToLowerInvariant();
            }

            // With no list, or an empty one, every table counts as used.
            if (this.UsedIdentifiers == null || this.UsedIdentifiers.Count == 0)
            {
                return true;
            }

            // Without a pending project file, every table counts as used.
            if (String.IsNullOrEmpty(this.FileNamePendingPrint))
            {
                return true;
            }

            // The table name plus a dot is the prefix: "Orders" becomes "orders." in
            // case-insensitive mode and matches "orders.id".
            string filteredByTable = tableName + ".";
            foreach (string item in this.UsedIdentifiers)
            {
                if (item.StartsWith(filteredByTable))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>The Filename of the project for printing.</summary>
        private string m_FileNamePendingPrint = String.Empty;
        /// <summary>
        /// Backing field of Options, also reachable directly inside the assembly.
        /// </summary>
        internal PrintJobOptions _options;

        /// <summary>
        /// Plain pass-through to _options.
        /// </summary>
        internal PrintJobOptions Options
        {
            get { return _options; }
            set { _options = value; }
        }

        /// <summary>
        /// When non-empty, the start methods rewrite region devices to this name; it is cleared by
        /// LlPrintEnd and by a failed start.
        /// </summary>
        internal string FixedPrinterName
        {
            get;
            set;
        }

        /// <summary>
        /// IntPtr.Zero means GetActiveWindow falls back to the system's active window.
        /// </summary>
        IntPtr parentHandle = IntPtr.Zero;
        /// <summary>
        /// Read by GetActiveWindow.
        /// </summary>
        public IntPtr ParentHandle
        {
            get
            {
                return parentHandle;
            }
            set
            {
                parentHandle = value;
            }
        }

        internal String FileNamePendingPrint
        {
            // Returns the raw string; LlPrintEnd resets it to an empty string.
            get
            {
                return m_FileNamePendingPrint;
            }
            set
            {
                // The new value is stored before the used identifiers are computed, so it is set
                // even when that step fails.
                m_FileNamePendingPrint = value;
                // An empty or null value clears the existing list, if any, and computes nothing.
                if (String.IsNullOrEmpty(value))
                {
                    if (this.UsedIdentifiers != null)
                        this.UsedIdentifiers.Clear();
                }
                else
                {
                    try
                    {
                        // With identifier checking, the list is fetched, lower-cased in
                        // case-insensitive mode. A data source that can use identifiers receives a
                        // separate, case-preserving list of variables, fields and chart fields.
                        if (m_Parent.CheckUsedIdentifiers)
                        {
                            this.UsedIdentifiers = this.LlGetUsedIdentifiers(value);
                            if (m_Parent.DataSource is ICanHandleUsedIdentifiers)
                                (m_Parent.DataSource as ICanHandleUsedIdentifiers).SetUsedIdentifiers(this.LlGetUsedIdentifiers(value, LlIdentifierType.Variables | LlIdentifierType.Fields | LlIdentifierType.ChartFields, true).AsReadOnly());
                        }
                        else if (this.UsedIdentifiers != null)
                            this.UsedIdentifiers.Clear();
                        else
                            this.UsedIdentifiers = new List<string>();
                        // Relations are passed to a data source that handles them, whether or not
                        // identifier checking is on.
                        if (m_Parent.DataSource is DataProviders.ICanHandleUsedRelations)
                            (m_Parent.DataSource as ICanHandleUsedRelations).SetUsedRelations(this.LlGetUsedIdentifiers(value, LlIdentifierType.Relations, true).AsReadOnly());
                    }
                    catch (ListLabelException)
                    {
                        // Determining used identifiers is no mandatory task, but enhances performance greatly.

                        if (this.UsedIdentifiers != null)
                            this.UsedIdentifiers.Clear();
                        else
                            this.UsedIdentifiers = new List<string>();
                    }
                }
            }
        }

        /// <summary>
        /// The configured parent window wins; otherwise the system's active window is used.
        /// </summary>
        internal IntPtr GetActiveWindow()
        {
            if (ParentHandle != IntPtr.Zero)
                return ParentHandle;
            return NativeMethods.GetActiveWindow();
        }

        /// <summary>Indicates whether variable names are case sensitive.</summary>
        private bool varsCaseSensitive = true;
        #endregion

        /// <summary>
        /// Flags go in and come back through intflags. The usual 16384-character attempt and -44
        /// retry apply.
        /// </summary>
        internal string LlGetDefaultProjectParameter(string parameter, ref LlProjectParameterFlag flags)
        {
            StringBuilder sb = new StringBuilder(_bufferSize);
            int size = 0;
            int intflags = (int)flags;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlGetDefaultProjectParameter32(m_hJob, parameter, sb, sb.Capacity, ref intflags);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetDefaultProjectParameter32(m_hJob, parameter, null, 0, ref intflags);
                        sb = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetDefaultProjectParameter32(m_hJob, parameter, sb, sb.Capacity, ref intflags));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlGetDefaultProjectParameter64(m_hJob, parameter, sb, sb.Capacity, ref intflags);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlGetDefaultProjectParameter64(m_hJob, parameter, null, 0, ref intflags);
                        sb = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlGetDefaultProjectParameter64(m_hJob, parameter, sb, sb.Capacity, ref intflags));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            // The flags reported by the final call are written back to the caller.
            flags = (LlProjectParameterFlag)intflags;

            return sb.ToString();
        }

        /// <summary>
        /// Flags are cast to int and the value passed unchanged; the result goes through
        /// CheckReturn.
        /// </summary>
        internal void LlSetDefaultProjectParameter(string parameter, string value, LlProjectParameterFlag flags)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlSetDefaultProjectParameter32(m_hJob, parameter, value, (int)flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlSetDefaultProjectParameter64(m_hJob, parameter, value, (int)flags));
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Sets a project parameter for the running print job; the result goes through CheckReturn.
        /// </summary>
        internal void LlPrintSetProjectParameter(string parameter, string value, LlProjectParameterFlag flags)
        {
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetProjectParameter32(m_hJob, parameter, value, (int)flags));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlPrintSetProjectParameter64(m_hJob, parameter, value, (int)flags));
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// evaluated becomes 1 or 0 and flags travel in and out, with the standard -44 retry.
        /// </summary>
        internal string LlPrintGetProjectParameter(string parameter, bool evaluated, ref LlProjectParameterFlag flags)
        {
            StringBuilder sb = new StringBuilder(_bufferSize);
            int size = 0;
            int intflags = (int)flags;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintGetProjectParameter32(m_hJob, parameter, evaluated ? 1 : 0, sb, sb.Capacity, ref intflags);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetProjectParameter32(m_hJob, parameter, evaluated ? 1 : 0, null, 0, ref intflags);
                        sb = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetProjectParameter32(m_hJob, parameter, evaluated ? 1 : 0, sb, sb.Capacity, ref intflags));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintGetProjectParameter64(m_hJob, parameter, evaluated ? 1 : 0, sb, sb.Capacity, ref intflags);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintGetProjectParameter64(m_hJob, parameter, evaluated ? 1 : 0, null, 0, ref intflags);
                        sb = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintGetProjectParameter64(m_hJob, parameter, evaluated ? 1 : 0, sb, sb.Capacity, ref intflags));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            flags = (LlProjectParameterFlag)intflags;

            return sb.ToString();
        }

        /// <summary>Adds a table definition.</summary>
        /// <param name="tableName">Table name.</param>
        public void LlDbAddTable(string tableName)
        {
            // Delegates with no table options.
            LlDbAddTable(tableName, LlTableOptions.None);
        }

        /// <summary>Adds a table definition.</summary>
        /// <param name="tableName">Table name.</param>
        /// <param name="options">Various additional options.</param>
        public void LlDbAddTable(string tableName, LlTableOptions options)
        {
            // An empty string is passed as the second text argument, with the options cast to int.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableEx32(m_hJob, tableName, string.Empty, (int)options));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableEx64(m_hJob, tableName, string.Empty, (int)options));
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlDbSetMasterTable defines the master table.</summary>
        /// <param name="tableName">Table name.</param>
        public void LlDbSetMasterTable(string tableName)
        {
            // Names the master table; the result goes through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDbSetMasterTable32(m_hJob, tableName));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDbSetMasterTable64(m_hJob, tableName));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlDbAddTableRelation defines the master/detail relationship between two tables.</summary>
        /// <param name="tableName">Child table name.</param>
        /// <param name="parentTableName">Parent table name.</param>
        /// <param name="relationName">Relation name.</param>
        /// <param name="keyFieldName">Key field name.</param>
        /// <param name="parentKeyFieldName">Parent key field name.</param>
        public void LlDbAddTableRelation(string tableName, string parentTableName, string relationName, string keyFieldName, string parentKeyFieldName)
        {

            // An empty string is passed between the relation name and the key field names.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableRelationEx32(m_hJob, tableName, parentTableName, relationName,
                                                                                   string.Empty, keyFieldName, parentKeyFieldName));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableRelationEx64(m_hJob, tableName, parentTableName, relationName,
                                                                                   string.Empty, keyFieldName, parentKeyFieldName));
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>Defines the master/detail relationship between two tables.</summary>
        /// <param name="tableName">Child table name.</param>
        /// <param name="parentTableName">Parent table name.</param>
        /// <param name="relationName">Relation name.</param>
        public void LlDbAddTableRelation(string tableName, string parentTableName, string relationName)
        {
            // Delegates with empty key field names.
            LlDbAddTableRelation(tableName, parentTableName, relationName, string.Empty, string.Empty);
        }

        /// <summary>LlDbAddTableSortOrder defines an additional sort order for a table.</summary>
        /// <param name="tableName">Table name.</param>
        /// <param name="sortOrderName">Sort order name.</param>
        /// <param name="fieldNames">List of field names that match the sort order.</param>
        internal void LlDbAddTableSortOrder(string tableName, string sortOrderName, string fieldNames)
        {
            // An empty string is passed between the sort order name and the field names.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableSortOrderEx32(m_hJob, tableName, sortOrderName, string.Empty, fieldNames));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDbAddTableSortOrderEx64(m_hJob, tableName, sortOrderName, string.Empty, fieldNames));
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlDbAddTableSortOrder defines an additional sort order for a table.</summary>
        /// <param name="tableName">Table name.</param>
        /// <param name="sortOrderName">Sort order name.</param>
        public void LlDbAddTableSortOrder(string tableName, string sortOrderName)
        {
            // Delegates with an empty field list.
            LlDbAddTableSortOrder(tableName, sortOrderName, string.Empty);
        }

        /// <summary>Retrieves the name of the table being printed.</summary>
        /// <param name="CompletePath">Specifies if complete path of table should be retrieved.</param>
        /// <returns>The name of the table.</returns>
        public string LlPrintDbGetCurrentTable(bool CompletePath)
        {
            // Starts at 256 characters, then applies the -44 size query and retry.
            StringBuilder result = new StringBuilder(256);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintDbGetCurrentTable32(m_hJob, result, result.Capacity, CompletePath);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTable32(m_hJob, null, 0, CompletePath);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTable32(m_hJob, result, result.Capacity, CompletePath));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintDbGetCurrentTable64(m_hJob, result, result.Capacity, CompletePath);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTable64(m_hJob, null, 0, CompletePath);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTable64(m_hJob, result, result.Capacity, CompletePath));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Retrieves the name of the table being printed.</summary>
        /// <returns>The name of the table.</returns>
        public string LlPrintDbGetCurrentTable()
        {
            // Delegates without the complete path.
            return LlPrintDbGetCurrentTable(false);
        }

        /// <summary>Retrieves the name of the relation used to go from the current parent table row to the current child table row.</summary>
        /// <returns>The name of the relation.</returns>
        public string LlPrintDbGetCurrentTableRelation()
        {
            // Starts at 256 characters with the -44 retry.
            StringBuilder result = new StringBuilder(256);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintDbGetCurrentTableRelation32(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTableRelation32(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTableRelation32(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintDbGetCurrentTableRelation64(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTableRelation64(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTableRelation64(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>Retrieves the sort order used for the table currently being printed.</summary>
        /// <returns>The used Sort order.</returns>
        public string LlPrintDbGetCurrentTableSortOrder()
        {
            // Starts at 256 characters with the -44 retry.
            StringBuilder result = new StringBuilder(256);
            int size = 0;
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    int retval = NativeMethods.LlPrintDbGetCurrentTableSortOrder32(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTableSortOrder32(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTableSortOrder32(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                case ProcessType.pt64Bit:
                    retval = NativeMethods.LlPrintDbGetCurrentTableSortOrder64(m_hJob, result, result.Capacity);
                    if (retval == -44)
                    {
                        size = NativeMethods.LlPrintDbGetCurrentTableSortOrder64(m_hJob, null, 0);
                        result = new StringBuilder(size);
                        LLException.CheckReturn(NativeMethods.LlPrintDbGetCurrentTableSortOrder64(m_hJob, result, result.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(retval);
                    }
                    break;
                default:

                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
            return result.ToString();
        }

        /// <summary>LlPrintDbGetRootTableCount returns the number of root tables.</summary>
        public int LlPrintDbGetRootTableCount()
        {
            // Returns the root table count unchecked.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    return NativeMethods.LlPrintDbGetRootTableCount32(m_hJob);
                case ProcessType.pt64Bit:
                    return NativeMethods.LlPrintDbGetRootTableCount64(m_hJob);
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>LlGetUsedIdentifiers returns the identifiers used by the project.</summary>
        /// <param name="projectFile">The name of the project file.</param>
        /// <returns>List of identifiers used in the project.</returns>
        public List<string> LlGetUsedIdentifiers(string projectFile)
        {
            // Variables, fields and chart fields, lower-cased in case-insensitive mode.
            return LlGetUsedIdentifiers(projectFile, LlIdentifierType.Variables | LlIdentifierType.Fields | LlIdentifierType.ChartFields, false);
        }

        /// <summary>LlGetUsedIdentifiers returns the identifiers used by the project.</summary>
        /// <param name="projectFile">The name of the project file.</param>
        /// <param name="identifierType">A combination of LlIdentifierType flags.</param>
        /// <returns>List of identifiers used in the project.</returns>
        public List<string> LlGetUsedIdentifiers(string projectFile, LlIdentifierType identifierType)
        {
            // The case follows varsCaseSensitive.
            return LlGetUsedIdentifiers(projectFile, identifierType, false);
        }


        /// <summary>
        /// Reads the identifiers a project file uses as one semicolon-separated string and splits
        /// it into a list.
        /// </summary>
        internal List<string> LlGetUsedIdentifiers(string projectFile, LlIdentifierType identifierType, bool preserveCase)
        {
            List<string> items = new List<string>();

            // Starts with 32768 characters.
            int bufferSize = 32768;
            int result;

            StringBuilder buffer = new StringBuilder(bufferSize);
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    result = NativeMethods.LlGetUsedIdentifiersEx32(m_hJob, projectFile, (int)identifierType, buffer, buffer.Capacity);
                    // On -44 the existing builder's capacity is raised to the reported size and
                    // the call repeated; other results go through CheckReturn.
                    if (result == -44)
                    {
                        bufferSize = NativeMethods.LlGetUsedIdentifiersEx32(m_hJob, projectFile, (int)identifierType, null, 0);
                        buffer.Capacity = bufferSize;
                        LLException.CheckReturn(NativeMethods.LlGetUsedIdentifiersEx32(m_hJob, projectFile, (int)identifierType, buffer, buffer.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(result);
                    }
                    break;
                case ProcessType.pt64Bit:
                    result = NativeMethods.LlGetUsedIdentifiersEx64(m_hJob, projectFile, (int)identifierType, buffer, buffer.Capacity);
                    if (result == -44)
                    {
                        bufferSize = NativeMethods.LlGetUsedIdentifiersEx64(m_hJob, projectFile, (int)identifierType, null, 0);
                        buffer.Capacity = bufferSize;
                        LLException.CheckReturn(NativeMethods.LlGetUsedIdentifiersEx64(m_hJob, projectFile, (int)identifierType, buffer, buffer.Capacity));
                    }
                    else
                    {
                        LLException.CheckReturn(result);
                    }
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }

            // add items in case there is any result
            string buf = buffer.ToString();
            // An empty result gives an empty list.
            if (string.IsNullOrEmpty(buf))
            {
                return items;
            }
            // One trailing semicolon is dropped before splitting, so "a;b;" gives "a" and "b"
            // instead of a third empty entry.
            if (buf.EndsWith(";"))
            {
                buf = buf.Substring(0, buf.Length - 1);
            }

            // Lower-casing happens only in case-insensitive mode and only when preserveCase is
            // false.
            if (!varsCaseSensitive && !preserveCase)
            {
                buf = buf.ToLowerInvariant();
            }

            string[] splitItems = buf.Split(new char[] { ';' });
            items.AddRange(splitItems);
            return items;
        }

        /// <summary>Prohibits editing of the specified object in the designer.</summary>
        private void LlDesignerProhibitEditingObject(string objectName)
        {
            // An empty name is sent before the listed objects in LlDefineLayout; the result goes
            // through CheckReturn.
            switch (LlCore.CurrentProcessType)
            {
                case ProcessType.pt32Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitEditingObject32(m_hJob, objectName));
                    break;
                case ProcessType.pt64Bit:
                    LLException.CheckReturn(NativeMethods.LlDesignerProhibitEditingObject64(m_hJob, objectName));
                    break;
                default:
                    throw new PlatformNotSupportedException("Platform not supported by List & Label");
            }
        }

        /// <summary>
        /// Casts the return type to int and delegates.
        /// </summary>
        public void LlDlgEditLine(IntPtr handle, ref string formulaText, LlFieldType returnType, string title, bool useFields)
        {
            LlDlgEditLine(handle, ref formulaText, (int)returnType, title, useFields);
        }

        /// <summary>Displays a dialog, where you can specify and check the syntax of a List & Label expression.</summary>
        /// <param name="handle">Window handle of the calling application.</param>
        /// <param name="formulaText">The formula text string; receives the edited text.</param>
        /// <param name="returnType">The return type of the expression.</param>
        /// <param name="title">Window title.</param>
        /// <param name="useFields">Set useFields to TRUE if it is allowed to use fields in function.</param>
        public void LlDlgEditLine(IntPtr handle, ref string formulaText, int returnType, string title, bool useFields)
        {
            // Declares the data structure and applies prohibited functions in the same
            // empty-name-first order as LlDefineLayout. Both steps need a parent.
            InitDataSourceEtc();
            if (m_Parent.DesignerWorkspace.ProhibitedFunctions.Count != 0)
            {
                m_Parent.Core.LlDesignerProhibitFunction(string.Empty);
                foreach (string func in m_Parent.DesignerWorkspace.ProhibitedFunctions)
                {
                    m_Parent.Core.LlDesignerProhibitFunction(func);
                }
            }

            try
            {
                // AddVarsToFields is saved and, only when fields are allowed, forced to 1.
                int oldLLProperty = this.LlGetOption(LlOption.AddVarsToFields);
                if (useFields)
                    this.LlSetOption(LlOption.AddVarsToFields, 1);

                // The buffer starts with formulaText; a null text gives an empty builder.
                StringBuilder sb = new StringBuilder(formulaText, _bufferSize);
                int result;
                switch (LlCore.CurrentProcessType)
                {
                    case ProcessType.pt32Bit:

                        result = NativeMethods.LlDlgEditLineEx32(m_hJob, handle, sb, sb.Capacity, returnType, title, useFields, IntPtr.Zero);
                        break;
                    case ProcessType.pt64Bit:
                        result = NativeMethods.LlDlgEditLineEx64(m_hJob, handle, sb, sb.Capacity, returnType, title, useFields, IntPtr.Zero);
                        break;
                    default:

                        throw new PlatformNotSupportedException("Platform not supported by List & Label");
                }

                // The saved option value is restored before CheckReturn runs, so a failing result
                // does not leave it changed.
                if (useFields)
                    this.LlSetOption(LlOption.AddVarsToFields, oldLLProperty);


                // The edited text is written back before the check, so callers get the buffer even
                // when CheckReturn throws.
                formulaText = sb.ToString();
                LLException.CheckReturn(result);
            }
            finally
            {
                // The extension base is removed whether or not the dialog succeeded.
                m_Parent.RemoveLLXBase();
            }
        }
    }
}
