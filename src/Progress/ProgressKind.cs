namespace Progress
{
    // what a conversion reports to the main form and to the API, which log it, show it or ask the user
    public enum ProgressKind
    {
        /// <summary>
        /// Every value is given explicitly, so adding or reordering members leaves existing numbers
        /// unchanged.
        /// </summary>
        StartConverting = 0,
        Loading = 1,
        Message = 2,
        OpenFailed = 3,
        RemoveFailed = 4,
        OpenOrCreateFailed = 5,
        SaveFailed = 6,
        ProgressReset = 7,
        ProgressStep = 8,
        Table = 9,
        OutputFile = 10,
        Summary = 11,
        SheetProgressReset = 12,
        SheetProgressStep = 13,
        SkippedTable = 14,
        Skipped = 15,
        TableSummary = 16,
        AskTableConflict = 17,
        AskFileConflict = 18,
    }
}
