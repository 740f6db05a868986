/*
 * Holds one dated archive event; the constructor sets DateTime.MinValue and empty strings, so a
 * new item holds no null text.
 */
using System;

namespace FSSettings
{
    public class ArchiveItem
    {
        public ArchiveItem()
        {
            Date = DateTime.MinValue;
            EventName = string.Empty;
            Description = string.Empty;
        }

        public DateTime Date { get; set; }
        public string EventName { get; set; }

        public string Description { get; set; }
    }
}
