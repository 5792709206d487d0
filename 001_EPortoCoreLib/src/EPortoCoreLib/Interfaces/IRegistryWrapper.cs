/*
 * Loads and saves named add-in values. Reads return typed results, nullable for bool and int,
 * while writes take only bool or string.
 */
using System;

namespace EPortoCoreLib.Interfaces
{
    public interface IRegistryWrapper
    {
        bool? LoadBoolAddin(string name);

        DateTime LoadDateTimeAddin(string name);

        object LoadFromRegAddin(string name);

        string LoadStringAddin(string name);

        int? LoadIntAddin(string name);

        void SaveBoolAddin(string name, bool value);

        void SaveStringAddin(string name, string value);
    }
}
