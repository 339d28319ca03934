namespace DataServerDataContracts
{
    using System;
    using System.Runtime.Serialization;


    /// <summary>
    /// Represents the basic transaction information
    /// </summary>
    [DataContract]
    public class TransactionInfo
    {
        public TransactionInfo()
        {
            // DateTime is nullable, so an unknown transaction time is sent as null rather than as
            // DateTime.MinValue.
            ID = 0;
            DateTime = null;
            Operator = null;
            Cell = null;
            SerialNumber = null;
        }


        /// <summary>
        /// Transaction id
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        /// <summary>
        /// Date time of transaction
        /// </summary>
        [DataMember]
        public DateTime? DateTime { get; set; }

        /// <summary>
        /// Operator id
        /// </summary>
        [DataMember]
        public string Operator { get; set; }

        /// <summary>
        /// Cell name
        /// </summary>
        [DataMember]
        public string Cell { get; set; }

        /// <summary>
        /// Serial number
        /// </summary>
        [DataMember]
        public string SerialNumber { get; set; }
    }
}
