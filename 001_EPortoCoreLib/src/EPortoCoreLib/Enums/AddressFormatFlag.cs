/*
 * Bit flags for the address parts a format includes, combined with OR. None is the bit 0x1 rather
 * than zero, so it can be set alongside other parts.
 */
using System;

namespace EPortoCoreLib.Enums
{
    [Flags]
    public enum AddressFormatFlag
    {
        None        = 0x1,
        Firstname   = 0x2,
        Lastname    = 0x4,
        Title       = 0x8,
        Company     = 0x10,
        Street      = 0x20,
        Street2     = 0x40,
        Street3     = 0x80,
        Zip         = 0x100,
        City        = 0x200,
        Suffix      = 0x400,
        Country     = 0x800
    }
}
