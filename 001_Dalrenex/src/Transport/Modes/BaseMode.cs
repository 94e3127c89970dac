/*
 * Empty abstract base that mode classes such as ModeManual extend.
 */
namespace Dalrenex.Transport.Modes
{
    public abstract class BaseMode
    {
        protected BaseMode()
        {
            
        }
    }
}
