/*
 * Internal enums for three things. The comparison operators carry their symbol in a Description
 * attribute. The logical conjunctions run from NONE to XOR, and the timestamp selector chooses
 * among atime, mtime and ctime.
 */
using System.ComponentModel;

namespace Ionic
{
    internal enum ComparisonOperator
    {
        [Description(">")]
        GreaterThan,
        [Description(">=")]
        GreaterThanOrEqualTo,
        [Description("<")]
        LesserThan,
        [Description("<=")]
        LesserThanOrEqualTo,
        [Description("=")]
        EqualTo,
        [Description("!=")]
        NotEqualTo,
    }

    enum LogicalConjunction
    {
        NONE,
        AND,
        OR,
        XOR
    }

    enum WhichTime
    {
        atime,
        mtime,
        ctime
    }
}
