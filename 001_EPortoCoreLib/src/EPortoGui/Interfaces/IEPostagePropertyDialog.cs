using System;
using EPortoCoreLib.Interfaces;

namespace EPortoGui.Interfaces
{
    public interface IEPostagePropertyDialog : IDialog
    {
        event EventHandler ApplyChangesClick;
        event EventHandler AddSenderAddress;
        IFrankingObject FrankingObject { get; set; }
        /// <summary>
        /// Bound to the ListLabel19 type, so a different List &amp; Label version needs a matching
        /// change.
        /// </summary>
        evrilix.ListLabel19.ListLabel ListLabelParent { get; set; }
    }
}
