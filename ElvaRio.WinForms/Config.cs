namespace ElvaRio.WinForms
{
    /// <summary>
    /// Settings of the WinForms layer.
    /// </summary>
    public static class Config
    {
        /// <summary>
        /// Rows loaded into a grid between two steps of the progress bar.
        /// </summary>
        public static int ProgressBarIncrementBy = 50;
    }
}
