/*
 * Deflate block outcome: more input needed, block done, finish started, or finish done.
 */
namespace Ionic.Zlib
{
    internal enum BlockState
    {
        NeedMore = 0,
        BlockDone,
        FinishStarted,
        FinishDone
    }
}
