/*
 * Base interface of the player's COM objects; no member of it is called here.
 */
namespace iTunesLib
{
    public interface IITObject
    {
    }
}
