/*
 * Mail-merge franking property dialog. It holds the mail-merge franking object and the sender
 * address, and raises events for applying changes, mapping fields, editing the franking and adding
 * a sender.
 */
using System;
using EPortoCoreLib.Data;
using EPortoCoreLib.Interfaces;

namespace EPortoGui.Interfaces
{
    public interface IEPostageMailMergePropertyDialog: IDialog
    {
        event EventHandler ApplyChangesClick;
        event EventHandler FieldMappingClick;
        event EventHandler EditFrankingClick;
        event EventHandler AddSenderAddress;
        IMailMergeFrankingObject MailMergeFrankingObject { get; set; }
        Address Sender { get; set; }
    }
}
