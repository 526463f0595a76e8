/*
 * Platform contract that turns a database file name into its full path.
 */
namespace FinalCutPro.Interfaces
{
    public interface IConfigDataBaseFinalCutPro
    {
        string GetFullPathFinalCutPro(string databaseFileNameFinalCutPro);
    }
}
