/*
 * Thread-safe FIFO of any objects, with a ManualResetEvent that stays set while items are queued.
 * Add sets the event and Get resets it when the last item leaves. A consumer therefore waits on
 * the event from Subscribe and then calls Get until it returns null.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PelnoVo
{
  public class ZenbetecFifoQueue
  {
    // basic sync methods
    private object _lock = new object();
    private ManualResetEvent _gotData = new ManualResetEvent(false);

    //data item
    private LinkedList<Object> _list = new LinkedList<Object>();

    //max size to prevent buffer overflow (num images)
    private int _maxQueueLength = Int32.MaxValue;

    public ZenbetecFifoQueue()
    {
    }

    public ZenbetecFifoQueue(int a_maxQLen)
    {
      _maxQueueLength = a_maxQLen;
    }

    public override string ToString()
    {
      return string.Format("FifoQueue: Count {0}", _list.Count.ToString());
    }

    public int Length
    {
      get { return _list.Count; }
    }

    public ManualResetEvent Subscribe()
    {
      return _gotData;
    }

    public bool Add(Object obj)
    {
      bool ret = true;

      lock (_lock)
      {
        // When the queue is full, the object is dropped and false is returned.
        if (_list.Count > _maxQueueLength)
        {
          ret = false;
        }
        else
        {
          _list.AddLast(obj);
          _gotData.Set(); // signal the queue reader that data is available
        }
      }

      return ret;
    }

    /// <summary>
    /// Returns null when the queue is empty; a stored null is also returned as null.
    /// </summary>
    public Object Get()
    {
      Object item = null;

      lock (_lock)
      {
        if (_list.Count > 0)
        {
          LinkedListNode<Object> node = _list.First;
          item = node.Value;
          _list.RemoveFirst();
        }

        if (_list.Count == 0)
        {
          _gotData.Reset(); //  no more data available
        }
      }

      return item;
    }

    /// <summary>
    /// Resetting inside the lock keeps the event in step with the empty list.
    /// </summary>
    public void Clear()
    {
      lock (_lock)
      {
        _list.Clear();
        _gotData.Reset();
      }
    }

  }
}
