/*
 * File format choices, each tagged with its extension text through a Description attribute.
 */
using System.ComponentModel;

namespace MELRATEC.Enums
{
    public enum FileExtension
    {
        [Description("Default")]
        Default = 0,
        [Description(".xml")]
        Xml = 1,
        [Description(".json")]
        Json = 2
    }
}
