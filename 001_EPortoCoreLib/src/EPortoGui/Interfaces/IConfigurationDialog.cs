/*
 * Configuration dialog that reports applied changes through a single event.
 */
using System;

namespace EPortoGui.Interfaces
{
    public interface IConfigurationDialog : IDialog
    {
        event EventHandler ApplyChangesClick;
    }
}
