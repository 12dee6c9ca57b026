/*
 * Distinguishes three board variants, named net, sc and open.
 */
namespace Quarivex.lib.lib2ch
{
    public enum Board2chType
    {
        net,
        sc,
        open
    }
}
