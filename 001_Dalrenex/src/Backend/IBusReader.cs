namespace Dalrenex.Backend
{
    /// <summary>
    /// Positions are byte offsets. A zero from GetLogPosition can mean either that no log exists or
    /// that the log is at its start.
    /// </summary>
    public interface IBusReader
    {
        /// <summary>
        /// Close a temporary log file, if it exist.
        /// This file is used for statistics and can be reused by multiple concecutive runs
        /// of the application, or once per execution.
        /// </summary>
        void CloseLogFile();

        /// <summary>
        /// Show position in the log file where currently was reader, or zero,
        /// if log file doesn't exit.
        /// </summary>
        /// <returns>Position as number of bytes from the beginning of the file.</returns>
        long GetLogPosition();
    }
}
