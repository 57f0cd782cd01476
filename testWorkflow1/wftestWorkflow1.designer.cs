namespace testWorkflow1
{
    public partial class wftestWorkflow1
    {
        private PrileVia.FileProcessor.Activities.FileCopy fileCopy1;
        private PrileVia.FileProcessor.Activities.DebugTrace debugTrace1;
    }
}
