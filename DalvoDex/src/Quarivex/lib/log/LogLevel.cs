/*
 * Four log levels, valued in declared order from info 0 to error 3.
 */
namespace Quarivex.lib.log
{
    public enum LogLevel
    {
        info,
        debug,
        warn,
        error
    }
}
