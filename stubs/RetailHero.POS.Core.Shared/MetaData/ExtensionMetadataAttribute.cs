// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System;
using System.ComponentModel.Composition;

namespace RetailHero.POS.Core.Shared.MetaData
{
    /// <summary>
    /// Describes an exported extension; as a MEF metadata attribute its properties become the export's
    /// metadata, which the host reads before creating the part.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class ExtensionMetadataAttribute : Attribute
    {
        public ExtensionMetadataAttribute(string name, string description, string vendor, string guid, int majorVersion, int minorVersion, int buildVersion)
        {
            Name = name;
            Description = description;
            Vendor = vendor;
            Guid = guid;
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            BuildVersion = buildVersion;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        public string Vendor { get; private set; }
        public string Guid { get; private set; }
        public int MajorVersion { get; private set; }
        public int MinorVersion { get; private set; }
        public int BuildVersion { get; private set; }
    }
}
