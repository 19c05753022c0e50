namespace InputUtilities.EMR
{
    /// <summary>The wait form the vital-signs control shows (SplashScreenManager) while a sheet is prepared.</summary>
    public class waitForm : DevExpress.XtraWaitForm.WaitForm
    {
    }
}
