namespace PelnoVo
{
	/// <summary>
	/// Result of dvrOS_dev_getInputInfo: 0 means the input and the grab format look fine.
	/// </summary>
	public enum dvrOS_check_results
	{
		unknownIdError = -1,
		successful = 0,
		noSignalDetected = 1,
		unknownSourceTiming = 2,
		outputFormatOlderThanInputFormat = 3,
		notOsprey = 4,
		SignalUnknown = 5,
	}

	/// <summary>
	/// Return codes of the dvrOS SDK calls; 0 is success.
	/// </summary>
	public enum dvrOS_errors
	{
		DVROS_OK = 0,
		DVROS_NOT_INITIALISED = -1,
		DVROS_NOT_OPEN = -2,
		DVROS_BAD_HANDLE = -3,
	}

	/// <summary>
	/// getMediaEvent's answer: callers loop while it is above NONE.
	/// </summary>
	public enum dvrOS_events
	{
		DVROS_MEDIA_EVENT_NONE = 0,
		DVROS_MEDIA_EVENT_RETURN = 1,
	}
}
