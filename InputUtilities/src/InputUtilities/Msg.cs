using System;

namespace InputUtilities
{
    /// <summary>The library's message boxes (through the program's MsgBoxAdv).</summary>
    public static class Msg
    {
        public static void Warn(string text)
        {
            MsgBoxAdv.Warning(text);
        }

        public static void Error(string text, Exception ex)
        {
            MsgBoxAdv.Error(text, ex);
        }
    }
}
