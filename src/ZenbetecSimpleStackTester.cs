/*
 * Defines a test object and a pool subclass whose OnNewStackItem creates a new, unset test object
 * whenever Pop finds the pool empty.
 */
using System;

namespace PelnoVo
{
  public class ZenbetecTestObject
  {
    public int _id;
    public string _testData;

    public override string ToString()
    {
      return string.Format("id:{0}, name:{1}", _id.ToString(), _testData);
    }
  }

  /// <summary>
  /// Example pool that hands out empty ZenbetecTestObject instances.
  /// </summary>
  public class ZenbetecExampleStack : ZenbetecSimpleStack
  {
    public ZenbetecExampleStack()
    {

    }
    protected override Object OnNewStackItem()
    {
      return new ZenbetecTestObject();
    }
  }

}
