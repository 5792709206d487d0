/*
 * Mail merge document kinds, serializable, with explicit values from 0 to 4.
 */
using System;

namespace EPortoCoreLib.Enums
{
    [Serializable]
    public enum MailMergeType
    {
        None = 0,
        Catalog = 1,
        Envelopes = 2,
        FormLetters = 3,
        MailingLabels = 4
    }
}
