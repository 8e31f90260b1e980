namespace Evmeria.Orpheus.Service.Logging
{
    /// <summary>
    /// The type of an entry written by the LogWriter.
    /// </summary>
    public enum EventLogEntryType
    {
        Error,
        Warning,
        Information,
        SuccessAudit
    }
}
