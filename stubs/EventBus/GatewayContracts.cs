// Stand-in for WAIASGatewayContracts: the result codes and responses of the event bus gateway.
namespace WAIASGatewayContracts
{
    public enum ErrorCodeType
    {
        Success,
        InvalidArgument,
        AlreadyConnected,
        NotConnected
    }

    public class GetPendingStatusResponse
    {
        public ErrorCodeType Error { get; set; }
        public bool IsConnected { get; set; }
    }

    public class SendEventMessageResponse
    {
        public ErrorCodeType Error { get; set; }
    }
}
