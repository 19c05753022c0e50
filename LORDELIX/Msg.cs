/*
 * Forwards each screen message to the matching MsgBoxAdv call; Confirm returns the user's yes or
 * no answer.
 */
using System;

namespace LORDELIX
{
    /// <summary>The screens' message boxes; they are the program's MsgBoxAdv boxes.</summary>
    public static class Msg
    {
        public static void Info(string text) { MsgBoxAdv.Information(text); }

        public static void Warn(string text) { MsgBoxAdv.Warning(text); }

        public static void Error(string text) { MsgBoxAdv.Error(text); }

        /// <summary>
        /// The title is passed to MsgBoxAdv twice, ahead of the exception, while ErrorEx shows only
        /// the exception's message.
        /// </summary>
        public static void Error(string title, Exception ex) { MsgBoxAdv.Error(title, title, ex); }

        public static void ErrorEx(Exception ex) { MsgBoxAdv.Error(ex.Message); }

        public static bool Confirm(string title, string text) { return MsgBoxAdv.Confirm(title, text); }
    }
}
