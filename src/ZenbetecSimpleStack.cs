/*
 * Thread-safe LIFO pool: Pop returns the most recently pushed object or, when the pool is empty,
 * asks the subclass to create one through OnNewStackItem.
 */
using System;
using System.Collections.Generic;

namespace PelnoVo
{
  public abstract class ZenbetecSimpleStack
  {
    // basic sync methods
    private object _lock = new object();

    //data item
    private LinkedList<Object> _list = new LinkedList<Object>();

    protected abstract Object OnNewStackItem();

    public ZenbetecSimpleStack()
    {
    }

    public override string ToString()
    {
      return string.Format("SimpleStack: Count {0}", _list.Count.ToString());
    }

    public Object Pop()
    {
      Object item = null;

      lock (_lock)
      {
        if (_list.Count == 0)
        {
          // Runs inside the lock, so creating an item is serialized with other Pop and Push calls.
          item = OnNewStackItem();
        }
        else
        {
          LinkedListNode<Object> node = _list.First;
          item = node.Value;
          _list.RemoveFirst();
        }
      }

      return item;
    }

    public void Push(Object obj)
    {
      lock (_lock)
      {
        // Adding at the front and taking from the front gives LIFO order.
        _list.AddFirst(obj);
      }
    }

  }
}
