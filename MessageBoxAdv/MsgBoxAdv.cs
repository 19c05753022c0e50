using System;
using System.Windows.Forms;

namespace MessageBoxAdv
{
    // The parts import this namespace; the class itself is used without it (global MsgBoxAdv below).
    // A namespace with no type is not seen from another assembly, hence this one.
    internal static class NamespaceDoc { }
}

/// <summary>The program's message boxes: information, warning, error (with the exception's detail) and yes/no.</summary>
public static class MsgBoxAdv
{
    const string Title = "Thông báo";

    public static void Information(string text)
    {
        MessageBox.Show(text, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static void Warning(string text)
    {
        MessageBox.Show(text, Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static void Error(string text)
    {
        MessageBox.Show(text, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void Error(string text, Exception ex)
    {
        Error(text + (ex == null ? "" : "\n" + ex.Message));
    }

    public static void Error(string title, string text, Exception ex)
    {
        MessageBox.Show(text + (ex == null ? "" : "\n" + ex.Message), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static bool Confirm(string text)
    {
        return Confirm(Title, text);
    }

    public static bool Confirm(string title, string text)
    {
        return MessageBox.Show(text, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }
}
