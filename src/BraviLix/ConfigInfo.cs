/*
 * Data contract for the app's saved settings, read and written as JSON under the keys Startup,
 * Desktop, TimeDiff, TryMaxValue and TryInterval; every member is optional, so absent keys leave
 * false or 0.
 */
using System.Runtime.Serialization;

namespace BraviLix
{
    [DataContract]
    public class ConfigInfo
    {

        [DataMember(Name = "Startup", IsRequired = false, Order = 5)]
        public bool _startup { get; set; }

        [DataMember(Name = "Desktop", IsRequired = false, Order = 6)]
        public bool _desktop { get; set; }

        [DataMember(Name = "TimeDiff", IsRequired = false, Order = 7)]
        public int _timeDiff { get; set; }

        [DataMember(Name = "TryMaxValue", IsRequired = false, Order = 8)]
        public int _tryMaxValue { get; set; }

        [DataMember(Name = "TryInterval", IsRequired = false, Order = 9)]
        public int _tryInterval { get; set; }
    }
}
