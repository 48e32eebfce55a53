using System.Linq;
using System.Management.Automation;

namespace PelnoVo.AudioDevice
{
    /// <summary>
    /// Plain data holder with public fields; every constructor but the copy constructor may leave
    /// any of them unset, so the strings can be null.
    /// </summary>
    public class AudioDevice
    {
        /// <summary>
        /// AudioDeviceId - is the unique id of this audio device.
        /// </summary>
        public string DeviceID;

        /// <summary>
        /// DeviceState - is the logical state of the audio device.
        /// </summary>
        public AudioDeviceStateType DeviceState;

        /// <summary>
        /// FriendlyName - is a user understandable name of the audio device.
        /// </summary>
        public string FriendlyName;

        /// <summary>
        /// IsDefaultDevice - indicator to check if device is default device for the system or not.
        /// </summary>
        public bool IsDefaultDevice;

        /// <summary>
        /// Overloaded - Default constructor.
        /// </summary>
        public AudioDevice()
        {
        }

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="value">AudioDevice class to copy metadata from.</param>
        public AudioDevice(AudioDevice value)
        {
            // Copies field by field; the two strings are references to the same immutable values,
            // so no later change to one object shows in the other.
            DeviceID = value.DeviceID;
            DeviceState = value.DeviceState;
            FriendlyName = value.FriendlyName;
            IsDefaultDevice = value.IsDefaultDevice;
        }

        /// <summary>
        /// Overloaded: Secondary constructor.
        /// </summary>
        /// <param name="deviceID">The unique device id.</param>
        /// <param name="friendlyName">The user understandable name.</param>
        /// <param name="deviceState">The enum for audio device state.</param>
        public AudioDevice(string deviceID, string friendlyName, AudioDeviceStateType deviceState, bool isDefaultDevice)
        {
            DeviceID = deviceID;
            DeviceState = deviceState;
            FriendlyName = friendlyName;
            IsDefaultDevice = isDefaultDevice;
        }

        /// <summary>
        /// Conver the friendly name to string.
        /// </summary>
        public string ToStringFormat
        {
            get
            {
                return this.FriendlyName;
            }
        }

        /// <summary>
        /// Overridden ToString() function to return the id, used in the UI
        /// to set hashkey.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.DeviceID;
        }
    }
}
