/*
 * One watched folder: XmlSerializer writes only Path, while Status, LatestScanDateTime and
 * ForcedToScan are runtime state that start fresh after loading.
 */
using System;
using System.Xml.Serialization;

namespace ITunesAsService.Logic
{
    public class WatchFolder
    {
        public WatchFolder()
        {
            // Status begins as a string decoded from the resource.
            Status = Strings.DecodeString(-1710431938);
        }

        public string Path { get; set; }

        [XmlIgnore]
        public string Status { get; set; }

        [XmlIgnore]
        public DateTime LatestScanDateTime { get; set; }

        [XmlIgnore]
        public bool ForcedToScan { get; set; }
    }
}
