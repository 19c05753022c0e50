namespace OTH.Common
{
    /// <summary>The program a report or a log line belongs to.</summary>
    public enum Module
    {
        Laboratory
    }

    /// <summary>How a value is compared with a field (GenerateCommon).</summary>
    public enum v_Compare
    {
        /// <summary>field &lt; value</summary>
        Length_less,
        /// <summary>field &gt;= value</summary>
        Length_bigger_less_equals
    }
}
