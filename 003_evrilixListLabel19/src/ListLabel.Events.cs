using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
    public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
    {
        /// <summary>
        /// Adds a handler without a lock. Delegate.Combine builds a new delegate, and
        /// CompareExchange stores it only if the field still holds the snapshot it was built from.
        /// If another thread changed the field in between, the loop retries from the value it
        /// found. A plain read-combine-write would let two concurrent subscribers overwrite each
        /// other and drop a handler. T must be a delegate type; the constraint only asks for a
        /// reference type, so any other T fails the cast at run time.
        /// </summary>
        private static void AddToHandler<T>(ref T handlerField, T value) where T : class
        {
            // The field is read once here; each retry takes its snapshot from what CompareExchange
            // returned, so no extra read is needed.
            T current = handlerField;
            T previous;
            do
            {
                previous = current;
                // Combine returns a new delegate and leaves previous as it was, so code that
                // already read the field keeps a list that does not change under it. With previous
                // = A and value = B the result is A+B. With an empty field the result is just B.
                // With a null value the result is previous itself.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange returns the field as it was before the call. The store happened
                // only when that equals previous, compared by reference, which ends the loop.
                // Otherwise current already holds the newer list for the next attempt.
                current = Interlocked.CompareExchange(ref handlerField, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Removes a handler without a lock, using the same retry pattern as AddToHandler. A
        /// concurrent add or remove between the read and the store makes the exchange fail, and the
        /// removal is retried on the newer list instead of undoing the other thread's change.
        /// </summary>
        private static void RemoveFromHandler<T>(ref T handlerField, T value) where T : class
        {
            T current = handlerField;
            T previous;
            do
            {
                previous = current;
                // Remove takes out only the last occurrence of value's invocation list. With
                // A+B+A, removing A leaves A+B. If value is not subscribed or is null, previous
                // comes back unchanged. The exchange then writes the same reference back and the
                // loop ends after one pass. Removing the only handler yields null, so the field is
                // empty again.
                T reduced = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                // A handler added by another thread between the snapshot and this store makes the
                // comparison fail. The next pass removes from the list that includes it, so that
                // handler is kept.
                current = Interlocked.CompareExchange(ref handlerField, reduced, previous);
            }
            while (current != previous);
        }

#region Events
        /// <summary>
        /// This event is called by the methods Print or Design if no DataSource is assigned. All variables should be defined here.
        /// </summary>
        [LlCategoryAttribute("Print & Design methods")]
        [Browsable(false) ]
        [Obsolete("This event is only available for compatibility reasons. It will likely be renamed or removed in future versions. Use DataBinding instead.")]
        [Description("This event is called by the methods Print or Design if no DataSource is assigned. All variables should be defined here.")]
        public event DefineVariablesHandler DefineVariables
        {
            // Every event below uses explicit accessors that route through the lock-free helpers,
            // each with its own backing field. This makes subscribing and unsubscribing from any
            // thread safe against lost updates. A field-like event with the default accessors
            // would give the same guarantee, but these accessors fix which field each event uses.
            add { AddToHandler(ref _defineVariablesHandler, value); }
            remove { RemoveFromHandler(ref _defineVariablesHandler, value); }
        }

        /// <summary>
        /// This event is called by the methods Print or Design if no DataSource is assigned for list typed projects. All fields should be defined here.
        /// </summary>
        [LlCategoryAttribute("Print & Design methods")]
        [Browsable(false)]
        [Obsolete("This event is only available for compatibility reasons. It will likely be renamed or removed in future versions. Use DataBinding instead.")]
        [Description("This event is called by the methods Print or Design if no DataSource is assigned for list typed projects. All fields should be defined here.")]
        public event DefineFieldsHandler DefineFields
        {
            // Separate field from DefineVariables, so a handler for variables is not subscribed
            // for fields, and the reverse.
            add { AddToHandler(ref _defineFieldsHandler, value); }
            remove { RemoveFromHandler(ref _defineFieldsHandler, value); }
        }

        /// <summary>
        /// This event is called by the methods Print or Design for allowing any Options to be set after LlPrint[WithBox]Start.
        /// </summary>
        [LlCategoryAttribute("Print & Design methods")]
        [Description("This event is called by the methods Print or Design for allowing any Options to be set after LlPrint[WithBox]Start.")]
        public event DefinePrintOptionsHandler DefinePrintOptions
        {
            add { AddToHandler(ref _definePrintOptionsHandler, value); }
            remove { RemoveFromHandler(ref _definePrintOptionsHandler, value); }
        }


        /// <summary>
        /// This event can be used to provide an external help system.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [Description("This event can be used to provide an external help system.")]
        public event ShowHelpHandler ShowHelp
        {
            add { AddToHandler(ref _showHelpHandler, value); }
            remove { RemoveFromHandler(ref _showHelpHandler, value); }
        }

        /// <summary>
        /// This event can be used by the application to control which menu items and buttons are available in the Designer. The event is called when a menu is changed.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event can be used by the application to control which menu items and buttons are available in the Designer. The event is called when a menu is changed.")]
        public event EnableMenuHandler EnableMenu
        {
            add { AddToHandler(ref _enableMenuHandler, value); }
            remove { RemoveFromHandler(ref _enableMenuHandler, value); }
        }

        /// <summary>
        /// This event can be used by the application to disable menu items and toolbar buttons. It is called whenever a menu is created.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event can be used by the application to disable menu items and toolbar buttons. It is called whenever a menu is created.")]
        public event ModifyMenuHandler ModifyMenu
        {
            add { AddToHandler(ref _modifyMenuHandler, value); }
            remove { RemoveFromHandler(ref _modifyMenuHandler, value); }
        }

        /// <summary>
        /// This event is triggered, if a menu item or toolbar button was clicked in the Designer.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event is triggered, if a menu item or toolbar button was clicked in the Designer.")]
        public event SelectMenuHandler SelectMenu
        {
            add { AddToHandler(ref _selectMenuHandler, value); }
            remove { RemoveFromHandler(ref _selectMenuHandler, value); }
        }

        /// <summary>
        /// This event is used to query the status of the toolbar buttons in the stand alone real data preview.
        /// </summary>
        [LlCategoryAttribute("Preview")]
        [Obsolete("This event will be removed in future versions. It is not supported anymore in Ribbon UI mode. Use LL.Core.LlViewerProhibitAction() instead.")]
        [Description("This event is used to query the status of the toolbar buttons in the stand alone real data preview.")]
        public event ViewerButtonStateHandler ViewerButtonState
        {
            add { AddToHandler(ref _viewerButtonStateHandler, value); }
            remove { RemoveFromHandler(ref _viewerButtonStateHandler, value); }
        }

        /// <summary>
        /// This event is called if a button was clicked in the stand alone real data preview.
        /// </summary>
        [LlCategoryAttribute("Preview")]
        [Description("This event is called if a button was clicked in the stand alone real data preview.")]
        public event ViewerButtonClickedHandler ViewerButtonClicked
        {
            add { AddToHandler(ref _viewerButtonClickedHandler, value); }
            remove { RemoveFromHandler(ref _viewerButtonClickedHandler, value); }
        }

        /// <summary>
        /// This event can be used by the application to provide description texts for a variable or field.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [Description("This event can be used by the application to provide description texts for a variable or field.")]
        public event VariableHelpTextHandler VariableHelpText
        {
            add { AddToHandler(ref _variableHelpTextHandler, value); }
            remove { RemoveFromHandler(ref _variableHelpTextHandler, value); }
        }

        /// <summary>
        /// This event is called if an expression error was detected within a project.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event is called if an expression error was detected within a project.")]
        public event ExpressionErrorHandler ExpressionError
        {
            add { AddToHandler(ref _expressionErrorHandler, value); }
            remove { RemoveFromHandler(ref _expressionErrorHandler, value); }
        }
        /// <summary>
        /// This event is called if the last record passed was not printed because it did not match the filter condition.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event is called if the last record passed was not printed because it did not match the filter condition.")]
        public event FailsFilterHandler FailsFilter
        {
            add { AddToHandler(ref _failsFilterHandler, value); }
            remove { RemoveFromHandler(ref _failsFilterHandler, value); }
        }
        /// <summary>
        /// This event allows the host application to modify the printer DC.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event allows the host application to modify the printer DC.")]
        [Browsable(false)]
        public event ChangeDCPropertiesCreateHandler ChangeDCPropertiesCreate
        {
            // The three DC events share one description but each keeps its own field. Subscribing
            // to one does not subscribe to the other two.
            add { AddToHandler(ref _changeDCPropertiesCreateHandler, value); }
            remove { RemoveFromHandler(ref _changeDCPropertiesCreateHandler, value); }
        }
        /// <summary>
        /// This event allows the host application to modify the printer DC.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event allows the host application to modify the printer DC.")]
        [Browsable(false)]
        public event ChangeDCPropertiesPageHandler ChangeDCPropertiesPage
        {
            // Separate from ChangeDCPropertiesCreate and ChangeDCPropertiesDoc despite the
            // identical summary; unsubscribing here leaves those handlers in place.
            add { AddToHandler(ref _changeDCPropertiesPageHandler, value); }
            remove { RemoveFromHandler(ref _changeDCPropertiesPageHandler, value); }
        }
        /// <summary>
        /// This event allows the host application to modify the printer DC.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event allows the host application to modify the printer DC.")]
        [Browsable(false)]
        public event ChangeDCPropertiesDocHandler ChangeDCPropertiesDoc
        {
            add { AddToHandler(ref _changeDCPropertiesDocHandler, value); }
            remove { RemoveFromHandler(ref _changeDCPropertiesDocHandler, value); }
        }
        /// <summary>
        /// An event indicating that a possibly time consuming operation with the objects will be performed.
        /// </summary>
        [LlCategoryAttribute("Designer")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [Description("An event indicating that a possibly time consuming operation with the objects will be performed.")]
        public event InfoMeterHandler InfoMeter
        {
            add { AddToHandler(ref _infoMeterHandler, value); }
            remove { RemoveFromHandler(ref _infoMeterHandler, value); }
        }
        /// <summary>
        /// This event can be used to modify the colouring of table lines, e.g. colour every second line. It is
        /// triggered if the property TableColoring is set to COLORING_PROGRAM or COLORING_DONTCARE.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event can be used to modify the colouring of table lines, e.g. colour every second line. It is triggered if the property TableColoring is set to COLORING_PROGRAM or COLORING_DONTCARE.")]
        public event DrawTableLineHandler DrawTableLine
        {
            // DrawTableLine and DrawTableField are stored apart, so a host can colour whole lines,
            // single fields, or both by subscribing to one or both events.
            add { AddToHandler(ref _drawTableLineHandler, value); }
            remove { RemoveFromHandler(ref _drawTableLineHandler, value); }
        }
        /// <summary>
        /// This event can be used to modify the colouring of table fields. It is triggered if TableColoring is set
        /// to COLORING_PROGRAM or COLORING_DONTCARE.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event can be used to modify the colouring of table fields. It is triggered if TableColoring is set to COLORING_PROGRAM or COLORING_DONTCARE.")]
        public event DrawTableFieldHandler DrawTableField
        {
            add { AddToHandler(ref _drawTableFieldHandler, value); }
            remove { RemoveFromHandler(ref _drawTableFieldHandler, value); }
        }
        /// <summary>
        /// This event can be used by the application to provide additional drawings on label- or card-projects.
        /// Important: No method resulting in output (e.g. LlPrint) may be called within the event.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event can be used by the application to provide additional drawings on label- or card-projects. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
        public event DrawProjectHandler DrawProject
        {
            add { AddToHandler(ref _drawProjectHandler, value); }
            remove { RemoveFromHandler(ref _drawProjectHandler, value); }
        }
        /// <summary>
        /// This event can be used by the application to provide additional drawings on a page.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event can be used by the application to provide additional drawings on a page.")]
        public event DrawPageHandler DrawPage
        {
            add { AddToHandler(ref _drawPageHandler, value); }
            remove { RemoveFromHandler(ref _drawPageHandler, value); }
        }
        /// <summary>
        /// This event can be used by the application to influence the output of a certain object.
        /// The application itself can draw into the object rectangle or hide the object.
        /// Important: No method resulting in output (e.g. LlPrint) may be called within the event.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event can be used by the application to influence the output of a certain object. The application itself can draw into the object rectangle or hide the object. Important: No method resulting in output (e.g. LlPrint) may be called within the event. ")]
        public event DrawObjectHandler DrawObject
        {
            add { AddToHandler(ref _drawObjectHandler, value); }
            remove { RemoveFromHandler(ref _drawObjectHandler, value); }
        }
        /// <summary>
        /// This event allows the application to provide one or two device contexts to use with the Designer and for printing.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event allows the application to provide one or two device contexts to use with the Designer and for printing.")]
        [Browsable(false)]
        public event HostPrinterHandler HostPrinter
        {
            add { AddToHandler(ref _hostPrinterHandler, value); }
            remove { RemoveFromHandler(ref _hostPrinterHandler, value); }
        }
        /// <summary>
        /// Asks the application for the interpretation of the contents of the function External$ in an expression.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("Asks the application for the interpretation of the contents of the function External$ in an expression.")]
        public event EvaluateHandler Evaluate
        {
            // Handlers here answer External$ in expressions; several subscribers are combined into
            // one list in the order they were added.
            add { AddToHandler(ref _evaluateHandler, value); }
            remove { RemoveFromHandler(ref _evaluateHandler, value); }
        }
        /// <summary>
        /// This event asks the program to provide an object specific dialog for an user object. This dialog should provide
        /// settings for the object parameters. It is only called for variables/fields declared as LL_DRAWING_USEROBJ_DLG.
        /// Important: No method resulting in output (e.g. LlPrint) may be called within the event.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Category("Designer")]
        [Browsable(false)]
        [Description("This event asks the program to provide an object specific dialog for an user object. This dialog should provide settings for the object parameters. It is only called for variables/fields declared as LL_DRAWING_USEROBJ_DLG. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
        public event EditUserObjectHandler EditUserObject
        {
            add { AddToHandler(ref _editUserObjectHandler, value); }
            remove { RemoveFromHandler(ref _editUserObjectHandler, value); }
        }
        /// <summary>
        /// This event is called to provide drawing routines for an user object.
        /// Important: No method resulting in output (e.g. LlPrint) may be called within the event.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("This event is called to provide drawing routines for an user object. Important: No method resulting in output (e.g. LlPrint) may be called within the event.")]
        [Browsable(false)]
        public event DrawUserObjectHandler DrawUserObject
        {
            add { AddToHandler(ref _drawUserObjectHandler, value); }
            remove { RemoveFromHandler(ref _drawUserObjectHandler, value); }
        }
        /// <summary>
        /// This event informs the application about the progress of the print job.
        /// For status codes, see JOB_STATUS_XXX constants in the Windows API documentation.
        /// </summary>
        [LlCategoryAttribute("Print")]
        [Description("This event informs the application about the progress of the print job. For status codes, see JOB_STATUS_XXX constants in the Windows API documentation.")]
        public event PrintJobInfoHandler PrintJobInfo
        {
            // Handlers are combined in subscription order. Adding the same handler twice stores it
            // twice, and one removal takes out only the later copy.
            add { AddToHandler(ref _printJobInfoHandler, value); }
            remove { RemoveFromHandler(ref _printJobInfoHandler, value); }
        }
#endregion
    }
}
