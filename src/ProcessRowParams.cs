namespace Infragistics.WebUI.UltraWebGrid
{
    /// <summary>
    /// Per-row export switches that a handler sets to steer the exporter.
    /// </summary>
    public class ProcessRowParams
    {
        /// <summary>
        /// should the descendant rows be exported?
        /// </summary>
        public bool SkipDescendants;
        /// <summary>
        /// should sibling rows be exported?
        /// </summary>
        public bool SkipSiblings;
        /// <summary>
        /// should export of the band be terminated?
        /// (note that if a child band is being exported, the entire 
        /// export will terminate.)
        /// </summary>
        public bool TerminateExport;

        /// <summary>
        /// This clears all three flags so that one instance can be reused for the next row without
        /// earlier choices carrying over.
        /// </summary>
        internal void Reset()
        {
            this.SkipDescendants = false;
            this.SkipSiblings = false;
            this.TerminateExport = false;
        }
    }
}
