/*
 * EULA dialog with confirm and decline events and a never-show-again flag.
 */
using System;

namespace EPortoGui.Interfaces
{
    public interface IEulaConfirmationDialog : IDialog
    {
        event EventHandler ConfirmedClick;
        event EventHandler NotConfirmedClick;
        bool NeverShowAgain { get; set; }
    }
}
