/*
 * A void reason's name and an integer order value.
 */
namespace IntegrationInterface.VoidReasons
{
    public class VoidReason
    {
        public string? Name { get; set; }
        public int Order { get; set; }
    }
}
