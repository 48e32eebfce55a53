/*
 * Drives a GPIO board through three native port read and write calls. The constructor checks for a
 * device ID and writes the control port. After that, the state properties and setOutputs pack five
 * indicator flags into one bit field and write it to the output port. Open starts a one-second
 * timer whose callback polls an input bit and raises the record start and stop delegates; Close
 * stops that timer. Output writes and input polling are skipped while ib_gpioOpen is false, so
 * without a board those calls do nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using System.Timers;

namespace PelnoVo.DVCiHD.GPIO
{
  public class gpioInterface
  {
    // functions for GPIO_8-1622 hardware
    [DllImport("FinTek.dll")]
    private static extern int GPIO_LPC_R(int port, ref int pValue);
    [DllImport("FinTek.dll")]
    private static extern int GPIO_LPC_W(int port, int value);
    [DllImport("FinTek.dll")]
    private static extern int GetNowICID(ref UInt32 pDeviceId);

    private Boolean ib_loaded = false;

    private Boolean ib_gpioDetected = false;
    /// <summary>
    /// Set only by the constructor; it becomes true after a device ID was found and the
    /// control-port write did not throw.
    /// </summary>
    private Boolean ib_gpioOpen = false;
    private short ii_deviceId = 0;

    /// <summary>
    /// Edge-detection state for pollEvents: true while the record input was closed on the last
    /// poll.
    /// </summary>
    private Boolean ib_recording = false;

    private Boolean ib_state_ready = false;
    private Boolean ib_state_connected = false;
    private Boolean ib_state_recording = false;
    private Boolean ib_state_cliprecording = false;
    /// <summary>
    /// Toggled by heartbeat(); sent as output bit value 4.
    /// </summary>
    private Boolean ib_state_heartbeat = false;

    private Boolean ib_watchdog = false;

    private System.Timers.Timer ix_timer;

    /// <summary>
    /// Default port addresses; the constructor replaces each one that is passed as nonzero.
    /// </summary>
    private int GPIO_CONTROL_PORT = 0x88;
    private int GPIO_OUTPUT_DATAPORT = 0x89;
    private int GPIO_INPUT_DATAPORT = 0x8a;

    #region properties

    /// <summary>
    /// Each setter stores its flag and then rewrites the whole output byte, so one change re-sends
    /// all five indicator bits.
    /// </summary>
    public Boolean Ready
    {
      get { return ib_state_ready; }
      set { ib_state_ready = value; updateIndicators(); }
    }

    public Boolean Connected
    {
      get { return ib_state_connected; }
      set { ib_state_connected = value; updateIndicators(); }
    }

    public Boolean Recording
    {
      get { return ib_state_recording; }
      set { ib_state_recording = value; updateIndicators(); }
    }

    public Boolean Clipping
    {
      get { return ib_state_cliprecording; }
      set { ib_state_cliprecording = value; updateIndicators(); }
    }

    /// <summary>
    /// Flips the heartbeat bit on every call, so calling it at a fixed rate makes that output
    /// blink; two calls restore the previous state.
    /// </summary>
    public void heartbeat()
    {
      ib_state_heartbeat = !ib_state_heartbeat;
      updateIndicators();
    }

    /// <summary>
    /// isNewRequest is true on the poll where the switch closes and false on each later poll while
    /// it stays closed.
    /// </summary>
    public delegate void gpioOnRecordStart(Boolean isNewRequest);
    public gpioOnRecordStart OnRecordRequest;

    public delegate void gpioOnRecordStop(Boolean isNewRequest);
    public gpioOnRecordStop OnStopRequest;

    #endregion



    #region hardware interface methods

    private void _gpioInit()
    {
      try
      {
        int setValue =
            0x3F; // bit 6 (0x40) enables timer, bit 7 (0x80) masks COM3 switch, bits 0-5 (0x3F) enable LEDs

        // The native return value is not checked here; the port counts as open unless this call
        // throws.
        GPIO_LPC_W(GPIO_CONTROL_PORT, setValue);
        ib_gpioOpen = true;
      }
      catch
      {
        ib_gpioOpen = false;
      }

    }

    /// <summary>
    /// A native result of 0 is treated as failure; any exception also maps to false.
    /// </summary>
    private Boolean _gpioOutputSet(int value)
    {
      try
      {
        if (GPIO_LPC_W(GPIO_OUTPUT_DATAPORT, value) == 0) return false;
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// A failed read returns 0, which looks the same as a port with all bits low.
    /// </summary>
    private int _gpioOutputGet()
    {
      try
      {
        int value = 0;
        if (GPIO_LPC_R(GPIO_OUTPUT_DATAPORT, ref value) == 0) return 0;
        return value;
      }
      catch
      {
        return 0;
      }
    }

    private int _gpioInputGet()
    {
      try
      {
        int value = 0;
        if (GPIO_LPC_R(GPIO_INPUT_DATAPORT, ref value) == 0) return 0;
        return value;
      }
      catch
      {
        return 0;
      }
    }

    #endregion

    public gpioInterface(int controlPort,
                         int outputPort,
                         int inputPort)
    {
      // optionally change default port addresses to new values
      if (controlPort != 0) GPIO_CONTROL_PORT = controlPort;
      if (outputPort != 0) GPIO_OUTPUT_DATAPORT = outputPort;
      if (inputPort != 0) GPIO_INPUT_DATAPORT = inputPort;

      // check for board existance
      try
      {
        UInt32 deviceId = 0;

        // A zero result means no board was found; an exception such as DllNotFoundException when
        // the native library is absent lands in the catch with the same result.
        if (GetNowICID(ref deviceId) == 0)
        {
          ii_deviceId = 0;
          ib_gpioDetected = false;
          ib_gpioOpen = false;
        }
        else
        {
          // The cast keeps only the low 16 bits of the ID.
          ii_deviceId = (short)deviceId;
          ib_gpioDetected = true;

          _gpioInit();
        }
      }
      catch
      {
        ii_deviceId = 0;
        ib_gpioDetected = false;
        ib_gpioOpen = false;
      }

    }

    public Boolean gpioIsAvailable()
    {
      return ib_gpioOpen;
    }

    public Boolean Open(object guiObject)
    {
      // The null check stops repeated Open calls from creating a second timer.
      if (ib_gpioOpen && ix_timer == null)
      {
        ix_timer = new System.Timers.Timer();
        ix_timer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
        ix_timer.AutoReset = true;
        ix_timer.Interval = 1000d; // how often to poll gpio inputs
        // Elapsed runs on a thread-pool thread, so the record delegates are called off the UI
        // thread.
        ix_timer.Enabled = true;
      }

      return ib_gpioOpen;
    }

    /// <summary>
    /// Always returns true; because ix_timer is set to null, a later Open creates a fresh timer.
    /// </summary>
    public Boolean Close()
    {
      if (ib_gpioOpen && ix_timer != null)
      {
        ix_timer.Enabled = false;
        ix_timer = null;
      }

      return true;
    }

    // Specify what you want to happen when the Elapsed event is raised.
    private void OnTimedEvent(Object source, ElapsedEventArgs e)
    {
      pollEvents();
    }


    /// <summary>
    /// The bit values are ready 1, connected 2, heartbeat 4, recording 8 and clipping 16; for
    /// example, ready plus recording sends 9.
    /// </summary>
    private void updateIndicators()
    {
      if (ib_gpioOpen)
      {
        int sendValue = 0;

        if (ib_state_ready) sendValue += 1;
        if (ib_state_connected) sendValue += 2;
        if (ib_state_heartbeat) sendValue += 4;
        if (ib_state_recording) sendValue += 8;
        if (ib_state_cliprecording) sendValue += 16;

        _gpioOutputSet(sendValue);
      }
    }

    /// <summary>
    /// Uses the same encoding as updateIndicators but stores all five flags at once, with one
    /// write. For example, (true, true, false, true, false) sends 1+2+8=11. When the port is not
    /// open, the flags are not stored either.
    /// </summary>
    public void setOutputs(
        Boolean powerOn,
        Boolean encConnected,
        Boolean heartbeat,
        Boolean recording,
        Boolean clipping)
    {
      if (ib_gpioOpen)
      {
        int sendValue = 0;

        ib_state_ready = powerOn;
        ib_state_connected = encConnected;
        ib_state_heartbeat = heartbeat;
        ib_state_recording = recording;
        ib_state_cliprecording = clipping;

        if (ib_state_ready) sendValue += 1;
        if (ib_state_connected) sendValue += 2;
        if (ib_state_heartbeat) sendValue += 4;
        if (ib_state_recording) sendValue += 8;
        if (ib_state_cliprecording) sendValue += 16;

        _gpioOutputSet(sendValue);
      }

    }

    /// <summary>
    /// Reads the output port back without checking ib_gpioOpen; a failed read yields 0.
    /// </summary>
    public int getOutputs()
    {
      return _gpioOutputGet();
    }

    /// <summary>
    /// Returns 1 when input bit 0x40 is set, plus 2 when bit 0x80 is set. For example, an input of
    /// 0xC0 gives 3 and 0x80 gives 2.
    /// </summary>
    public int pollInputs()
    {
      if (ib_gpioOpen)
      {
        int iVal = 0;
        int mask_incamRecord = 0x40;
        int mask_comPresent = 0x80;
        int retVal = 0;

        iVal = _gpioInputGet();

        if ((iVal & mask_incamRecord) == mask_incamRecord) retVal = 1;
        if ((iVal & mask_comPresent) == mask_comPresent) retVal += 2;

        return retVal;
      }
      return 0;
    }

    /// <summary>
    /// Check for GPIO button events to start and stop recording. Report events with callbacks. Called once a second.
    /// </summary>
    private void pollEvents()
    {
      if (ib_gpioOpen)
      {
        int iVal = 0;
        int mask_incamRecord = 0x40;

        iVal = _gpioInputGet();

        // Turns the level into events: the first poll with the switch closed sends
        // OnRecordRequest(true), each later closed poll sends OnRecordRequest(false), and the
        // first open poll after that sends OnStopRequest(true) once.
        if ((iVal & mask_incamRecord) == mask_incamRecord)
        {
          // input switch is closed
          if (!ib_recording)
          {
            // The flag changes even when no handler is attached, so edge tracking stays correct.
            ib_recording = true;
            if (OnRecordRequest != null)
            {
              // start recording callback
              OnRecordRequest(true);
            }
          }
          else
          {
            // recording already in progress
            if (OnRecordRequest != null)
            {
              // start new recording callback
              OnRecordRequest(false); // checked by caller to ignore
            }
          }

        }
        else if (ib_recording)
        {
          // input switch is open
          ib_recording = false;
          if (OnStopRequest != null)
          {
            // stop recording callback
            OnStopRequest(true);
          }
        }

      }
    }
  }
}
