/*
 * Dialog that raises separate events for a test print and a paid print.
 */
using System;

namespace EPortoGui.Interfaces
{
    public interface IBeforePrintDialog: IDialog
    {
        event EventHandler TestPrintClick;
        event EventHandler PaymentPrintClick;
    }
}
