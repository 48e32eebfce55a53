/*
 * Thread-safe FIFO of packets that counts the queued bytes and holds readers back until that count
 * reaches a threshold set by SetDelay. The ManualResetEvent returned by Subscribe is set by Add
 * when the threshold is met. Get resets it once the queue is empty or drops below the threshold.
 * Size stays consistent only when the nBytes given to Add equals the packet's byte[] length, since
 * Get subtracts that length.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PelnoVo
{
  public class ZenbetecAudioQueue
  {
    // basic sync methods
    private object _lock = new object();
    private ManualResetEvent _gotData = new ManualResetEvent(false);

    //max size to prevent buffer overflow (num images)
    private int _maxQueueLength = Int32.MaxValue;
    /// <summary>
    /// A delay of 0 lets any single packet release the reader.
    /// </summary>
    private int _queueDelayBytes = 0;
    private long _queueSizeBytes = 0;

    //data item
    private LinkedList<ZenbetecPacket> _list = new LinkedList<ZenbetecPacket>();

    public ZenbetecAudioQueue()
    {
    }

    public ZenbetecAudioQueue(int a_maxQLen)
    {
      _maxQueueLength = a_maxQLen;
    }

    public override string ToString()
    {
      return string.Format("AQ: Count {0}", _list.Count.ToString());
    }

    public int Length
    {
      get { return _list.Count; }
    }

    public long Size
    {
      get { return _queueSizeBytes; }
    }

    public ManualResetEvent Subscribe()
    {
      return _gotData;
    }

    public bool Add(ZenbetecPacket obj, int nBytes)
    {
      bool ret = true;

      lock (_lock)
      {
        // When the queue is full, the packet is dropped and the byte count is left unchanged.
        if (_list.Count > _maxQueueLength)
        {
          ret = false;
        }
        else
        {
          _list.AddLast(obj);
          _queueSizeBytes += nBytes;

          // For example, with a delay of 4000 and packets of 1500 bytes, the third Add (4500
          // bytes) sets the event.
          if (_queueSizeBytes >= _queueDelayBytes)
          {
            _gotData.Set(); // signal the queue reader that data is available
          }
        }
      }

      return ret;
    }

    public ZenbetecPacket Get()
    {
      ZenbetecPacket item = null;

      lock (_lock)
      {
        // Returns null when the queue is empty or below the threshold.
        if ((_list.Count > 0) && (_queueSizeBytes >= _queueDelayBytes))
        {
          LinkedListNode<ZenbetecPacket> node = _list.First;
          item = node.Value;
          // Throws InvalidCastException when data is not a byte[].
          _queueSizeBytes -= ((byte[])item.data).Length;
          _list.RemoveFirst();
        }

        // For example, with a delay of 4000 and 4500 bytes queued, removing 1500 leaves 3000, so
        // the event resets even though items remain.
        if ((_list.Count == 0) || (_queueSizeBytes < _queueDelayBytes))
        {
          _gotData.Reset(); //  no more data available
        }
      }

      return item;
    }

    /// <summary>
    /// Not locked and does not touch the event; the new threshold takes effect on the next Add or
    /// Get.
    /// </summary>
    public void SetDelay(int aDelayInBytes)
    {
      _queueDelayBytes = aDelayInBytes;
    }

    public int GetDelay()
    {
      return _queueDelayBytes;
    }

    public void Clear()
    {
      lock (_lock)
      {
        _list.Clear();
        _queueSizeBytes = 0;
        _gotData.Reset();
      }
    }

  }
}
