/*
 * Declares a command delegate taking one untyped argument and returning an untyped result.
 */
namespace Dalrenex.Commands
{
    public delegate object CustomCommand(object arg);
}
