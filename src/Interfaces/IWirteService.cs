/*
 * Platform contract for writing a byte array to a file by name.
 */
namespace FinalCutPro.Interfaces
{
    public interface IWirteService
    {
        void wirteFile(string FileName, byte[] data);

    }
}
