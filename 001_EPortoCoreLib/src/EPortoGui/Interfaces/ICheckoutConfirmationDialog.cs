/*
 * Checkout confirmation dialog with payment and payment-plus-print events and a before-print flag.
 */
using System;

namespace EPortoGui.Interfaces
{
    public interface ICheckoutConfirmationDialog: IDialog
    {
        event EventHandler PaymentClick;

        event EventHandler PaymentPrintClick;

        bool BeforePrint { get; set; }
    }
}
