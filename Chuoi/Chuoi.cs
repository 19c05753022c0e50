namespace Chuoi
{
    /// <summary>The string library's encryption helper: the one 005 holds as LORDELIX.PublicCLS.Classes.EncryptDecrypt.</summary>
    public class EncryptDecrypt : LORDELIX.PublicCLS.Classes.EncryptDecrypt { }

    /// <summary>The string library's helpers; 003 names the class (an alias) and calls none of them.</summary>
    public static class Helper { }
}
