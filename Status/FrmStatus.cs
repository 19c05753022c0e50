namespace Status
{
    /// <summary>003's name for the "please wait" window of LORDELIX.PublicCLS.Forms.</summary>
    public class FrmStatus : LORDELIX.PublicCLS.Forms.FrmStatus
    {
    }
}
