/*
 * Keeps one record device ("Line In", id "0") and one playback device ("Line Out", id "1"), each
 * built in the constructor as active and default and placed alone in its own list. The update
 * methods clear each list and re-add that same held object, so each list holds exactly one entry.
 * setDefaultRecordDevice changes the held record object in place and then raises AudioDeviceEvent
 * with reason DefaultDeviceChanged. The lists are handed out by reference, so callers see these
 * changes without asking again.
 */
using System;
using System.Collections.Generic;

namespace PelnoVo.AudioDevice
{
    /// <summary>
    /// AudioDeviceNotificationEventArgs are for notifications
    /// about any change in the audio subsystem.
    /// 
    /// Normally these notifications are to be taken action upon by 
    /// reloading the device lists through the AudioDeviceManager.
    /// </summary>
    public class AudioDeviceNotificationEventArgs : EventArgs
    {
        public AudioDeviceNotificationEventArgs()
        {
        }
        public AudioDeviceNotificationEventArgs(AudioDeviceNotificationEventType type, string devId)
        {

        }

        /// <summary>
        /// setDefaultRecordDevice fills this with the record device's new id.
        /// </summary>
        public string DeviceId { get; set; }

        public AudioDeviceNotificationEventType Reason { get; set; }

        public AudioDeviceStateType State { get; set; }
    }

    /// <summary>
    /// AudioDeviceManager - retains the state of all audio devices on this system.
    /// </summary>
    class AudioDeviceManager
    {
        private string m_audioMonitorApplication = "audioMonitor.exe";

        private string m_defaultRecordDeviceName = "Line In";
        private string m_defaultPlaybackDeviceName = "Line Out";
        
        /// <summary>
        /// Backing field for RegisterForNotification; it starts false and changes only through that
        /// property's setter.
        /// </summary>
        bool m_bNotify;

        /// <summary>
        /// These are the only device objects the manager keeps: each is also the single element of
        /// its list, so changing a field here changes what the lists show.
        /// </summary>
        private AudioDevice m_deviceRecord;
        private AudioDevice m_devicePlayback;
        
        /// <summary>
        /// The properties and update methods return these same List instances rather than copies,
        /// so a caller holding one sees it cleared and refilled by later updates.
        /// </summary>
        private List<AudioDevice> m_RecordDevices;
        private List<AudioDevice> m_PlaybackDevices;

        #region Properties
        /// <summary>
        /// Name of default record (microphone) device for the system.
        /// </summary>
        public string DefaultRecordDeviceName
        {
            // Returns the constructor's field value, which setDefaultRecordDevice does not change,
            // so it can differ from the record device's current FriendlyName.
            get { return m_defaultRecordDeviceName; }
        }

        /// <summary>
        /// Name of default playback (speakers) device for the system.
        /// </summary>
        public string DefaultPlaybackDeviceName
        {
            get { return m_defaultPlaybackDeviceName; }
        }

        /// <summary>
        /// Raised when the default record device changes.
        /// </summary>
        public event EventHandler<AudioDeviceNotificationEventArgs> AudioDeviceEvent;

        /// <summary>
        /// List of the playback devices.
        /// </summary>
        public List<AudioDevice> PlaybackDevices
        {
            get { return m_PlaybackDevices; }
        }
        
        /// <summary>
        /// List of the record devices.
        /// </summary>
        public List<AudioDevice> RecordDevices
        {
            get { return m_RecordDevices; }
        }
        /// <summary>
        /// Indicator whether notifications were requested.
        /// </summary>
        public bool RegisterForNotification
        {
            get
            {   
                return m_bNotify;
            }
            set
            {
                m_bNotify = value;
            }
        }
        #endregion
        #region Overloaded constructors
        public AudioDeviceManager()
        {
            // Record device uses id "0" and playback uses id "1"; AudioDevice.ToString returns the
            // id, so these strings serve as the devices' keys.
            m_deviceRecord = new AudioDevice();
            m_deviceRecord.DeviceID = "0";
            m_deviceRecord.DeviceState = AudioDeviceStateType.Active;
            m_deviceRecord.IsDefaultDevice = true;
            m_deviceRecord.FriendlyName = "Line In";

            m_RecordDevices = new List<AudioDevice>();
            m_RecordDevices.Clear();
            m_RecordDevices.Add(m_deviceRecord);

            m_devicePlayback = new AudioDevice();
            m_devicePlayback.DeviceID = "1";
            m_devicePlayback.DeviceState = AudioDeviceStateType.Active;
            m_devicePlayback.IsDefaultDevice = true;
            m_devicePlayback.FriendlyName = "Line Out";

            m_PlaybackDevices = new List<AudioDevice>();
            m_PlaybackDevices.Clear();
            m_PlaybackDevices.Add(m_devicePlayback);
        }

        public AudioDeviceManager(bool registerForNotification)
        {
            // Builds the same two devices and lists as the parameterless constructor.
            m_deviceRecord = new AudioDevice();
            m_deviceRecord.DeviceID = "0";
            m_deviceRecord.DeviceState = AudioDeviceStateType.Active;
            m_deviceRecord.IsDefaultDevice = true;
            m_deviceRecord.FriendlyName = "Line In";

            m_RecordDevices = new List<AudioDevice>();
            m_RecordDevices.Clear();
            m_RecordDevices.Add(m_deviceRecord);

            m_devicePlayback = new AudioDevice();
            m_devicePlayback.DeviceID = "1";
            m_devicePlayback.DeviceState = AudioDeviceStateType.Active;
            m_devicePlayback.IsDefaultDevice = true;
            m_devicePlayback.FriendlyName = "Line Out";

            m_PlaybackDevices = new List<AudioDevice>();
            m_PlaybackDevices.Clear();
            m_PlaybackDevices.Add(m_devicePlayback);
        }
        #endregion

        /// <summary>
        /// Clears and refills the existing list in place, so the returned reference is the same
        /// object as PlaybackDevices and always has a count of one.
        /// </summary>
        public List<AudioDevice> UpdatePlaybackDeviceList()
        {
            m_PlaybackDevices.Clear();
            m_PlaybackDevices.Add(m_devicePlayback);
            return m_PlaybackDevices;
        }

        /// <summary>
        /// Same as the playback update: one element, the held record device, in the same list
        /// object RecordDevices returns.
        /// </summary>
        public List<AudioDevice> UpdateRecordDeviceList()
        {
            m_RecordDevices.Clear();
            m_RecordDevices.Add(m_deviceRecord);
            return m_RecordDevices;
        }

        public void pollExternalManager()
        {
        }

        /// <summary>
        /// Set the default record device
        /// 
        /// Called from the AudioDeviceManager
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="deviceFriendlyName"></param>
        /// <param name="deviceState"></param>
        /// <returns></returns>
        public void setDefaultRecordDevice(string deviceId, string deviceFriendlyName, AudioDeviceStateType deviceState)
        {
            // Assigns into the existing object instead of creating a new one, so the entry already
            // in RecordDevices shows the new id, name and state.
            m_deviceRecord.DeviceID = deviceId;
            m_deviceRecord.FriendlyName = deviceFriendlyName;
            m_deviceRecord.DeviceState = deviceState;

            // With no subscribers the event is null and nothing is raised; the device fields are
            // still updated above.
            if (null != AudioDeviceEvent)
            {
                AudioDeviceNotificationEventArgs args = new AudioDeviceNotificationEventArgs();
                args.DeviceId = m_deviceRecord.DeviceID;
                args.Reason = AudioDeviceNotificationEventType.DefaultDeviceChanged;
                // Any exception from a handler is caught and dropped, so this method does not fail
                // because of a subscriber; a throwing handler still ends the delegate call, so
                // handlers after it in the list are not run.
                try
                {
                    AudioDeviceEvent(this, args);
                }
                catch
                {

                }
            }
        }
    }
}
