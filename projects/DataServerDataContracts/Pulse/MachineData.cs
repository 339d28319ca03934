namespace DataServerDataContracts.Pulse
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents data associated with a registered machine
    /// </summary>
    public class MachineData
    {
        /// <summary>
        /// Global identifier associated with machine
        /// </summary>
        [DataMember(Name = "machineGuid", Order = 1)]
        public Guid machineGuid { get; set; }

        /// <summary>
        /// Description associated with machine
        /// </summary>
        [DataMember(Name = "machineDescription", Order = 2)]
        public string machineDescription { get; set; }

        /// <summary>
        /// data associated with hubs attached to machine
        /// </summary>
        [DataMember(Name = "hubData", Order = 3)]
        public List<HubData> hubData { get; set; }

      /// <summary>
      /// Constructor for MachineData class
      /// </summary>
        public MachineData()
        {
            // machineGuid stays Guid.Empty until assigned, and hubData starts as an empty list.
            machineDescription = null;
            hubData = new List<HubData>();
        }
    }
}
