using System.Text.Json.Serialization;

namespace Aura.Service.InStore.Models
{
    /// <summary>
    /// The cloud's answer to a device registration.
    /// </summary>
    public class RegisterResponse
    {
        public DeviceStatus Status { get; set; }

        /// <summary>
        /// The code a person enters at the cloud to pair a pending device with its store.
        /// </summary>
        public string? ActivationCode { get; set; }

        public string? Message { get; set; }
    }

    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum DeviceStatus
    {
        Approved = 1,
        NotFound,
        Pending,
        Rejected
    }
}
