/*
 * Sender dialog that edits an address and raises an apply event.
 */
using System;
using EPortoCoreLib.Data;

namespace EPortoGui.Interfaces
{
    public interface IEPostageSenderDialog: IDialog
    {
        event EventHandler ApplyChangesClick;
        Address SenderAddress { get; set; }
    }
}
