namespace Borland.Vcl.Units {
using System;
using System.Drawing;
using System.Security;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Vcl;

internal sealed partial class Windows {

  internal const uint DT_LEFT = 0x0;
  internal const uint DT_CENTER = 0x1;
  internal const uint DT_RIGHT = 0x2;
  internal const uint DT_WORDBREAK = 0x10;
  internal const uint DT_CALCRECT = 0x400;

  /// <summary>
  /// Stand-in for user32 DrawText (which Mono has not): hDC is a canvas's Handle. Draws the text
  /// in the canvas's font and colour inside lpRect, word-wrapped and aligned as uFormat asks; with
  /// DT_CALCRECT it only measures and sets lpRect's bottom. Returns the text height.
  /// </summary>
  internal static int DrawText([THandle] IntPtr hDC, string lpString, int nCount, ref TRect lpRect, uint uFormat)
  {
    TCanvas C = hDC == IntPtr.Zero ? null : GCHandle.FromIntPtr(hDC).Target as TCanvas;
    if (C == null)
      return 0;
    string S = lpString ?? "";
    if (nCount >= 0 && nCount < S.Length)
      S = S.Substring(0, nCount);
    TextFormatFlags F = TextFormatFlags.NoPadding | TextFormatFlags.ExpandTabs;
    if ((uFormat & DT_WORDBREAK) != 0) F |= TextFormatFlags.WordBreak;
    if ((uFormat & DT_CENTER) != 0) F |= TextFormatFlags.HorizontalCenter;
    else if ((uFormat & DT_RIGHT) != 0) F |= TextFormatFlags.Right;
    using (Font Fnt = C.Font.ToFont())
    {
      Size Sz = TextRenderer.MeasureText(S, Fnt, new Size(Math.Max(lpRect.Right - lpRect.Left, 1), int.MaxValue), F);
      if ((uFormat & DT_CALCRECT) != 0)
      {
        lpRect.Bottom = lpRect.Top + Sz.Height;
        if ((uFormat & DT_WORDBREAK) == 0)
          lpRect.Right = lpRect.Left + Sz.Width;
      }
      else if (C.Graphics != null)
        TextRenderer.DrawText(C.Graphics, S, Fnt, new Rectangle(lpRect.Left, lpRect.Top, lpRect.Right - lpRect.Left, lpRect.Bottom - lpRect.Top), TColorHelper.ToColor(C.Font.Color), F);
      return Sz.Height;
    }
  }

  /// <summary>
  /// Stand-in for user32 keybd_event: a key press (dwFlags without KEYEVENTF_KEYUP, 2) of F1..F12
  /// is sent to the focused window as Windows would deliver it; releases and other keys do nothing.
  /// </summary>
  internal static void keybd_event(byte bVk, byte bScan, [THandle] IntPtr dwFlags, [THandle] IntPtr dwExtraInfo)
  {
    if (((long)dwFlags & 2) == 0 && bVk >= 112 && bVk <= 123)
      SendKeys.SendWait("{F" + (bVk - 111).ToString() + "}");
  }

  /// <summary>
  /// Packs channels as red in the low byte, green next, blue above that. For example, RGB(255, 0,
  /// 0) gives 0x0000FF and RGB(0, 0, 255) gives 0xFF0000.
  /// </summary>
  internal static uint RGB (byte r, byte g, byte b) {
    uint Result = default;
    Result = (uint) (r) | ((uint) (g) << 8) | ((uint) (b) << 16);
    return Result;
  }

}
}
