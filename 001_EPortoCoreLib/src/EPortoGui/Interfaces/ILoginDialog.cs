/*
 * Login dialog exposing the entered username, password and save-credentials choice, a User object
 * and a login event.
 */
using System;
using EPortoCoreLib.Classes;

namespace EPortoGui.Interfaces
{
    public interface ILoginDialog : IDialog
    {
        event EventHandler LoginClick;
        User User { get; set; }
        string Username { get; }
        string Password { get; }
        bool SaveCredentials { get; }
    }
}
