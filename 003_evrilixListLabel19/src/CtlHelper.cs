/*
 * Routes each control-library call to its 32-bit or 64-bit native entry point by switching on
 * LlCore.CurrentProcessType, and throws PlatformNotSupportedException for any other process type,
 * so callers never choose a bitness themselves.
 */
using System;

namespace evrilix.ListLabel19
{
  internal static class CtlHelper
  {
    internal static void CtlJobOpen()
    {
      switch (LlCore.CurrentProcessType)
      {
        case LlCore.ProcessType.pt32Bit:
          NativeMethods.CtlJobOpen32();
          break;
        case LlCore.ProcessType.pt64Bit:
          NativeMethods.CtlJobOpen64();
          break;
        default:
          // This branch is reached when the process type is neither 32-bit nor 64-bit, and no
          // native call is made.
          throw new PlatformNotSupportedException("Platform not supported by List & Label");
      }
    }

    internal static void CtlJobClose()
    {
      switch (LlCore.CurrentProcessType)
      {
        case LlCore.ProcessType.pt32Bit:
          NativeMethods.CtlJobClose32();
          break;
        case LlCore.ProcessType.pt64Bit:
          NativeMethods.CtlJobClose64();
          break;
        default:
          throw new PlatformNotSupportedException("Platform not supported by List & Label");
      }
    }

    /// <summary>
    /// All arguments pass through unchanged; pRC is a raw pointer the caller supplies, since no
    /// rectangle is built or checked here.
    /// </summary>
    internal static void CtlPaintPushButtonBMP(IntPtr hDC, int nBitmap, int nState, IntPtr pRC, bool bCenter)
    {
      switch (LlCore.CurrentProcessType)
      {
        case LlCore.ProcessType.pt32Bit:
          NativeMethods.CtlPaintPushButtonBMP32(hDC, nBitmap, nState, pRC, bCenter);
          break;
        case LlCore.ProcessType.pt64Bit:
          NativeMethods.CtlPaintPushButtonBMP64(hDC, nBitmap, nState, pRC, bCenter);
          break;
        default:
          throw new PlatformNotSupportedException("Platform not supported by List & Label");
      }
    }

    /// <summary>
    /// The native count is returned as a uint with no conversion or range check.
    /// </summary>
    internal static uint CtlGetInternalBitmapCount()
    {
      switch (LlCore.CurrentProcessType)
      {
        case LlCore.ProcessType.pt32Bit:
          return NativeMethods.CtlGetInternalBitmapCount32();
        case LlCore.ProcessType.pt64Bit:
          return NativeMethods.CtlGetInternalBitmapCount64();
        default:
          throw new PlatformNotSupportedException("Platform not supported by List & Label");
      }
    }

    /// <summary>
    /// The native Int32 result is returned unchanged, and text, title, mode and helpId are
    /// forwarded exactly as given.
    /// </summary>
    internal static Int32 CtlMessageBoxEx(IntPtr handle, string text, string title, Int32 mode, Int32 helpId)
    {
      switch (LlCore.CurrentProcessType)
      {
        case LlCore.ProcessType.pt32Bit:
          return NativeMethods.CtlMessageBoxEx32(handle, text, title, mode, helpId);
        case LlCore.ProcessType.pt64Bit:
          return NativeMethods.CtlMessageBoxEx64(handle, text, title, mode, helpId);
        default:
          throw new PlatformNotSupportedException("Platform not supported by List & Label");
      }
    }
  }


}
