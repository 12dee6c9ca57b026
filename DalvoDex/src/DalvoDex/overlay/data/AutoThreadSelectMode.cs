/*
 * Automatic thread selection choices: none, newest, oldest, most or fewest.
 */
namespace DalvoDex.overlay.data
{
    public enum AutoThreadSelectMode
    {
        none,
        newest,
        oldest,
        most,
        fewest
    }
}
