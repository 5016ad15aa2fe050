using System.Diagnostics;

namespace Common.Utility
{
    /// <summary>
    /// One message of a validation or action result: where it came from, its severity and its text.
    /// </summary>
    public class ValidationMsg
    {
        public ValidationMsg(string source, EventLogEntryType type, string message)
        {
            Source = source;
            Type = type;
            Message = message;
        }

        public string Source { get; set; }
        public EventLogEntryType Type { get; set; }
        public string Message { get; set; }
    }
}
