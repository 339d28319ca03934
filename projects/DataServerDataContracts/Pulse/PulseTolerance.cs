namespace DataServerDataContracts.Pulse
{
   /// <summary>
   /// Represents a +/- tolerance
   /// </summary>
   public class PulseTolerance
   {
      /// <summary>
      /// Lower limit
      /// </summary>
      public double LowValue { get; set; }
      /// <summary>
      /// Upper limit
      /// </summary>
      public double HighValue { get; set; }
   }
}
