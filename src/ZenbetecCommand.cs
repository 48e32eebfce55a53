namespace PelnoVo
{
  /// <summary>
  /// Pairs a queue command with a string argument.
  /// </summary>
  public class ZenbetecCommand
  {
    public ZenbetecQueueCommand _command;
    public string _argument;
    public ZenbetecCommand(ZenbetecQueueCommand aCmd, string aArg)
    {
      _command = aCmd;
      _argument = aArg;
    }
  }
}
