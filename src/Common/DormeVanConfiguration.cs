/*
 * Holds one process-wide connection string that any caller can set or read.
 */
namespace DormeVan.Common
{
    public static class DormeVanConfiguration
    {
        public static string ConnectionString { get; set; }
    }
}
