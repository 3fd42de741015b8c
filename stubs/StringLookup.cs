// Stand-in for the program's hidden string table: it decodes nothing and gives back the number it is asked for, so
// what a number names stays absent.
namespace PELDEBEX.Utils.Common
{
    public static class StringLookup
    {
        public static string GetString(int id) => id.ToString();
    }
}
