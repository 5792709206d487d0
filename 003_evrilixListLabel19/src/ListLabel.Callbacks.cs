/*
 * Turns numbered native callback messages from the reporting core into .NET events on this
 * component, and provides the Design entry points and the export-option setup. GeneralLlCallback
 * switches on the message code and reads the native structure, string or packed integer behind
 * lParam. It wraps that value in an event-args object and raises the matching protected On...
 * method. For several messages it then writes the edited structure back to the same memory, or
 * returns a value taken from the args. The Design overloads all lead into Design(object, IntPtr,
 * ...), which runs AutoDesign when DataSource is set and SimpleDesign when a define handler is
 * subscribed. SimpleDesign can switch on designer preview settings, which it removes when
 * LlDefineLayout returns and which message 73 also resets. SetExportOptions copies ExportOptions
 * and, when present, an ExportPrintJobOptions configuration into the core's export parameters.
 */
namespace evrilix.ListLabel19 {
    public partial class ListLabel : System.ComponentModel.Component, DesignerExtensions.IDesignerFunctionEnumeration, DesignerExtensions.IDesignerObjectEnumeration, System.IDisposable {
        /// <summary>
        /// Handles one native callback. nMsg picks the case, and lParam means something different
        /// in each case: a pointer to a structure, a pointer to a UTF-16 string, or a plain
        /// integer. lUserParam is not read. Unknown codes, and every case that ends in break,
        /// return 0. Most cases do nothing unless their handler field is set, so overriding an
        /// On... method without subscribing to the event is not enough to be reached from here.
        /// </summary>
        private int GeneralLlCallback(short nMsg, System.IntPtr lParam, int lUserParam) {
            unsafe {
                switch (nMsg) {
                    #region Calls
                    // Per-name handlers in _userObjects take precedence over the DrawUserObject
                    // event. The block runs when either one exists. A name with no registered
                    // handler falls through to OnDrawUserObject, which does nothing if no one has
                    // subscribed.
                    case 0: {
                        if (this._drawUserObjectHandler != null || this._userObjects.Count > 0) {
                            LlDrawUserObj drawObj = (LlDrawUserObj)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlDrawUserObj));
                            DrawUserObjectEventArgs e = new DrawUserObjectEventArgs(drawObj, this.Core.NeedsScalingInCallback);
                            try {
                                // The registered handlers are looked up under the lowercased
                                // object name, both for the Contains test and for the indexer.
                                if (this._userObjects.Contains(e.Name.ToLower())) {
                                    DrawUserObjectHandler handler = (DrawUserObjectHandler)this._userObjects[e.Name.ToLower()];
                                    handler(this, e);
                                }
                                else {
                                    this.OnDrawUserObject(e);
                                }
                                // Flushing runs any pending drawing before the structure is copied
                                // back and the args are disposed. The copy-back returns any
                                // CallbackData changes made by the handler to the native caller.
                                e.Graphics.Flush();
                                System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    // Uses the same two-level dispatch as message 0, with _userObjectsDialogs and
                    // the EditUserObject event, and then copies the edited structure back to
                    // lParam.
                    case 1: {
                        if (this._editUserObjectHandler != null || this._userObjectsDialogs.Count > 0) {
                            LlEditUserObj editObj = (LlEditUserObj)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlEditUserObj));
                            EditUserObjectEventArgs e = new EditUserObjectEventArgs(editObj);
                            try {
                                if (this._userObjectsDialogs.Contains(e.Name.ToLower())) {
                                    EditUserObjectHandler handler = (EditUserObjectHandler)this._userObjectsDialogs[e.Name.ToLower()];
                                    handler(this, e);
                                }
                                else {
                                    this.OnEditUserObject(e);
                                }
                                System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    // Table-line args are only raised and disposed. Nothing is copied back to
                    // lParam, so changes a handler makes to the structure do not reach the native
                    // side.
                    case 10: {
                        if (this._drawTableLineHandler != null) {
                            LlTableLine tableLine = (LlTableLine)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlTableLine));
                            DrawTableLineEventArgs e = new DrawTableLineEventArgs(tableLine, this.Core.NeedsScalingInCallback);
                            try {
                                this.OnDrawTableLine(e);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    // Follows the table-line case: the field structure is read and the event
                    // raised, but there is no copy-back.
                    case 11: {

                        if (this._drawTableFieldHandler != null) {
                            LlTableField tableField = (LlTableField)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlTableField));
                            DrawTableFieldEventArgs e = new DrawTableFieldEventArgs(tableField, this.Core.NeedsScalingInCallback);
                            try {
                                this.OnDrawTableField(e);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    case 12: {
                        // The handler's result travels only through CallbackData, which is copied
                        // back into the structure the native caller passed.
                        if (this._evaluateHandler != null) {
                            LlExtFct evalStruct = (LlExtFct)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlExtFct));
                            EvaluateEventArgs e = new EvaluateEventArgs(evalStruct);
                            this.OnEvaluate(e);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                        }
                        break;
                    }
                    case 20: {
                        // The handler's HideObject choice becomes the return value, 1 to hide and
                        // 0 otherwise. The structure is copied back before returning, and the
                        // finally block disposes the args after the return value has been
                        // computed.
                        if (this._drawObjectHandler != null) {
                            LlObject objectStruct = (LlObject)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlObject));
                            DrawObjectEventArgs e = new DrawObjectEventArgs(objectStruct, this.Core.NeedsScalingInCallback);
                            try {
                                this.OnDrawObject(e);
                                int res = (e.HideObject) ? 1 : 0;
                                System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                                return res;
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    case 21: {
                        // Page and project drawing (messages 21 and 22) only raise their events;
                        // no data is copied back.
                        if (this._drawPageHandler != null) {
                            LlPage page = (LlPage)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPage));
                            DrawPageEventArgs e = new DrawPageEventArgs(page, this.Core.NeedsScalingInCallback);
                            try {
                                this.OnDrawPage(e);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    case 22: {
                        if (this._drawProjectHandler != null) {
                            LlProjectStruct project = (LlProjectStruct)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlProjectStruct));
                            DrawProjectEventArgs e = new DrawProjectEventArgs(project, this.Core.NeedsScalingInCallback);
                            try {
                                this.OnDrawProject(e);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    case 30: {
                        // The DesignerWindow is a using declaration, so it is disposed when this
                        // case block ends, after the return value is taken. The argument passed as
                        // help type comes from GetHIWORD of lParam, and the second argument from
                        // GetLOWORD.
                        if (this._showHelpHandler != null) {
                            using DesignerWindow dw = new DesignerWindow();
                            ShowHelpEventArgs e = new ShowHelpEventArgs((LlHelpType)GetHIWORD((int)lParam), GetLOWORD((int)lParam), dw);
                            this.OnShowHelp(e);
                            return e.IsProcessed ? 1 : 0;
                        }
                        break;
                    }
                    case 31: {
                        // Enable-menu and modify-menu pass the raw lParam and a short-lived
                        // DesignerWindow to their handlers. Both return 0.
                        if (this._enableMenuHandler != null) {
                            using DesignerWindow dw = new DesignerWindow();
                            this.OnEnableMenu(new EnableMenuEventArgs(lParam, dw));
                        }
                        break;
                    }
                    case 32: {
                        if (this._modifyMenuHandler != null) {
                            using DesignerWindow dw = new DesignerWindow();
                            this.OnModifyMenu(new ModifyMenuEventArgs(lParam, dw));
                        }
                        break;
                    }
                    case 33: {
                        // Registered DesignerActions are checked first by comparing MenuId with
                        // lParam. The first match runs its action and returns 1 without raising
                        // SelectMenu. SelectMenu is raised only when no action matches, and
                        // returns 1 only if the handler sets IsProcessed.
                        foreach (DesignerAction action in this.DesignerActions) {
                            if (action.MenuId == (int)lParam) {
                                action.OnExecuteAction(System.EventArgs.Empty);
                                return 1;
                            }
                        }
                        if (this._selectMenuHandler != null) {
                            using DesignerWindow dw = new DesignerWindow();
                            SelectMenuEventArgs e = new SelectMenuEventArgs((int)lParam, dw);
                            this.OnSelectMenu(e);
                            return e.IsProcessed ? 1 : 0;
                        }
                        break;
                    }
                    case 34: {
                        // The GetHIWORD half of lParam and a state from the GetLOWORD half go into
                        // the args. The state is returned as an int, so the handler decides the
                        // result by changing e.State.
                        if (this._viewerButtonStateHandler != null) {
                            using ViewerWindow vw = new ViewerWindow();
                            ViewerButtonStateEventArgs e = new ViewerButtonStateEventArgs(GetHIWORD((int)lParam), (LlViewerButtonState)GetLOWORD((int)lParam), vw);
                            this.OnViewerButtonState(e);
                            return (int)e.State;
                        }
                        break;
                    }
                    case 38: {
                        // Returns 1 when the click handler marks the event processed, otherwise 0.
                        if (this._viewerButtonClickedHandler != null) {
                            using ViewerWindow vw = new ViewerWindow();
                            ViewerButtonClickedEventArgs e = new ViewerButtonClickedEventArgs((int)lParam, vw);
                            this.OnViewerButtonClicked(e);
                            return e.IsProcessed ? 1 : 0;
                        }
                        break;
                    }
                    case 35: {
                        if (this._variableHelpTextHandler != null) {
                            // The native side passes a UTF-16 string pointer. The reply is the
                            // address of an unmanaged UTF-16 copy of HelpText, allocated with
                            // StringToCoTaskMemUni and cast to int.
                            VariableHelpTextEventArgs e = new VariableHelpTextEventArgs(System.Runtime.InteropServices.Marshal.PtrToStringUni(lParam));
                            this.OnVariableHelpText(e);
                            return (int)System.Runtime.InteropServices.Marshal.StringToCoTaskMemUni(e.HelpText);
                        }
                        break;
                    }
                    case 51: {
                        // The expression text is read from lParam as a UTF-16 string and passed to
                        // the handler. Nothing is returned beyond 0.
                        if (this._expressionErrorHandler != null) {
                            this.OnExpressionError(new ExpressionErrorEventArgs(System.Runtime.InteropServices.Marshal.PtrToStringUni(lParam)));
                        }
                        break;
                    }
                    case 1000: {
                        // Message 1000 carries no data; FailsFilter is raised with empty
                        // EventArgs.
                        if (this._failsFilterHandler != null) {
                            this.OnFailsFilter(System.EventArgs.Empty);
                        }
                        break;
                    }
                    case 52: {
                        // The create, page and doc printer callbacks (52, 54 and 53) each marshal
                        // an LlPrinter, let the handler edit it, and copy it back to lParam.
                        if (this._changeDCPropertiesCreateHandler != null) {
                            ChangeDCPropertiesCreateEventArgs e = new ChangeDCPropertiesCreateEventArgs((LlPrinter)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
                            this.OnChangeDCPropertiesCreate(e);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                        }
                        break;
                    }
                    case 54: {
                        if (this._changeDCPropertiesPageHandler != null) {
                            ChangeDCPropertiesPageEventArgs e = new ChangeDCPropertiesPageEventArgs((LlPrinter)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
                            this.OnChangeDCPropertiesPage(e);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                        }
                        break;
                    }
                    case 53: {
                        if (this._changeDCPropertiesDocHandler != null) {
                            ChangeDCPropertiesDocEventArgs e = new ChangeDCPropertiesDocEventArgs((LlPrinter)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
                            this.OnChangeDCPropertiesDoc(e);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                        }
                        break;
                    }
                    case 37: {
                        // Info-meter args are disposed in a finally block. Nothing is copied back.
                        if (this._infoMeterHandler != null) {
                            InfoMeterEventArgs e = new InfoMeterEventArgs((LlMeterInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlMeterInfo)));
                            try {
                                this.OnInfoMeter(e);
                            }
                            finally {
                                ((System.IDisposable)e)?.Dispose();
                            }
                        }
                        break;
                    }
                    case 58: {
                        // Print-job info is only reported to the handler: no copy-back, no
                        // dispose, and the result is 0.
                        if (this._printJobInfoHandler != null) {
                            PrintJobInfoEventArgs printJobInfoEventArgs = new PrintJobInfoEventArgs((LlPrintJobInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPrintJobInfo)));
                            this.OnPrintJobInfo(printJobInfoEventArgs);
                        }
                        break;
                    }
                    case 61: {
                        if (this._saveFilenameHandler != null) {
                            // The second constructor argument is true here. SimpleDesign raises
                            // the same event with false.
                            this.OnSaveFilename(new SaveFilenameEventArgs(System.Runtime.InteropServices.Marshal.PtrToStringUni(lParam), true));
                        }
                        break;
                    }
                    case 63: {
                        // Project-loaded carries no data and raises the event with empty
                        // EventArgs.
                        if (this._projectLoadedHandler != null) {
                            this.OnProjectLoaded(System.EventArgs.Empty);
                        }
                        break;
                    }
                    case 64: {
                        // The menu id is the upper 16 bits of lParam; for example, 0x00070001
                        // yields 7. A matching action starts from Enabled and may change it in
                        // OnGetActionState. An id with no matching action returns 1. This case
                        // always returns directly and never reaches the final return 0.
                        int menuId = (int)(((uint)(int)lParam & 0xffff0000u) >> 16);
                        foreach (DesignerAction action in this.DesignerActions) {
                            if (menuId == action.MenuId) {
                                GetActionStateEventArgs e = new GetActionStateEventArgs(LlActionState.Enabled);
                                action.OnGetActionState(e);
                                return (int)e.ActionState;
                            }
                        }
                        return 1;
                    }
                    case 66: {
                        // Designer and drilldown print jobs (66 and 67) return whatever the
                        // handler put in ReturnValue.
                        if (this._designerPrintJobHandler != null) {
                            DesignerPrintJobEventArgs e = new DesignerPrintJobEventArgs((LlDesignerPrintJobInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlDesignerPrintJobInfo)));
                            this.OnDesignerPrintJob(e);
                            return e.ReturnValue;
                        }
                        break;
                    }
                    case 67: {
                        if (this._drilldownJobHandler != null) {
                            DrilldownJobEventArgs e = new DrilldownJobEventArgs((LlDrilldownJobInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlDrilldownJobInfo)));
                            this.OnDrilldownJob(e);
                            return e.ReturnValue;
                        }
                        break;
                    }
                    case 68: {
                        // No handler is involved: the reply is 1 while Core.IsPrinting is set and
                        // 0 otherwise.
                        if (this.Core.IsPrinting) {
                            return 1;
                        }
                        else
                            return 0;
                    }
                    case 40: {
                        // The host-printer handler may edit the printer structure, which is copied
                        // back, and its ResultValue becomes the callback's return value.
                        if (this._hostPrinterHandler != null) {
                            HostPrinterEventArgs e = new HostPrinterEventArgs((LlPrinter)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlPrinter)));
                            this.OnHostPrinter(e);
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                            return e.ResultValue;
                        }
                        break;
                    }
                    case 73: {
                        // Runs with no handler check. It removes the AutoDesignerPrintJobHandler
                        // subscription, resets the preview and export parameters that SimpleDesign
                        // can set, and resets DesignerPrintUserObjectAlways. It also calls
                        // LlDesignerAddAction and RemoveLLXBase, and only then raises the closed
                        // event.
                        this.Core.LlDesignerAddAction(0, 0, string.Empty, string.Empty, string.Empty, 0, System.IntPtr.Zero);
                        this.RemoveLLXBase();
                        this.DesignerPrintJob -= this.AutoDesignerPrintJobHandler;
                        this.Core.LlSetOption(LlOption.DesignerPreviewParameter, 0);
                        this.Core.LlSetOption(LlOption.DesignerExportParameter, 0);
                        this.Core.LlSetOption(LlOption.DesignerPrintUserObjectAlways, 0);
                        this.OnInplaceDesignerClosed(System.EventArgs.Empty);
                        break;
                    }
                    case 84: {
                        // The hyperlink handler's CallbackData is copied back to lParam, and its
                        // ReturnValue is returned.
                        if (this._hyperLinkClickedHandler != null) {
                            HyperLinkClickedEventArgs e = new HyperLinkClickedEventArgs((LlHyperLinkClicked)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(LlHyperLinkClicked)));
                            this.OnHandleHyperlinkAction(e);
                            ((System.IDisposable)e)?.Dispose();
                            System.Runtime.InteropServices.Marshal.StructureToPtr(e.CallbackData, lParam, false);
                            return e.ReturnValue;
                        }
                        break;
                    }
                    #endregion
                    default: {
                        break;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Each On... method invokes its delegate field only when the field is non-null. Subclasses
        /// can override these to add behavior around the event. For messages handled in
        /// GeneralLlCallback, an override is only reached when that same field, or the user-object
        /// table for messages 0 and 1, is non-empty.
        /// </summary>
        protected virtual void OnDefineVariables(DefineElementsEventArgs e) { if (this._defineVariablesHandler != null) { this._defineVariablesHandler(this, e); } }
        protected virtual void OnDefineFields(DefineElementsEventArgs e) { if (this._defineFieldsHandler != null) { this._defineFieldsHandler(this, e); } }
        protected virtual void OnDefinePrintOptions(System.EventArgs e) { if (this._definePrintOptionsHandler != null) { this._definePrintOptionsHandler(this, e); } }
        protected virtual void OnFailsFilter(System.EventArgs e) { if (this._failsFilterHandler != null) { this._failsFilterHandler(this, e); } }
        protected virtual void OnDrawUserObject(DrawUserObjectEventArgs e) { if (this._drawUserObjectHandler != null) { this._drawUserObjectHandler(this, e); } }
        protected virtual void OnEditUserObject(EditUserObjectEventArgs e) { if (this._editUserObjectHandler != null) { this._editUserObjectHandler(this, e); } }
        protected virtual void OnShowHelp(ShowHelpEventArgs e) { if (this._showHelpHandler != null) { this._showHelpHandler(this, e); } }
        protected virtual void OnEnableMenu(EnableMenuEventArgs e) { if (this._enableMenuHandler != null) { this._enableMenuHandler(this, e); } }
        protected virtual void OnModifyMenu(ModifyMenuEventArgs e) { if (this._modifyMenuHandler != null) { this._modifyMenuHandler(this, e); } }
        protected virtual void OnSelectMenu(SelectMenuEventArgs e) { if (this._selectMenuHandler != null) { this._selectMenuHandler(this, e); } }
        protected virtual void OnViewerButtonState(ViewerButtonStateEventArgs e) { if (this._viewerButtonStateHandler != null) { this._viewerButtonStateHandler(this, e); } }
        protected virtual void OnViewerButtonClicked(ViewerButtonClickedEventArgs e) { if (this._viewerButtonClickedHandler != null) { this._viewerButtonClickedHandler(this, e); } }
        protected virtual void OnVariableHelpText(VariableHelpTextEventArgs e) { if (this._variableHelpTextHandler != null) { this._variableHelpTextHandler(this, e); } }
        protected virtual void OnExpressionError(ExpressionErrorEventArgs e) { if (this._expressionErrorHandler != null) { this._expressionErrorHandler(this, e); } }
        protected virtual void OnEvaluate(EvaluateEventArgs e) { if (this._evaluateHandler != null) { this._evaluateHandler(this, e); } }
        protected virtual void OnChangeDCPropertiesCreate(ChangeDCPropertiesCreateEventArgs e) { if (this._changeDCPropertiesCreateHandler != null) { this._changeDCPropertiesCreateHandler(this, e); } }
        protected virtual void OnChangeDCPropertiesPage(ChangeDCPropertiesPageEventArgs e) { if (this._changeDCPropertiesPageHandler != null) { this._changeDCPropertiesPageHandler(this, e); } }
        protected virtual void OnChangeDCPropertiesDoc(ChangeDCPropertiesDocEventArgs e) { if (this._changeDCPropertiesDocHandler != null) { this._changeDCPropertiesDocHandler(this, e); } }
        protected virtual void OnInfoMeter(InfoMeterEventArgs e) { if (this._infoMeterHandler != null) { this._infoMeterHandler(this, e); } }
        protected virtual void OnPrintJobInfo(PrintJobInfoEventArgs e) { if (this._printJobInfoHandler != null) { this._printJobInfoHandler(this, e); } }
        protected virtual void OnDrawTableLine(DrawTableLineEventArgs e) { if (this._drawTableLineHandler != null) { this._drawTableLineHandler(this, e); } }
        protected virtual void OnDrawTableField(DrawTableFieldEventArgs e) { if (this._drawTableFieldHandler != null) { this._drawTableFieldHandler(this, e); } }
        protected virtual void OnDrawProject(DrawProjectEventArgs e) { if (this._drawProjectHandler != null) { this._drawProjectHandler(this, e); } }
        protected virtual void OnDrawPage(DrawPageEventArgs e) { if (this._drawPageHandler != null) { this._drawPageHandler(this, e); } }
        protected virtual void OnDrawObject(DrawObjectEventArgs e) { if (this._drawObjectHandler != null) { this._drawObjectHandler(this, e); } }
        protected virtual void OnHostPrinter(HostPrinterEventArgs e) { if (this._hostPrinterHandler != null) { this._hostPrinterHandler(this, e); } }
        #region Auto Design Events
        protected virtual void OnAutoDefineVariable(AutoDefineElementEventArgs e) { if (this._autoDefineVariableHandler != null) { this._autoDefineVariableHandler(this, e); } }
        protected virtual void OnAutoDefineField(AutoDefineElementEventArgs e) { if (this._autoDefineFieldHandler != null) { this._autoDefineFieldHandler(this, e); } }
        protected virtual void OnAutoDefineTable(AutoDefineDataItemEventArgs e) { if (this._autoDefineTableHandler != null) { this._autoDefineTableHandler(this, e); } }
        protected virtual void OnAutoDefineTableRelation(AutoDefineDataItemEventArgs e) { if (this._autoDefineTableRelationHandler != null) { this._autoDefineTableRelationHandler(this, e); } }
        protected virtual void OnAutoDefineTableSortOrder(AutoDefineDataItemEventArgs e) { if (this._autoDefineTableSortOrderHandler != null) { this._autoDefineTableSortOrderHandler(this, e); } }
        protected virtual void OnAutoDefineNewLine(AutoDefineNewLineEventArgs e) { if (this._autoDefineNewLineHandler != null) { this._autoDefineNewLineHandler(this, e); } }
        protected virtual void OnAutoDefineNewPage(AutoDefineNewPageEventArgs e) { if (this._autoDefineNewPageHandler != null) { this._autoDefineNewPageHandler(this, e); } }
        #endregion
        #region Completion Events
        protected virtual void OnProjectLoaded(System.EventArgs e) { if (this._projectLoadedHandler != null) { this._projectLoadedHandler(this, e); } }
        protected virtual void OnSaveFilename(SaveFilenameEventArgs e) { if (this._saveFilenameHandler != null) { this._saveFilenameHandler(this, e); } }
        /// <summary>
        /// Progress notifications are suppressed while OpenDesigners is non-zero, even if a handler
        /// is subscribed.
        /// </summary>
        protected virtual void OnNotifyProgress(NotifyProgressEventArgs e) { if (this.OpenDesigners == 0 && this._notifyProgressHandler != null) { this._notifyProgressHandler(this, e); } }
        protected virtual void OnDesignerPrintJob(DesignerPrintJobEventArgs e) { if (this._designerPrintJobHandler != null) { this._designerPrintJobHandler(this, e); } }
        protected virtual void OnDrilldownJob(DrilldownJobEventArgs e) { if (this._drilldownJobHandler != null) { this._drilldownJobHandler(this, e); } }
        protected virtual void OnHandleHyperlinkAction(HyperLinkClickedEventArgs e) { if (this._hyperLinkClickedHandler != null) { this._hyperLinkClickedHandler(this, e); } }
        #endregion
        #region User Designers
        /// <summary>
        /// Raises the delegate held in _eventHandler; GeneralLlCallback calls this at the end of
        /// message 73's teardown.
        /// </summary>
        protected virtual void OnInplaceDesignerClosed(System.EventArgs e) { if (this._eventHandler != null) { this._eventHandler(this, e); } }
        #endregion
        #region Methods
        /// <summary>
        /// With a DataSource, the project type comes from AutoProjectType. Without one, the fixed
        /// value 0x8002 is passed as the LlProject.
        /// </summary>
        public void Design() {
            if (this.DataSource != null) {
                this.Design(this.AutoProjectType);
            }
            else {
                this.Design((LlProject)0x8002);
            }
        }
        /// <summary>
        /// With a DataSource, AutoProjectStream chooses between the stream path and the file path,
        /// where the file path uses the Auto title, file and file-select settings. Without a
        /// DataSource, the title is null, the file is empty and the file dialog is shown.
        /// </summary>
        public void Design(LlProject projectType) {
            if (this.DataSource != null) {
                if (this.AutoProjectStream == null) {
                    this.Design(this.AutoDialogTitle, projectType, this.AutoProjectFile, this.AutoShowSelectFile);
                }
                else {
                    this.Design(projectType, this.AutoProjectStream, this.AutoPrinterSettingsStream);
                }
            }
            else {
                this.Design(null, projectType, string.Empty, true);
            }
        }
        /// <summary>
        /// The given file is always used. The file dialog follows AutoShowSelectFile when a
        /// DataSource is set and is off otherwise.
        /// </summary>
        public void Design(LlProject projectType, string projectFile) {
            if (this.DataSource != null) {
                this.Design(this.AutoDialogTitle, projectType, projectFile, this.AutoShowSelectFile);
            }
            else {
                this.Design(null, projectType, projectFile, false);
            }
        }
        public void Design(LlProject projectType, System.IO.Stream projectStream) {
            // Designs from a stream with no printer-settings stream; the empty-settings branch
            // below then applies.
            this.Design(projectType, projectStream, null);
        }

        /// <summary>
        /// Copies the project stream, and optionally the printer-settings stream, to temporary
        /// files and designs them with the file dialog off. The files are then either copied back
        /// to the streams and deleted, or kept for the inplace designer. Passing a null
        /// projectStream throws before any file is written.
        /// </summary>
        public void Design(LlProject projectType, System.IO.Stream projectStream, System.IO.Stream printerSettingsStream) {
            if (projectStream == null) {
                throw new System.ArgumentNullException("projectStream");
            }

            // persist streams to temporary files
            string temporaryProject = StreamSerializationHelper.StreamToFile(projectStream,
                "llstream",
                this.FileExtensions.GetFileExtension(projectType, LlFileType.Project),
                true);
            // An empty string marks that no printer-settings file exists, so the copy-back below
            // skips it.
            string temporaryPrinterSettings = "";
            if (printerSettingsStream != null) {
                temporaryPrinterSettings = StreamSerializationHelper.StreamToFile(printerSettingsStream, temporaryProject,
                    this.FileExtensions.GetFileExtension(projectType, LlFileType.PrinterSettings), false);
            }

            // IsDesigningFromStream stays set for the whole design call. It is cleared only on the
            // normal path below; on the inplace path it stays set.
            try {
                // flag internally
                this.Core.IsDesigningFromStream = true;

                // call Design now with the temporary project file set
                if (this.DataSource != null) {
                    this.Design(this.AutoDialogTitle, projectType, temporaryProject, false);
                }
                else {
                    this.Design(null, projectType, temporaryProject, false);
                }
            }
            finally {
                // the project/printer settings file needs to survive both "normal" calls and the InplaceDesigner that won't return
                if (this.InplaceDesignerHandle == System.IntPtr.Zero) {
                    // return all changes that happened to the streams
                    StreamSerializationHelper.FileToStream(temporaryProject, projectStream, false);
                    // Printer settings are copied back only when a settings file was written,
                    // which keeps printerSettingsStream non-null on this line.
                    if (!string.IsNullOrEmpty(temporaryPrinterSettings)) {
                        StreamSerializationHelper.FileToStream(temporaryPrinterSettings, printerSettingsStream, false);
                    }

                    // delete temporary files
                    string pattern = System.IO.Path.ChangeExtension(temporaryProject, "*");
                    // Deletes every file that shares the temporary project's base name, except
                    // files ending in .ll (compared case-insensitively). For example, a temporary
                    // project a\x.lst gives the pattern a\x.*, which matches a\x.lst and a\x.bak
                    // but leaves a\x.ll in place.
                    foreach (string file in System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(pattern), System.IO.Path.GetFileName(pattern))) {
                        if (System.IO.File.Exists(file) && string.Compare(System.IO.Path.GetExtension(file), ".ll", true) != 0) {
                            System.IO.File.Delete(file);
                        }
                    }

                    this.Core.IsDesigningFromStream = false;
                }
                else {
                    // When an inplace designer handle is set, the temporary files are not copied
                    // back or deleted here. Their paths are stored so they can be handled after
                    // that designer finishes.
                    this.LastInplaceDesignerPrinterSettingsFile = temporaryPrinterSettings;
                    this.LastInplaceDesignerProjectFile = temporaryProject;
                }
            }
        }

        public void Design(string designerTitle, LlProject projectType, string projectFile, bool showFileSelect) {
            // The owner window is whatever Core.GetActiveWindow() returns; userData is null.
            this.Design(null, Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
        }

        /// <summary>
        /// Unwraps the owner's Handle and forwards the call. Reading Handle directly means a null
        /// owner throws NullReferenceException.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Design(object userData, System.Windows.Forms.IWin32Window owner, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect) {
            this.Design(userData, owner.Handle, designerTitle, projectType, projectFile, showFileSelect);
        }

        /// <summary>
        /// Every Design path ends here. AutoProjectType holds projectType only for the duration of
        /// the call and is restored in the finally block, even when designing throws.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Design(object userData, System.IntPtr windowHandle, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect) {
            var autoProjectTypeTemp = this.AutoProjectType;

            // set designer type hint in case the object is re-used
            this.AutoProjectType = projectType;
            try {
                // A DataSource takes priority over define handlers. With neither one, designing is
                // rejected.
                if (this.DataSource != null) {
                    this.AutoDesign(designerTitle, projectType, projectFile, showFileSelect);
                }
                else if (this._defineVariablesHandler != null || this._defineFieldsHandler != null) {
                    this.SimpleDesign(userData, windowHandle, designerTitle, projectType, projectFile, showFileSelect);
                }
                else {
                    throw new LL_NoData_Exception("Please assign a DataSource for designing. If you just want to design some placeholders, a simple List<T> with just one item will do.");
                }
            }
            finally {
                this.AutoProjectType = autoProjectTypeTemp;
            }
        }

        /// <summary>
        /// Designs using only variables and fields from the define events. It builds the project
        /// type and title, raises the define events, and optionally turns on designer preview. It
        /// then blocks in LlDefineLayout and undoes the preview settings in a finally block.
        /// </summary>
        protected virtual void SimpleDesign(object userData, System.IntPtr windowHandle, string designerTitle, LlProject projectType, string projectFile, bool showFileSelect) {
            if (IsRunningInWebApp()) {
                throw new LL_NoWebDesigner_Exception("The Designer is not available in web applications. Make sure to deploy predefined projects or a Winforms application for design.");
            }
            // The original value is kept so the NoNameInTitle flag can be restored after the type
            // is reduced to its low bits below.
            LlProject projectTypeBackup = projectType;
            int count = 0;
            bool eof = false;

            // A null title falls back to CategoryDesigner, which also becomes the title of the
            // file dialog.
            if (designerTitle == null) {
                designerTitle = CategoryDesigner;
            }
            if (showFileSelect) {
                // The file dialog may replace projectFile by ref, so the SaveFilename event below
                // and LlDefineLayout see the file the user chose.
                this.Core.LlSelectFileDlgTitleEx(windowHandle, designerTitle, projectType, ref projectFile);
            }
            if (this._saveFilenameHandler != null) {
                this.OnSaveFilename(new SaveFilenameEventArgs(projectFile, false));
            }

            // When the low four bits equal Label, Card or List, every other flag is dropped. For
            // example, List combined with NoNameInTitle and another flag becomes plain List, and
            // the next step adds NoNameInTitle back. Values whose low bits match none of the three
            // keep all their flags.
            if ((projectType & (LlProject)0x0F) == LlProject.Label) {
                projectType = LlProject.Label;
            }
            else if ((projectType & (LlProject)0x0F) == LlProject.Card) {
                projectType = LlProject.Card;
            }
            else if ((projectType & (LlProject)0x0F) == LlProject.List) {
                projectType = LlProject.List;
            }

            if ((projectTypeBackup & LlProject.NoNameInTitle) == LlProject.NoNameInTitle) {
                projectType |= LlProject.NoNameInTitle;
            }

            // Chart fields and variables are cleared before the define event, so only what the
            // handler supplies now is defined. Fields are cleared only for list projects.
            this.ChartFields.Clear();
            this.Variables.Clear();

            // A single define pass is made, with count 0 and eof false. _isAutoDefineMode chooses
            // the automatic definition path instead of raising DefineVariables.
            DefineElementsEventArgs e = new DefineElementsEventArgs(userData, true, count, eof, false);
            if (this._isAutoDefineMode) {
                this.OnAutoDefineVariables(e);
            }
            else
            {
                this.OnDefineVariables(e);
            }


            // Fields are defined only for list projects; other project types get variables alone.
            if (VerifyProjectType(projectType, LlProject.List)) {
                this.Fields.Clear();

                e = new DefineElementsEventArgs(userData, true, count, eof, false);
                if (this._isAutoDefineMode) {
                    this.OnAutoDefineFields(e);
                }
                else
                {
                    this.OnDefineFields(e);
                }
            }

            object oldControl = this.PreviewControl;
            // Preview needs a DataSource that is not an IDataReader. On the path from
            // Design(object, IntPtr, ...), DataSource is null, so this is false there. When it is
            // true, PreviewControl is swapped and an automatic print-job handler is attached for
            // the duration of the designer.
            bool tempDesignerPreview = this.AutoDesignerPreview && this.DataSource != null && this.DataSource is not System.Data.IDataReader;
            if (tempDesignerPreview) {
                this.PreviewControl = "LLDesignerPreview";
                this.Core.LlSetOption(LlOption.DesignerPreviewParameter, 1);
                this.Core.LlSetOption(LlOption.DesignerExportParameter, 1);
                this.Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);
                this.DesignerPrintJob += this.AutoDesignerPrintJobHandler;
            }


            try {
                // LlDefineLayout uses windowHandle as the designer's owner and returns only when
                // the designer call comes back. The finally block therefore undoes the preview
                // settings even if designing throws.
                this._core.LlDefineLayout(windowHandle, designerTitle, projectType, projectFile);
            }
            finally {
                if (tempDesignerPreview) {
                    // Restores PreviewControl and the handler subscription, and resets the preview
                    // and export parameters. DesignerPrintSingleThreaded, which was set above, is
                    // left as it is.
                    this.PreviewControl = oldControl;
                    this.DesignerPrintJob -= this.AutoDesignerPrintJobHandler;
                    this.Core.LlSetOption(LlOption.DesignerPreviewParameter, 0);
                    this.Core.LlSetOption(LlOption.DesignerExportParameter, 0);
                }
            }
        }

        /// <summary>
        /// Applies export settings in layers. First comes Export.Target and the other ExportOptions
        /// entries. Then, for any target except the literal "PRV" in a web app, the Quiet and
        /// SignResult parameters are set. Last, an ExportPrintJobOptions configuration, when
        /// present, overrides the target and sets its own file, path and display parameters.
        /// </summary>
        protected void SetExportOptions(LlPrintMode printMode) {
            string exportTarget = "";

            // The target is taken only in Export mode. Otherwise exportTarget stays empty and the
            // loop below sets parameters under an empty target.
            if (this.ExportOptions.Contains("Export.Target") && printMode == LlPrintMode.Export) {
                exportTarget = this.ExportOptions["Export.Target"].ToString();
                this.Core.LlPrintSetOptionString(LlPrintOptionString.Export, exportTarget);
            }

            foreach (string option in this.ExportOptions.Keys) {
                string value = this.ExportOptions[option];
                // Skips null values, null or empty keys, and Export.Target itself, which was
                // already applied through LlPrintSetOptionString.
                if (value != null && option != null && option.Length > 0 && option != "Export.Target") {
                    this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, option, value);
                }
            }

            // web application specific adjustments
            if (IsRunningInWebApp() && exportTarget != "PRV") {
                // The "PRV" comparison uses exportTarget, so outside Export mode, or without
                // Export.Target, the empty target also passes this check.
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.Quiet", "1");
            }
            if (IsRunningInWebApp() && exportTarget != "PRV") {
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.SignResult", "0");
            }

            // apply ExportPrintJobOptions
            if (this.Core.Options is ExportPrintJobOptions options) {
                // Here the target comes from the job configuration, replacing any target from
                // ExportOptions. Its options are written under that target first, and the fixed
                // parameters that follow override any entry with the same key.
                ListLabelExportOptions exportOptions = options.ExportConfiguration.ExportOptions;

                // The target is re-resolved from the configuration first, so the options of this
                // loop are set for the target that is exported to.
                exportTarget = ExportEnumHelper.GetString(options.ExportConfiguration.ExportTarget);
                foreach (string option in exportOptions.Keys) {
                    string value = exportOptions[option];
                    if (value != null && option != null && option.Length > 0 && option != "Export.Target") {
                        this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, option, value);
                    }
                }

                // The resolved target is applied both as the print option string and as the
                // Export.Target parameter.
                this.Core.LlPrintSetOptionString(LlPrintOptionString.Export, exportTarget);

                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.Target", exportTarget);
                // The configured Path is split into file name and directory; for example,
                // C:\out\r.pdf gives Export.File r.pdf and Export.Path C:\out.
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.File", System.IO.Path.GetFileName(options.ExportConfiguration.Path));
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.Path", System.IO.Path.GetDirectoryName(options.ExportConfiguration.Path));
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.Quiet", "1");
                this.Core.LlXSetParameter(LlExtensionType.Export, exportTarget, "Export.ShowResult", options.ExportConfiguration.ShowResult ? "1" : "0");
            }
        }
#endregion
    }
}
