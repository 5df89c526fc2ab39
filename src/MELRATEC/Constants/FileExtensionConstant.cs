/*
 * Extension strings matching the descriptions on the FileExtension values.
 */
namespace MELRATEC.Constants
{
    public static class FileExtensionConstant
    {
        public const string XML_FORMAT = ".xml";
        public const string JSON_FORMAT = ".json";
    }
}
