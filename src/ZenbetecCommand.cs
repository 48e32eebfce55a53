/*
 * Pairs a queue command with a string argument.
 */
namespace PelnoVo
{
  public class ZenbetecCommand
  {
    public MnetQueueCommand _command;
    public string _argument;
    public ZenbetecCommand(MnetQueueCommand aCmd, string aArg)
    {
      _command = aCmd;
      _argument = aArg;
    }
  }
}
